using Steering.Effects;
using Tools.Logging;

namespace Steering
{
	/// <summary>
	/// Description of SteeringEffects_Manager.
	/// </summary>
	public class SteeringEffects_Manager
	{
		
	}
}
