/*
 * Holds three coordinates and an angle as plain doubles. Each property is mapped to an XML
 * attribute (x, y, z, Angle), so XmlSerializer writes the struct as attributes on a single
 * element.
 */
using System;
using System.Xml.Serialization;
namespace Maths.Matrices
{


    [Serializable]
    public struct Matrix
    {
        double _x;
        double _y;
        double _z;
        double _angle;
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
        [XmlAttribute("Angle")]
        public double Angle
        {
            get { return _angle; }
            set { _angle = value; }
        }
        public Matrix(double x, double y, double z, double angle)
        {
            _x = x;
            _y = y;
            _z = z;
            _angle = angle;
        }
        /// <summary>
        /// Leaves the angle at zero, so new Matrix(1, 2, 3) reads back with Angle 0.
        /// </summary>
        public Matrix(double x, double y, double z)
        {
            _x = x;
            _y = y;
            _z = z;
            _angle = 0;
        }
        /// <summary>
        /// Reads the source through its public properties and chains to the four-argument
        /// constructor, producing a separate value with the same four fields.
        /// </summary>
        public Matrix(Matrix m) : this(m.X, m.Y, m.Z, m.Angle)
        {

        }
    }
}
