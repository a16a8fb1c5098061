/*
 * Per-entity container of needs and attributes that advances each of them one step when update is
 * called. Each step adds the item's VariationRate to its Current through the property setter, so
 * clamping and notifications are left to the concrete need or attribute classes.
 */
using System;
using System.Collections.Generic;
using Life.Needs;
using Life.Attributes;

namespace Life
{
    public class LifeComponent : Base.Component
    {
        private List<INeed> _needs;
        private List<IAttribute> _attributes;

        // XmlSerializer cannot write lists of interfaces, so an entity saved to XML keeps its
        // LifeComponent without the needs and attributes.
        [System.Xml.Serialization.XmlIgnore]
        public List<INeed> Needs { get { return _needs; } set { _needs = value; } }
        [System.Xml.Serialization.XmlIgnore]
        public List<IAttribute> Attributes { get { return _attributes; } set { _attributes = value; } }


        public LifeComponent()
        {
            _needs = new List<INeed>();
            _attributes = new List<IAttribute>();
        }

        public void update()
        {
            // Needs are stepped before attributes within one call.
            update_needs();
            update_attributes();
        }

        public void update_needs()
        {
            for (int i = 0; i < _needs.Count; i++)
            {
                INeed need = _needs[i];
                need.Current += need.VariationRate;
            }
        }

        public void update_attributes()
        {
            for (int i = 0; i < _attributes.Count; i++)
            {
                IAttribute attribute = _attributes[i];
                attribute.Current += attribute.VariationRate;
            }
        }

        public void add_attribute(IAttribute attribute)
        {
            // Contains uses Equals, which the shown need and attribute classes don't override, so
            // only the same instance is rejected, not an equal-valued copy.
            if (!_attributes.Contains(attribute))
            {
                _attributes.Add(attribute);
            }
        }

        public void add_need(INeed need)
        {
            if (!_needs.Contains(need))
            {
                _needs.Add(need);
            }
        }
    }
}
