namespace RenderSystem
{
    // Different mode for color shading.
    /// <summary> 
    /// Different render shading mode. 
    /// </summary>
    /// <remarks> ShadingMode enum is part of engine's code.</remarks>
    public enum ShadingMode { Flat, Smooth }

    // Different mode to draw the scene polygons.
    /// <summary> 
    /// Different polygon render mode. 
    /// </summary>
    /// <remarks> PolyGonDrawingMode enum is part of engine's code.</remarks>
    public enum PolygonMode { Points, Lines, Filled };

    // Different mode to draw the scene smoothness.
    /// <summary> 
    /// Different rendering smoothing technique. 
    /// </summary>
    /// <remarks> SmoothingMode enum is part of engine's code.</remarks>
    public enum SmoothinMode { Fastest, Nicest, DC }

    // Different mode to draw meshes on the screen depending on the depth buffer.
    /// <summary> 
    /// Different rendering depth testing mode. 
    /// </summary>
    /// <remarks> DepthTestingMode enum is part of engine's code.</remarks>

    public enum DepthTestingMode { Front, FrontAndBack }

    /// <summary>
    /// Specifies the blend function to use. The blend function specifies how the source and result rgb colors are blended.
    /// </summary>
    /// <remarks> BlendMode enum is part of engine's code.</remarks>
    public enum BlendMode 
    {
        /// <summary>
        /// The rgb color components are blended together and the alpha are blended.
        /// The alpha value determines how much of the destination (background) color to put 
        /// in comparison with the source color.
        /// This is performance consuming.
        /// </summary>
        /// <remarks>
        /// This is the eqivalent of GL_SRC_ALPHA GL_ONE_MINUS_SRC_ALPHA OpenGL blending function.
        /// </remarks>
        Transparent, 

        /// <summary>
        /// The rgb color components are blended together and the alpha are discarded. 
        /// It is better for performance but it does not support alpha blending.
        /// </summary>
        /// <remarks>
        /// This is the equivalent of GL_ONE GL_ZERO blending function in OpenGL.
        /// </remarks>
        Opaque
    };

    /// <summary>
    /// This class represents the render setting of the RenderSystem class.
    /// It's acts as a state machine for the RenderSyste which is drawing the scene
    /// on the screen.
    /// </summary>    
    /// <remarks> This class is part of the engine's code.
    /// </remarks>
    public class RenderSettings
    {
        //** Fields **\\.
        private bool _isRenderingOn; 
        /// <summary>
        /// Each flag below is read only when apply_RenderSettings runs, so changing it has no
        /// effect on the graphics state until that call.
        /// </summary>
        private bool _isBlendingOn;
        private bool _isTexturingOn;
        private bool _isLightingOn;
        private bool _isDepthTestingOn;
        private bool _isSmoothingOn;

        /// <summary>
        /// The mode fields are applied the same way; SmoothingMode is only used while smoothing is
        /// on.
        /// </summary>
        private ShadingMode _shadingMode;
        private PolygonMode _polygonMode;
        private SmoothinMode _smoothingMode;
        private DepthTestingMode _depthTestingMode;

        //** Properties **\\
        /// <summary> 
        /// Gets or sets a value that determines if rendering with RenderSystem is turned on or not.
        /// </summary>
        /// <value> A boolean value that specifies if rendering using RenderSystem is turned on.
        /// </value>
        public bool IsRenderingOn { get { return _isRenderingOn; } set { _isRenderingOn = value; } }

        /// <summary> 
        /// Gets or sets a value that determines if blending is turned on or not.
        /// </summary>
        /// <value> A boolean value that specifies if blending is turned on.
        /// </value>
        public bool IsBlendingOn { get { return _isBlendingOn; } set { _isBlendingOn = value; } }

        /// <summary> 
        /// Gets or sets a value that determines if texturing is turned on or not.
        /// </summary>
        /// <value> A boolean value that specifies if texturing is turned on.
        /// </value>
        public bool IsTexturingOn { get { return _isTexturingOn; } set { _isTexturingOn = value; } }

        /// <summary> 
        /// Gets or sets a value that determines if lighting is turned on or not.
        /// </summary>
        /// <value> A boolean value that specifies if lighting is turned on.
        /// </value>
        public bool IsLightingOn { get { return _isLightingOn; } set { _isLightingOn = value; } }

