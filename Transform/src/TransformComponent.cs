/*
 * Holds a position vector and a rotation matrix tied to an owner Guid, serialized as the Position
 * and Rotation XML elements. Every constructor chains down to the three-argument one, which fills
 * any value not supplied with its default.
 */
using Base;
using Maths.Matrices;
using Maths.Vectors;
using System;
using System.Xml.Serialization;

namespace Transform
{
    [Serializable]
    public class TransformComponent : Component
    {
        private Vector _position;
        private Matrix _rotation;

        [XmlElement("Position")]
        public Vector Position
        {
            get
            {
                return _position;
            }

            set
            {
                _position = value;
            }
        }

        [XmlElement("Rotation")]
        public Matrix Rotation
        {
            get
            {
                return _rotation;
            }

            set
            {
                _rotation = value;
            }
        }

        public TransformComponent(Guid owner, Vector position, Matrix rotation)
            : base(owner)
        {
            _position = position;
            _rotation = rotation;
        }

        /// <summary>
        /// Rotation is left at default(Matrix); nothing here builds an identity matrix, so a usable
        /// rotation must be set afterwards.
        /// </summary>
        public TransformComponent(Guid owner, Vector position)
            : this(owner, position, default(Matrix))
        {
        }

        public TransformComponent(Vector position)
            : this(Guid.Empty,
                  position)
        {
        }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create the object before it
        /// sets Position and Rotation.
        /// </summary>
        public TransformComponent()
            : this(default(Guid),
                  default(Vector),
                  default(Matrix))
        {
        }
    }
}
