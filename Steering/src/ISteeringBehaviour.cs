/*
 * Declares how steering forces may be combined and the contract each behaviour meets: a weight, a
 * target list and a compute step.
 */
using System.Collections.Generic;

using Maths.Vectors;

namespace Steering
{
	public enum SteeringCombineType
	{
		Average,
		WeightedAverage
	}
}

namespace Steering.Behaviours
{
	/// <summary>
	/// Steering Behaviour Interface
	/// </summary>
	public interface ISteeringBehaviour
	{
		float Weight { get; set; }
		List<Base.Entity> Targets { get; set; }
		
		Vector compute(Base.Entity owner);
	}
}
