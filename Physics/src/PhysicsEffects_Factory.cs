/*
 * Maps effect names to new effect objects: "Gravity" and "Buoyancy" use 9.80665 along (0,1,0), and
 * "Buoyancy" and "Drag" use a density of 1000.
 */
using Physics.Effects;

namespace Physics
{
    public class PhysicsEffects_Factory
    {
        /// <summary>
        /// Gravity with constant 1.0 and a default-constructed direction vector.
        /// </summary>
        public IPhysicsEffect Create_Effect()
        {
            return new Gravity(1.0, new Maths.Vectors.Vector());
        }

        public IPhysicsEffect Create_Effect(string effectName)
        {
            switch (effectName)
            {
                case "Gravity":
                    return new Gravity(9.80665, new Maths.Vectors.Vector(0.0,1.0, 0.0));
                case "Buoyancy":
                    
                    return new Buoyancy(1000.0, 9.80665, new Maths.Vectors.Vector(0.0, 1.0, 0.0));
                case "Drag":
                    return new Drag(1000.0);
            }

            // Names that match no case, null included, return null.
            return null;

        }

        
    }
}
