/*
 * Declares the PhysicsComponent_Factory class, which has no members.
 */
namespace Physics
{
    public class PhysicsComponent_Factory
    {
    }
}
