using Steering.Effects;

namespace Steering
{
	/// <summary>
	/// Description of SteeringEffects_Manager.
	/// </summary>
	public class SteeringEffects_Manager
	{
		
	}
}
