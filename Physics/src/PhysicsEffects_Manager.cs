/*
 * Holds effect instances keyed by name; PhysicsSystem.sum_Forces looks up each name in a
 * component's effect list here and skips the absent ones.
 */
using System.Collections.Generic;
using Physics.Effects;

namespace Physics
{
    public class PhysicsEffects_Manager
    {
        private Dictionary<string, IPhysicsEffect> _effects;

        public Dictionary<string, IPhysicsEffect> Effects
        {
            get { return _effects; }
            set { _effects = value; }
        }

        public PhysicsEffects_Manager()
        {
            _effects = new Dictionary<string, IPhysicsEffect>();
        }
    }
}
