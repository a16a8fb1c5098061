using Physics.Effects;

namespace Physics
{
    public class PhysicsEffects_Factory
    {
        /// <summary>
        /// The default effect is gravity with a zero direction vector, so it always returns a zero
        /// force.
        /// </summary>
        public IPhysicsEffect Create_Effect()
        {
            Gravity temp = new Gravity(1.0, new Maths.Vectors.Vector());
            return temp;
        }

        /// <summary>
        /// Returns null for any name other than "Gravity", "Buoyancy" or "Drag".
        /// </summary>
        public IPhysicsEffect Create_Effect(string effectName)
        {
            switch (effectName)
            {
                case "Gravity":
                    Gravity gLike = new Gravity(9.80665, new Maths.Vectors.Vector(0.0,1.0, 0.0));
                    return gLike;
                case "Buoyancy":
                    
                    Buoyancy bLike = new Buoyancy(1000.0, 9.80665, new Maths.Vectors.Vector(0.0, 1.0, 0.0));
                    return bLike;
                case "Drag":
                    Drag dLike = new Drag(1000.0);
                    return dLike;
            }

            return null;

        }

        
    }
}
