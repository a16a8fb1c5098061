/*
 * Returns the gravity vector scaled by the gravity constant and the component's mass; with the
 * factory's (0,1,0), 9.80665 and mass 2 it gives (0, 19.6133, 0).
 */
using Maths.Vectors;

namespace Physics.Effects
{
    public class Gravity : IPhysicsEffect
    {
        private double _gravityConstant;
        private Vector _gravityVector;

        public Gravity(double gravityConstant, Vector gravityVector)
        {
            _gravityConstant = gravityConstant;
            _gravityVector = gravityVector;
        }

        public Vector compute(PhysicsComponent p)
        {
            Vector grav = _gravityVector * _gravityConstant * p.Mass;
            return grav;
        }
    }
        
}
