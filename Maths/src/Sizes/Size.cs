/*
 * Stores three dimensions as doubles, each serialized by XmlSerializer as an attribute named
 * Length, Height or Width.
 */
using System.Xml.Serialization;
namespace Maths.Sizes
{
    public struct Size
    {
        double _length;
        double _height;
        double _width;
        [XmlAttribute("Length")]
        public double Length
        {
            get { return _length; }
            set { _length = value; }
        }
        [XmlAttribute("Height")]
        public double Height
        {
            get { return _height; }
            set { _height = value; }
        }
        [XmlAttribute("Width")]
        public double Width
        {
            get { return _width; }
            set { _width = value; }
        }

        /// <summary>
        /// Arguments are positional in the order length, height, width. Because all three are
        /// doubles, swapping them compiles without error.
        /// </summary>
        public Size(double length, double height, double width)
        {
            _length = length;
            _height = height;
            _width = width;
        }
    }
}
