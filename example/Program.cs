using System.Collections.Generic;
using Maths.Vectors;
using RenderSystem.OpenGl;
using ResourceSystem.Managers;
using Tao.FreeGlut;
using Tao.OpenGl;

namespace Example
{
    /// <summary>
    /// The engine's renderer as a caller uses it: the host gives a window with a GL context, and
    /// the render system draws textured cubes, the cell around them and the axes each frame.
    /// </summary>
    static class Program
    {
        static OpenGl_RenderSystem _renderSystem;
        static List<Vector> _positions = new List<Vector> { new Vector(-0.5, 0, 0), new Vector(0, 0, 0), new Vector(0.5, 0, 0) };

        static void Main()
        {
            // The host's part: a window with a GL context.
            Glut.glutInit();
            Glut.glutInitDisplayMode(Glut.GLUT_RGBA | Glut.GLUT_DEPTH | Glut.GLUT_DOUBLE);
            Glut.glutInitWindowSize(640, 480);
            Glut.glutCreateWindow("Example");

            _renderSystem = new OpenGl_RenderSystem();
            _renderSystem.ResourceManager = new Resource_Manager();
            _renderSystem.RenderSettings.IsTexturingOn = true;
            _renderSystem.RenderSettings.IsDepthTestingOn = true;
            _renderSystem.init();
            _renderSystem.set_ViewPort(640, 480);

            Glut.glutDisplayFunc(draw);
            Glut.glutIdleFunc(Glut.glutPostRedisplay);
            Glut.glutMainLoop();
        }

        static void draw()
        {
            _renderSystem.render();
            Gl.glRotated(30, 1, 1, 0);
            Gl.glColor3f(1, 1, 1);
            _renderSystem.render_Mesh2("TexturedCube.obj", _positions, 0.25, "HiTech.png");
            _renderSystem.draw_cell(new Vector(-0.75, -0.25, -0.25), new Vector(0.75, 0.25, 0.25));
            _renderSystem.draw_axes();
            Glut.glutSwapBuffers();
        }
    }
}
