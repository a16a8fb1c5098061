using Maths.Vectors;

namespace Physics.Effects
{
    public class Buoyancy : IPhysicsEffect
    {
        private double _environmentDensity;
        private double _gravityConstant;
        private Vector _gravityVector;

        public Buoyancy(double environmentDensity, double gravityConstant, Vector gravityVector)
        {
            _environmentDensity = environmentDensity;
            _gravityConstant = gravityConstant;
            _gravityVector = gravityVector;
        }

        /// <summary>
        /// Treats the whole volume as submerged. The force is opposite to the gravity vector. For
        /// example, volume 1, density 1000 and g 9.80665 give -9806.65 times the gravity vector.
        /// </summary>
        public Vector compute(PhysicsComponent p)
        {
            //Buoyant force is based off of the volume of fluid
            //displaced, not the actual volume of the entity

            //fluid volume * fluid density = buoyant force
            if (p.Volume > 0)
            {
                double submerged = p.Volume * _environmentDensity;
                double buoyantForce = -(submerged * _gravityConstant);
                return buoyantForce * _gravityVector;
            }

            return new Vector();
        }
    }
}
