/*
 * Models an XML-serializable entity with a random Guid, written as an attribute, and components
 * keyed by name. Adding a component writes the entity's Id into the component's Owner before
 * storing it.
 */
using System;
using Tools.Serialization;
using System.Xml.Serialization;

namespace Base
{
    [Serializable]
    public class Entity
    {
        private Guid _id;
        private SerializableDictionary<string, Component> _components;

        [XmlAttribute("Id")]
        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [XmlElement("Components")]
        public SerializableDictionary<string, Component> Components
        {
            get { return _components; }
            set { _components = value; }
        }

        public Entity()
        {
            _id = Guid.NewGuid();
            _components = new SerializableDictionary<string, Component>();
        }

        public void add_component(string componentName, Component component)
        {
            // A name that is already present is ignored without error: the existing component
            // stays, and the rejected component's Owner is left unchanged.
            if(!_components.ContainsKey(componentName))
            {
                component.Owner = _id;
                _components.Add(componentName, component);
            }
        }
    }
}
