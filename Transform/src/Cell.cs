/*
 * Stores a box-shaped region as two corner vectors, an upper-left-front corner and a
 * lower-right-back corner, and lets each be read or replaced through a property.
 */
using Maths.Vectors;

namespace Transform
{
    public class Cell
    {
        private Vector _upperLefFront;
        private Vector _lowerRightBack;

        public Vector UpperLefFront
        {
            get
            {
                return _upperLefFront;
            }

            set
            {
                _upperLefFront = value;
            }
        }

        public Vector LowerRightBack
        {
            get
            {
                return _lowerRightBack;
            }

            set
            {
                _lowerRightBack = value;
            }
        }

        /// <summary>
        /// Both corners are stored as given; nothing checks that the first really lies above, left
        /// of and in front of the second.
        /// </summary>
        public Cell(Vector upperLefFront, Vector lowerRightBack)
        {
            _upperLefFront = upperLefFront;
            _lowerRightBack = lowerRightBack;
        }
    }
}
