
namespace Steering.Effects
{
	/// <summary>
	/// Description of SteeringBehaviour.
	/// </summary>
	public class SteeringBehaviour
	{
		/// <summary>
		/// Holds no state and is not an ISteeringBehaviour.
		/// </summary>
		public SteeringBehaviour()
		{
			
		}
	}
}
