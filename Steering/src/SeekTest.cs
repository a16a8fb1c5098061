/*
 * Holds one settable target entity reference and has no other state or behaviour.
 */
using Maths.Vectors;
using Physics;
using Transform;

namespace Steering
{
	/// <summary>
	/// Description of SteeringBehaviours.
	/// </summary>
	public class SeekTest
	{
		private Base.Entity _target;
		
		public Base.Entity Target
		{
			get { return _target; }
			set { _target = value; }
		}
	}
}
