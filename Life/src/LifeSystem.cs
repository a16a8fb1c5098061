/*
 * Keeps the LifeComponents to tick and calls update on each in insertion order. add_component does
 * not reject duplicates, so a component added twice is stepped twice per update.
 */
using System.Collections.Generic;

namespace Life
{
    public class LifeSystem
    {
        private List<LifeComponent> _elementsToUpdate;

        public List<LifeComponent> ElementsToUpdate { get { return _elementsToUpdate; } set { _elementsToUpdate = value; } }

        public LifeSystem()
        {
            _elementsToUpdate = new List<LifeComponent>();
        }

        public void update()
        {
            for (int i = 0; i < _elementsToUpdate.Count; i++)
            {
                LifeComponent lc = _elementsToUpdate[i];
                lc.update();
            }
        }

        public void add_component(LifeComponent lifeComponent)
        {
            _elementsToUpdate.Add(lifeComponent);
        }
    }
}
