/*
 * Defines the backend-independent rendering contract and the state it shares: view size, a counter
 * of faces drawn, the active RenderSettings, a resource manager for finding meshes and textures by
 * name, and a light list. Each backend implements the abstract operations. The OpenGL subclass
 * uses ViewWidth and ViewHeight for its aspect ratio, zeroes and adds to TrisDrawn while drawing,
 * and turns RenderSettings into GL state. ResourceManager and Lights start null and are assigned
 * by the caller.
 */
using System.Collections.Generic;
using Maths.Vectors;
using ResourceSystem.Resources;
using ResourceSystem.Managers;
using RenderSystem.Lights;
namespace RenderSystem
{
    public abstract class RenderSystem
    {
        //** Fields **\\
        private int _viewWidth;
        private int _viewHeight;
        /// <summary>
        /// A plain counter; this base class never resets it, and subclasses zero it when a frame
        /// starts.
        /// </summary>
        private int _trisDrawn;

        private RenderSettings _renderSettings;
        /// <summary>
        /// Has to be assigned before any mesh or texture call in the OpenGL subclass, because those
        /// calls read its managers.
        /// </summary>
        private Resource_Manager _resourceManager;
        private List<Light> _lights;

        //** Properties **\\
        public int ViewWidth { get { return _viewWidth; } set { _viewWidth = value; } }
        public int ViewHeight { get { return _viewHeight; } set { _viewHeight = value; } }
        public int TrisDrawn { get { return _trisDrawn; } set { _trisDrawn = value; } }

        public RenderSettings RenderSettings { get { return _renderSettings; } set { _renderSettings = value; } }
        public Resource_Manager ResourceManager { get { return _resourceManager; } set { _resourceManager = value; } }
        public List<Light> Lights { get { return _lights; } set { _lights = value; } }

        //** Constructors **\\ 
        protected RenderSystem() { }

        //** Methods **\\
        public abstract void init();
        public abstract void set_ViewPort(int viewWidth, int viewHeight);
        public abstract void enable_Lights();
        public abstract void disable_Lights();        

        public abstract void set_Texture(string textureName, BlendMode blendMode);
        public abstract void unset_Texture();

        public abstract void apply_RenderSettings();

        public abstract void render_Datablock();
        public abstract void render_Mesh(string meshName);

        public abstract void render();
        public abstract void render_scene();
        public abstract void render_gui();

        public abstract void draw_axes();
        public abstract void draw_lightPositions();
    }
}
