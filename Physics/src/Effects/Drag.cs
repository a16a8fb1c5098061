/*
 * Gives a drag force pointing against the component's velocity, sized as half the environment
 * density times squared speed times width times depth.
 */
using Maths;
using Maths.Vectors;

namespace Physics.Effects
{
    public class Drag : IPhysicsEffect
    {
        private double _environmentDensity;

        public Drag(double environmentDensity)
        {
            _environmentDensity = environmentDensity;
        }

        public Vector compute(PhysicsComponent p)
        {
            Vector dragForce = (-0.5) * _environmentDensity * p.Velocity.length_squared() * p.Width * p.Depth * p.Velocity.normalize();
            return dragForce;
        } 
    }
}
