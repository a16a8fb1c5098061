/*
 * Defines a transform system with no fields; its constructor does nothing.
 */
namespace Transform
{
    public class TransformSystem
    {
        public TransformSystem()
        {

        }
    }
}