        /// <summary> 
        /// Gets or sets a value that determines if depth testing is turned on or not.
        /// </summary>
        /// <value> A boolean value that specifies if depth testing is turned on.
        /// </value>
        public bool IsDepthTestingOn { get { return _isDepthTestingOn; } set { _isDepthTestingOn = value; } }

        /// <summary> 
        /// Gets or sets a value that determines if smoothing is turned on or not.
        /// </summary>
        /// <value> A boolean value that specifies if smoothing is turned on.
        /// </value>
        public bool IsSmoothingOn { get { return _isSmoothingOn; } set { _isSmoothingOn = value; } }

        /// <summary> 
        /// Gets or sets the shading mode being used by rendering.
        /// </summary>
        /// <value> 
        /// A ShadingMode enum that specifies the shading mode used by rendering.
        /// </value>
        public ShadingMode ShadingMode { get { return _shadingMode; } set { _shadingMode = value; }}

        /// <summary> 
        /// Gets or sets the polygon mode being used by rendering.
        /// </summary>
        /// <value> 
        /// A PolygonMode enum that specifies the polygon mode used by rendering.
        /// </value>
        public PolygonMode PolygonMode{ get { return _polygonMode; } set { _polygonMode = value; }}

        /// <summary> 
        /// Gets or sets the smoothing mode being used by rendering.
        /// </summary>
        /// <value> 
        /// A SmoothingMode enum that specifies the smoothing mode used by rendering.
        /// </value>
        public SmoothinMode SmoothingMode { get { return _smoothingMode; } set { _smoothingMode = value; }}

        /// <summary> 
        /// Gets or sets the depth testing mode being used by rendering.
        /// </summary>
        /// <value> 
        /// A DepthTestingMode enum that specifies the depth testing mode used by rendering.
        /// </value>
        public DepthTestingMode DepthTestingMode { get { return _depthTestingMode; } set { _depthTestingMode = value; }}


        //** Constructors **\\
        /// <summary>
        /// Creates a RenderSettings instance and initialize it with the initialValues.
        /// </summary>
        /// <param name="isRenderingOn"> A boolean value that says if the rendering is turned on.</param>
        /// <param name="isBlendingOn"> A boolean value that says if the blending is turned on.</param>
        /// <param name="isTexturingOn"> A boolean value that says if the texturing is turned on.</param>
        /// <param name="isLightingOn"> A boolean value that says if the lighting is turned on.</param>
        /// <param name="isDepthTestingOn"> A boolean value that says if the depth testing is turned on.</param>
        /// <param name="isSmoothingOn"> A boolean value that says if the smoothing is turned on.</param>        
        /// <param name="shadingMode"> A ShadingMode enum that says how polygons color should be shaded.</param>
        /// <param name="polygonMode"> A PolygonMode enum that says how polygons should be drawn.</param>
        /// <param name="smoothingMode"> A SmoothinMode enum that says how smoothing should be performed.</param>
        /// <param name="depthTestingMode"> A DepthTestingMode enum that says how depth testing should be performed i.e taking in account the 
        /// front or also the back faces.</param>
        public RenderSettings(bool isRenderingOn, bool isBlendingOn, bool isTexturingOn, bool isLightingOn, bool isDepthTestingOn, bool isSmoothingOn,
                              ShadingMode shadingMode, PolygonMode polygonMode, SmoothinMode smoothingMode, DepthTestingMode depthTestingMode)
        {
               // Flags and modes are stored as given with no validation; any combination is
               // accepted.
               _isRenderingOn = isRenderingOn; 
               _isBlendingOn = isBlendingOn;
               _isTexturingOn = isTexturingOn;
               _isLightingOn = isLightingOn;
               _isDepthTestingOn = isDepthTestingOn;
               _isSmoothingOn = isSmoothingOn;

               // DepthTestingMode is stored but the OpenGL implementation shown never reads it, so
               // both values currently render the same.
               _shadingMode = shadingMode;
               _polygonMode = polygonMode;
               _smoothingMode = smoothingMode;
               _depthTestingMode = depthTestingMode;
        }

        /// <summary>
        /// Creates a RenderSettings instance.
        /// </summary>
        public RenderSettings() : this(true, false, false, false, false, false, ShadingMode.Smooth, PolygonMode.Filled, SmoothinMode.Fastest, DepthTestingMode.Front) {}
    }
}
