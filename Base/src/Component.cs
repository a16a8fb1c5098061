/*
 * Abstract, XML-serializable base for parts that record which owner Guid they belong to.
 */
using System;
using System.Xml.Serialization;

namespace Base
{
    [Serializable]
    public abstract class Component
    {
        private Guid _owner;

        [XmlElement("Owner")]
        public Guid Owner
        {
            get { return _owner; }
            set { _owner = value; }
        }

        public Component(Guid owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// Starts with a new random owner Guid; Entity.add_component overwrites it when the part is
        /// attached.
        /// </summary>
        public Component()
            : this(Guid.NewGuid())
        {

        }
    }
}
