using System;

namespace Base
{
    /// <summary>
    /// Serializing this container also requires Entity to be serializable.
    /// </summary>
    [Serializable]
    public class EntityContainer
    {
        private Entity[] _entities;

        public Entity[] Entities
        {
            get { return _entities; }
            set { _entities = value; }
        }
    }
}
