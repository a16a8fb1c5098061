/*
 * Declares a behaviour that computes a force vector from a steering component.
 */
using Maths.Vectors;

namespace Steering.Behaviours
{
	public interface ISteeringBehaviour2
	{
		Vector Compute(SteeringComponent s);
	}
}
