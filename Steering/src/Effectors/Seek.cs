using Maths.Vectors;

namespace Steering.Effectors
{
	/// <summary>
	/// Description of Seek.
	/// </summary>
	public class Seek : Steering.Effects.ISteeringEffect
	{
		/// <summary>
		/// Always returns a zero vector, whatever the component holds.
		/// </summary>
		public Vector compute(SteeringComponent s)
		{
			
			return new Vector();
		}
	}
}
