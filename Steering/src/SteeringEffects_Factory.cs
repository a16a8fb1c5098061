/*
 * Maps an effect name to an ISteeringEffect, but as written every name, "Gravity" included,
 * returns null.
 */
using Steering.Effects;

namespace Steering
{
	/// <summary>
	/// Description of SteeringEffects_Factory.
	/// </summary>
	public class SteeringEffects_Factory
	{
		public ISteeringEffect Create_Effect(string effectName)
		{	switch(effectName)
			{
			case "Gravity":
			{
				return null;
			}
			default:
			{
				break;
			}
			}
			
			return null;
		}
	}
}
