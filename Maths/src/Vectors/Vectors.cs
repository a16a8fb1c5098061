/*
 * Vector holds four doubles, x, y, z and w, serialized as XML attributes. Arithmetic, products and
 * lengths use only x, y and z, while w is carried over from the left operand or set to 1.0 by the
 * three-argument constructor. Equality compares all four components exactly, and the == and !=
 * operators route to Equals. normalize feeds the instance dotProduct, which yields a cosine rather
 * than a raw dot product.
 */
using System;
using System.Xml.Serialization;

namespace Maths.Vectors
{
    class Vector2d
    {

    }
    
    [Serializable]
    public struct Vector
    {
        double _x;
        double _y;
        double _z;
        double _w;
        [XmlAttribute("x")]
        public double X
        {
            get { return _x; }
            set { _x = value; }
        }
        [XmlAttribute("y")]
        public double Y
        {
            get { return _y; }
            set { _y = value; }
        }
        [XmlAttribute("z")]
        public double Z
        {
            get { return _z; }
            set { _z = value; }
        }
        [XmlAttribute("w")]
        public double W
        {
            get { return _w; }
            set { _w = value; }
        }

        public Vector(double x, double y, double z, double w)
        {
            _x = x;
            _y = y;
            _z = z;
            _w = w;
        }
        /// <summary>
        /// W defaults to 1.0, so new Vector(1, 2, 3) equals new Vector(1, 2, 3, 1).
        /// </summary>
        public Vector(double x, double y, double z) : this(x,y,z,1.0)
        {
        }
        public Vector(Vector v) : this(v.X, v.Y, v.Z,v.W)
        {

        }

        public bool Equals(Vector vector)
        {
            if (((object)vector) == null)
            {
                return false;
            }
            else
            {
                // Exact double comparison that includes w, so (1,2,3,1) and (1,2,3,0) are unequal,
                // and rounding differences such as 0.1+0.2 versus 0.3 also count as unequal.
                return _x == vector._x && _y == vector._y && _z == vector._z && _w == vector._w;
            }
        }

        public static bool operator ==(Vector vector1, Vector vector2)
        {
            bool vector1IsNull = Object.ReferenceEquals(vector1, null);
            bool vector2IsNull = Object.ReferenceEquals(vector2, null);

            if (vector1IsNull && vector2IsNull)
            {
                return true;
            }
            else if (vector1IsNull || vector2IsNull)
            {
                return false;
            }
            else
            {
                return vector1.Equals(vector2);
            }
        }

        public static bool operator !=(Vector vector1, Vector vector2)
        {
            bool vector1IsNull = Object.ReferenceEquals(vector1, null);
            bool vector2IsNull = Object.ReferenceEquals(vector2, null);

            if (vector1IsNull && vector2IsNull)
            {
                return false;
            }
            else if (vector1IsNull || vector2IsNull)
            {
                return true;
            }
            else
            {
                return !vector1.Equals(vector2);
            }
        }

        /// <summary>
        /// Mutates this instance in place and leaves W unchanged; add and substract touch only x, y
        /// and z.
        /// </summary>
        public void add(Vector vector1)
        {
            X += vector1.X;
            Y += vector1.Y;
            Z += vector1.Z;
        }
        public void substract(Vector vector1)
        {
            X -= vector1.X;
            Y -= vector1.Y;
            Z -= vector1.Z;
        }

        /// <summary>
        /// The result takes W from the left operand, for example (1,2,3,1) + (4,5,6,0) gives
        /// (5,7,9,1).
        /// </summary>
        public static Vector operator +(Vector vector1, Vector vector2)
        {
            return new Vector(vector1._x + vector2._x, vector1._y + vector2._y, vector1._z + vector2._z, vector1._w);
        }

        public static Vector operator -(Vector vector1, Vector vector2)
        {
            return new Vector(vector1._x - vector2._x, vector1._y - vector2._y, vector1._z - vector2._z, vector1._w);
        }

        /// <summary>
        /// Scales only x, y and z and keeps W, so 2 * (1,2,3,1) gives (2,4,6,1) in either operand
        /// order.
        /// </summary>
        public static Vector operator *(Vector vector1, double multiplier)
        {
            return new Vector(vector1._x * multiplier, vector1._y * multiplier, vector1._z * multiplier, vector1.W);
        }

        public static Vector operator *(double multiplier, Vector vector1)
        {
            return new Vector(vector1._x * multiplier, vector1._y * multiplier, vector1._z * multiplier, vector1.W);
        }

        /// <summary>
        /// Division by zero follows IEEE double rules and yields infinity or NaN components instead
        /// of throwing.
        /// </summary>
        public static Vector operator /(Vector vector1, double divider)
        {
            return new Vector(vector1._x / divider, vector1._y / divider, vector1._z / divider, vector1.W);
        }

        /// <summary>
        /// Raw dot product over x, y and z with no normalization, the same result as dotProduct2.
        /// </summary>
        public static double dotProduct(Vector vector1, Vector vector2)
        {
            return vector1._x * vector2._x + vector1._y * vector2._y + vector1._z * vector2._z;
        }

        /// <summary>
        /// Normalizes both vectors first, so the result is the cosine of the angle between them:
        /// (2,0,0) and (3,3,0) give 1/√2 ≈ 0.707. If either vector has zero length, the result is
        /// 0.
        /// </summary>
        public double dotProduct(Vector vector2)
        {
            Vector first = this.normalize();
            vector2 = vector2.normalize();

            return first._x * vector2._x + first._y * vector2._y + first._z * vector2._z;
        }

        public double dotProduct2(Vector vector2)
        {
            return _x * vector2._x + _y * vector2._y + _z * vector2._z;
        }

        /// <summary>
        /// Built with the three-argument constructor, so the result's W is 1.0; for example,
        /// (1,0,0) × (0,1,0) gives (0,0,1,1).
        /// </summary>
        public Vector crossProduct(Vector vector2)
        {
            return new Vector(_y * vector2._z - _z * vector2._y, _z * vector2._x - _x * vector2._z, _x * vector2._y - _y * vector2._x);
        }

        public static Vector crossProduct(Vector vector1, Vector vector2)
        {
            return new Vector(vector1._y * vector2._z - vector1._z * vector2._y, vector1._z * vector2._x - vector1._x * vector2._z, vector1._x * vector2._y - vector1._y * vector2._x);
        }

        public double length()
        {
            return Math.Sqrt(_x * _x + _y * _y + _z * _z);
        }

        public double length_squared()
        {
            return _x * _x + _y * _y + _z * _z;
        }

        /// <summary>
        /// A zero-length vector returns all zeros, including w. Otherwise every component, w
        /// included, is divided by the x-y-z length: (3,0,4,1) becomes (0.6,0,0.8,0.2).
        /// </summary>
        public Vector normalize()
        {
            if (this.length() == 0)
            {
                return new Vector(0, 0, 0, 0);
            }
            return new Vector(_x / this.length(), _y / this.length(), _z / this.length(), _w / this.length());
        }
    }
}
