using System;

namespace Steering
{
	/// <summary>
	/// Type of effect.
	/// </summary>
	public enum SteeringEffectType
	{
		/// <summary>
		/// Names effect kinds; only Seek and Flee match behaviour classes shown here.
		/// </summary>
		Seek,
		Flee,
		Pursuit,
		Evade
	}
}
