using System;

namespace Steering.Events
{	
	/// <summary>
	/// Delegate to deal with steering forces from behaviours.
	/// </summary>
	public delegate void SteeringEventDelegate(SteeringEventArgs s);

	
	/// <summary>
	/// Description of SteeringEventArgs.
	/// </summary>
	public class SteeringEventArgs : EventArgs
	{
		/// <summary>
		/// The target is held by Guid rather than by entity reference.
		/// </summary>
		private Guid _target;
		
		public Guid Target
		{
			get { return _target; }
			set { _target = value; }
		}
		
		/// <summary>
		/// The target's Guid is fixed here; the setter can still change it later.
		/// </summary>
		public SteeringEventArgs(Guid target)
		{
			_target = target;
		}
	}
}
