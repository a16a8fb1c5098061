/*
 * Declares an empty light class whose only member is a default constructor.
 */
using Maths.Vectors;
namespace RenderSystem.Lights
{
    public class Light
    {
        public Light()
        { }
    }
}
