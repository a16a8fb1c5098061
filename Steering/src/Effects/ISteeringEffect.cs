using Maths.Vectors;

namespace Steering.Effects
{
	/// <summary>
	/// Effects that can be created for physics based motion.
	/// </summary>
	public interface ISteeringEffect
	{
		/// <summary>
		/// Computes a force from the steering component alone, with no owner entity passed.
		/// </summary>
		Vector compute(SteeringComponent s);
	}
}
