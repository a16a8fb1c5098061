/*
 * Contract for effects that turn a physics component into a force vector.
 */
using Maths.Vectors;


namespace Physics.Effects
{
    public interface IPhysicsEffect
    {
        Vector compute(PhysicsComponent p);
    }
}
