using Maths.Vectors;
using Xunit;

namespace Tests
{
    public class MathsTests
    {
        [Fact]
        public void Vector_arithmetic_keeps_the_left_w()
        {
            Vector a = new Vector(1, 2, 3, 1);
            Vector b = new Vector(4, 5, 6, 7);
            Assert.Equal(new Vector(5, 7, 9, 1), a + b);
            Assert.Equal(new Vector(-3, -3, -3, 1), a - b);
            Assert.Equal(new Vector(2, 4, 6, 1), a * 2);
            Assert.Equal(new Vector(2, 4, 6, 1), 2 * a);
            Assert.Equal(new Vector(2, 2.5, 3, 7), b / 2);
            a.add(b);
            Assert.Equal(new Vector(5, 7, 9, 1), a);
        }

        [Fact]
        public void Normalize_gives_unit_length_and_zeros_for_a_zero_vector()
        {
            Assert.Equal(new Vector(0.6, 0, 0.8, 0.2), new Vector(3, 0, 4, 1).normalize());
            Assert.Equal(new Vector(0, 0, 0, 0), new Vector(0, 0, 0, 1).normalize());
        }

        [Fact]
        public void Dot_and_cross_products()
        {
            Vector a = new Vector(2, 0, 0);
            Vector b = new Vector(3, 3, 0);
            Assert.Equal(6, Vector.dotProduct(a, b));
            Assert.Equal(6, a.dotProduct2(b));
            Assert.Equal(System.Math.Sqrt(0.5), a.dotProduct(b), 12);
            Assert.Equal(new Vector(0, 0, 6), a.crossProduct(b));
            Assert.Equal(new Vector(0, 0, -6), Vector.crossProduct(b, a));
        }
    }
}
