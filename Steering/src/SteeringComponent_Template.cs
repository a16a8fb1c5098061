namespace Steering
{
	/// <summary>
	/// Description of SteeringComponent_Template.
	/// </summary>
	public class SteeringComponent_Template
	{
		/// <summary>
		/// Holds no state; construction has no effect.
		/// </summary>
		public SteeringComponent_Template()
		{
			
		}
	}
}
