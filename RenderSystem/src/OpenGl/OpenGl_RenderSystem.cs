/*
 * Turns the abstract render calls into fixed-function OpenGL calls through the Tao bindings.
 * apply_RenderSettings copies the flags and modes held in RenderSettings into GL state; init and
 * most frame methods call it before drawing. Meshes and textures are found by name in
 * ResourceManager. A mesh draw binds the mesh's vertex buffer, points the vertex, normal and
 * texture arrays at offsets inside it, draws, disables the arrays again and adds the faces drawn
 * to TrisDrawn. A second path, init_test, loads one OBJ into its own buffers and keeps it in the
 * mesh field for render_Mesh3 and render_big, so init_test has to run first. render_big, render2
 * and render3 each add 0.4 to angle, which spins the drawn model.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Tao.OpenGl;

using ResourceSystem.Loaders;
using ResourceSystem.Resources;

using Maths.Vectors;

namespace RenderSystem.OpenGl
{
    public class OpenGl_RenderSystem : RenderSystem
    {
        /// <summary>
        /// Rotation in degrees, shared by the frame methods; it is never wrapped, so after 900
        /// calls it reads 360.
        /// </summary>
        private float angle;
        /// <summary>
        /// Mesh loaded by init_test and drawn by render_Mesh3; while it is null, render_Mesh3 draws
        /// nothing.
        /// </summary>
        private MeshV2 mesh;
        /// <summary>
        /// Buffer names created in init_test, one for the vertex floats and one for the indices.
        /// </summary>
        private int vboId, indexVboID;        
        /// <summary>
        /// Starts with the default settings: rendering on; blending, texturing, lighting, depth
        /// testing and smoothing off; smooth shading; filled polygons. ResourceManager stays null
        /// until the caller assigns it.
        /// </summary>
        public OpenGl_RenderSystem()
        {
            RenderSettings = new RenderSettings();
        }
        public override void init()
        {
            // Every GL call here needs a current GL context, so init can only run once one exists.
            apply_RenderSettings();

            // Dark grey, fully opaque; later clears of the colour buffer fill the screen with it.
            Gl.glClearColor(0.1f, 0.1f, 0.1f, 1);
           
        }

        #region overriden methods
        public override void set_ViewPort(int viewWidth, int viewHeight)
        {
            // Kept so render_big can compute the aspect ratio, e.g. 800 by 600 gives 1.33.
            ViewWidth = viewWidth;
            ViewHeight = viewHeight;
            // Maps clip space onto the whole window, starting from its lower-left corner.
            Gl.glViewport(0, 0, ViewWidth, ViewHeight);
        }        
        public override void enable_Lights()
        {
            // Writes GL state directly and leaves RenderSettings.IsLightingOn as it was, so the
            // next apply_RenderSettings puts back whatever that flag says.
            Gl.glEnable(Gl.GL_LIGHTING);
        }
        public override void disable_Lights()
        {
            Gl.glDisable(Gl.GL_LIGHTING);
        }

        public override void set_Texture(string textureName, BlendMode blendMode)
        {            
            // For an unknown name the result is null; then neither the blend function nor the
            // bound texture changes, and the previous ones stay in effect.
            Texture texture = ResourceManager.Texture_Manager.get_Texture(textureName);           
            
            if (texture != null)
            {
                // The blend function only affects output while GL_BLEND is enabled, and
                // apply_RenderSettings ties that to IsBlendingOn, which is off by default.
                switch (blendMode) 
                {
                    case BlendMode.Opaque: Gl.glBlendFunc(Gl.GL_ONE, Gl.GL_ZERO);break;
                    // Result = source × alpha + destination × (1 − alpha); an alpha of 0.25 keeps
                    // 75% of the background.
                    case BlendMode.Transparent: Gl.glBlendFunc(Gl.GL_SRC_ALPHA, Gl.GL_ONE_MINUS_SRC_ALPHA); break;
                }

                                              
               // The texture's DataPointer is used as the GL texture name.
               Gl.glBindTexture(Gl.GL_TEXTURE_2D, texture.DataPointer);
            }
        }
        public override void unset_Texture()
        {
            // Unbinding the texture and restoring the opaque blend stop a transparent texture set
            // earlier from carrying into later draws.
            Gl.glBindTexture(Gl.GL_TEXTURE_2D, 0);
            Gl.glBlendFunc(Gl.GL_ONE, Gl.GL_ZERO);
        }

        // Resets openGl internal state to the state representing by the actual class instance RenderSettings.
        public override void apply_RenderSettings()
        {
            // Each flag is written both ways, so GL ends up matching the settings whatever enable
            // or disable calls came before.
            if (RenderSettings.IsTexturingOn)
                Gl.glEnable(Gl.GL_TEXTURE_2D);
            else
                Gl.glDisable(Gl.GL_TEXTURE_2D);

            if (RenderSettings.IsBlendingOn)
                Gl.glEnable(Gl.GL_BLEND);
            else
                Gl.glDisable(Gl.GL_BLEND);

            if (RenderSettings.IsLightingOn)
                Gl.glEnable(Gl.GL_LIGHTING);
            else
                Gl.glDisable(Gl.GL_LIGHTING);

            if (RenderSettings.IsDepthTestingOn)
            {
                Gl.glEnable(Gl.GL_DEPTH_TEST);
                // LEQUAL also passes fragments at exactly the stored depth, so geometry drawn
                // twice at the same depth still shows.
                Gl.glDepthFunc(Gl.GL_LEQUAL);
            }
            else
                Gl.glDisable(Gl.GL_DEPTH_TEST);

            if (RenderSettings.IsSmoothingOn)
            {
                Gl.glEnable(Gl.GL_POINT_SMOOTH);
                Gl.glEnable(Gl.GL_LINE_SMOOTH);
                Gl.glEnable(Gl.GL_POLYGON_SMOOTH);

                // All three enum values are matched; the 0 remains only for a value outside them.
                int smoothingModeGlValue = 0;
                switch (RenderSettings.SmoothingMode)
                {
                    case SmoothinMode.Fastest:
                        smoothingModeGlValue = Gl.GL_FASTEST; break;
                    case SmoothinMode.Nicest:
                        smoothingModeGlValue = Gl.GL_NICEST; break;
                    case SmoothinMode.DC:
                        smoothingModeGlValue = Gl.GL_DONT_CARE; break;
                }

                // Hints are set only while smoothing is on; when it is off the old hints stay in
                // place but have no effect, because the smoothing caps are disabled.
                Gl.glHint(Gl.GL_POINT_SMOOTH_HINT, smoothingModeGlValue);
                Gl.glHint(Gl.GL_LINE_SMOOTH_HINT, smoothingModeGlValue);
                Gl.glHint(Gl.GL_POLYGON_SMOOTH_HINT, smoothingModeGlValue);
            }
            else
            {
                Gl.glDisable(Gl.GL_LINE_SMOOTH);
                Gl.glDisable(Gl.GL_POLYGON_SMOOTH);
                Gl.glDisable(Gl.GL_POINT_SMOOTH);
            }

            // Any value other than Smooth gives flat shading.
            if (RenderSettings.ShadingMode == ShadingMode.Smooth)
                Gl.glShadeModel(Gl.GL_SMOOTH);
            else
                Gl.glShadeModel(Gl.GL_FLAT);            

            // Front and back faces always share one mode. DepthTestingMode is not read anywhere in
            // this method.
            switch (RenderSettings.PolygonMode) 
            {
                case PolygonMode.Filled:
                    Gl.glPolygonMode(Gl.GL_FRONT_AND_BACK, Gl.GL_FILL);
                    break;
                case PolygonMode.Lines:
                    Gl.glPolygonMode(Gl.GL_FRONT_AND_BACK, Gl.GL_LINE);
                    break;
                case PolygonMode.Points:
                    Gl.glPolygonMode(Gl.GL_FRONT_AND_BACK, Gl.GL_POINT);
                    break;
            }

            
        }

        public override void render_Datablock()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion

        public override void render_Mesh(string meshName)
        {
            // This local hides the mesh field, so render_Mesh draws the manager's mesh by name and
            // never the one from init_test. An unknown name draws nothing and leaves TrisDrawn
            // unchanged.
            Mesh mesh = ResourceManager.Mesh_Manager.get_mesh(meshName);

            if (mesh != null)
            {                
                // Counts faces, which are quads for a Rect mesh.
                TrisDrawn += mesh.FaceCount;

                // While a buffer is bound to the array target, the pointer arguments below are
                // byte offsets into it rather than addresses. The binding is left in place after
                // the draw.
                Gl.glBindBufferARB(Gl.GL_ARRAY_BUFFER_ARB, mesh.DataPointer);

                int verticesOffset = mesh.DataBlockOffset;
                // A Rect face has 4 corners and is drawn as a quad, a Tri face 3 as a triangle.
                int corners = mesh.GeometricDataType == GeometricDataType.Rect ? 4 : 3;
                int drawMode = mesh.GeometricDataType == GeometricDataType.Rect ? Gl.GL_QUADS : Gl.GL_TRIANGLES;
                // The buffer holds non-interleaved blocks: all positions, then all normals, then
                // all UVs, counted in floats. For 2 triangles, positions take 2*3*3 = 18 floats, so
                // normals start 18 floats after DataBlockOffset and UVs 36 after.
                int normalsOffset = verticesOffset + (mesh.FaceCount) * corners * 3;
                int uvcoordOffset = normalsOffset + (mesh.FaceCount) * corners * 3;

                Gl.glEnableClientState(Gl.GL_TEXTURE_COORD_ARRAY);
                Gl.glEnableClientState(Gl.GL_NORMAL_ARRAY);
                Gl.glEnableClientState(Gl.GL_VERTEX_ARRAY);

                // Offsets are counted in floats and converted to bytes at 4 per float: a normals
                // offset of 18 floats becomes byte 72.
                Gl.glTexCoordPointer(2, Gl.GL_FLOAT, 0, new IntPtr(uvcoordOffset * sizeof(float)));                
                Gl.glNormalPointer(Gl.GL_FLOAT, 0, new IntPtr(normalsOffset * sizeof(float)));
                Gl.glVertexPointer(3, Gl.GL_FLOAT, 0, new IntPtr(verticesOffset * sizeof(float)));                
                // Non-indexed draw: the corners of each face, read in order.
                Gl.glDrawArrays(drawMode, 0, mesh.FaceCount * corners);

                // Turning the arrays off after the draw stops later array draws from reading these
                // pointers.
                Gl.glDisableClientState(Gl.GL_VERTEX_ARRAY);
                Gl.glDisableClientState(Gl.GL_NORMAL_ARRAY);
                Gl.glDisableClientState(Gl.GL_TEXTURE_COORD_ARRAY);                
            }
        }
        /// <summary>
        /// Draws the named mesh once per position, each copy scaled by size and drawn with the
        /// named texture under alpha blending; unset_Texture restores the opaque state at the end.
        /// </summary>
        public void render_Mesh2(string meshName, List<Vector> positions, double size, string texture)
        {
            Mesh mesh = ResourceManager.Mesh_Manager.get_mesh(meshName);

            if (mesh != null)
            {
                set_Texture(texture, BlendMode.Transparent);

                // One count per copy: 12 faces drawn at 5 positions adds 60.
                TrisDrawn += mesh.FaceCount * positions.Count;

                Gl.glBindBufferARB(Gl.GL_ARRAY_BUFFER_ARB, mesh.DataPointer);

                int verticesOffset = mesh.DataBlockOffset;
                int corners = mesh.GeometricDataType == GeometricDataType.Rect ? 4 : 3;
                int drawMode = mesh.GeometricDataType == GeometricDataType.Rect ? Gl.GL_QUADS : Gl.GL_TRIANGLES;
                int normalsOffset = verticesOffset + (mesh.FaceCount) * corners * 3;
                int uvcoordOffset = normalsOffset + (mesh.FaceCount) * corners * 3;
               
                
                Gl.glEnableClientState(Gl.GL_TEXTURE_COORD_ARRAY);
                Gl.glEnableClientState(Gl.GL_NORMAL_ARRAY);
                Gl.glEnableClientState(Gl.GL_VERTEX_ARRAY);

                // The pointers are set once, outside the loop, because every copy reads the same
                // buffer data; only the matrix changes from copy to copy.
                Gl.glTexCoordPointer(2, Gl.GL_FLOAT, 0, new IntPtr(uvcoordOffset * sizeof(float)));
                Gl.glNormalPointer(Gl.GL_FLOAT, 0, new IntPtr(normalsOffset * sizeof(float)));
                Gl.glVertexPointer(3, Gl.GL_FLOAT, 0, new IntPtr(verticesOffset * sizeof(float)));
        
                for (int i = 0; i < positions.Count; i++)
                {
                    // The push and pop give each copy its own transform, so translations and
                    // scales don't pile up across iterations.
                    Gl.glPushMatrix();
                        Vector p = positions[i];
                        Gl.glTranslated(p.X, positions[i].Y, positions[i].Z);

                        // The scale comes after the translation in the matrix, so the mesh is
                        // scaled about its own origin and then moved: vertex (1,0,0) with size 2
                        // at p = (5,0,0) ends at (7,0,0).
                        Gl.glScaled(size, size, size);

                        Gl.glDrawArrays(drawMode, 0, mesh.FaceCount * corners);

                    Gl.glPopMatrix();
                }
                

                Gl.glDisableClientState(Gl.GL_VERTEX_ARRAY);
                Gl.glDisableClientState(Gl.GL_NORMAL_ARRAY);
                Gl.glDisableClientState(Gl.GL_TEXTURE_COORD_ARRAY);

                unset_Texture();
            }
        }
        /// <summary>
        /// Instanced draw like render_Mesh2, but for the mesh field filled by init_test. It reads
        /// only positions from an interleaved buffer and draws indexed triangles.
        /// </summary>
        public void render_Mesh3(List<Vector> positions, double size, string texture)
        {
          
            if (mesh != null)
            {
                set_Texture(texture, BlendMode.Transparent);

                TrisDrawn += mesh.FaceCount * positions.Count;

                // init_test set DataPointer to the name of the vertex buffer.
                Gl.glBindBufferARB(Gl.GL_ARRAY_BUFFER_ARB, mesh.DataPointer);                            

                Gl.glEnableClientState(Gl.GL_VERTEX_ARRAY);
                // Each corner takes 8 interleaved floats: position, normal, texture.
                Gl.glVertexPointer(3, Gl.GL_FLOAT, 8 * sizeof(float), IntPtr.Zero);                

                
                for (int i = 0; i < positions.Count; i++)
                {
                    Gl.glPushMatrix();
                    Vector p = positions[i];
                    Gl.glTranslated(p.X, positions[i].Y, positions[i].Z);

                    Gl.glScaled(size, size, size);

                    // With no element buffer bound, the indices are read from the mesh's Indices
                    // array in client memory; FaceCount × 3 indices give FaceCount triangles.
                    Gl.glDrawElements(Gl.GL_TRIANGLES, mesh.FaceCount * 3, Gl.GL_UNSIGNED_INT, mesh.Indices);

                    Gl.glPopMatrix();
                }

                // Only the vertex array was turned on here, so only that one is turned off.
                Gl.glDisableClientState(Gl.GL_VERTEX_ARRAY);
                unset_Texture();
            }
        }
      

        /// <summary>
        /// Loads the OBJ, uploads its vertex floats and its indices into two new buffers, and keeps
        /// the mesh in the field. It needs a current GL context and has to run before render_Mesh3
        /// or render_big.
        /// </summary>
        public void init_test()
        { 
            Obj_LoaderV2 loader = new Obj_LoaderV2();
            // The absolute file is used when it exists; otherwise the path resolves against the
            // working directory.
            string path = @"C:\Progra\projets\Artemias\Resources\Meshes\TexturedCube.obj";
            loader.load(File.Exists(path) ? path : Path.Combine("Resources", "Meshes", "TexturedCube.obj"));
            mesh = loader.objToMesh();



            vboId = 0;
            indexVboID = 0;

            int[] ids = new int[2];
            Gl.glGenBuffersARB(2, ids);

            // Sizes are in bytes: 288 floats take 1152 bytes, and 36 ints take 144.
            IntPtr vbodataSize = new IntPtr(mesh.GeometricData.Length * sizeof(float));
            IntPtr indexBufferSize = new IntPtr(mesh.Indices.Length * sizeof(int));

            Gl.glBindBufferARB(Gl.GL_ARRAY_BUFFER_ARB, ids[0]);
            Gl.glBufferDataARB(Gl.GL_ARRAY_BUFFER_ARB, vbodataSize, mesh.GeometricData, Gl.GL_STATIC_DRAW_ARB);
            // Unbinding after the upload means pointer calls made while nothing else is bound read
            // client memory rather than offsets into this buffer.
            Gl.glBindBufferARB(Gl.GL_ARRAY_BUFFER_ARB, 0);

            Gl.glBindBufferARB(Gl.GL_ELEMENT_ARRAY_BUFFER_ARB, ids[1]);
            Gl.glBufferDataARB(Gl.GL_ELEMENT_ARRAY_BUFFER_ARB, indexBufferSize, mesh.Indices, Gl.GL_STATIC_DRAW_ARB);
            // Left unbound, so glDrawElements in render_Mesh3 takes its indices from the client
            // array.
            Gl.glBindBufferARB(Gl.GL_ELEMENT_ARRAY_BUFFER_ARB, 0);

            vboId = ids[0];
            indexVboID = ids[1];
            // render_Mesh3 binds the mesh's own buffer name.
            mesh.DataPointer = vboId;

        }
        /// <summary>
        /// Renders a whole frame of the init_test mesh: resets the counter, sets the projection,
        /// clears, and draws the mesh spinning in front of the camera.
        /// </summary>
        public void render_big(string meshName, List<Vector> positions, double size, string texture)
        {
            apply_RenderSettings();

            angle += 0.4f;

		    TrisDrawn = 0;

            Gl.glMatrixMode(Gl.GL_PROJECTION);
		    Gl.glLoadIdentity();
            // 90-degree vertical field of view, near plane 0.1, far plane 100000. The float cast
            // makes 800/600 give 1.33 instead of being truncated to 1.
            Glu.gluPerspective(90.0, (float)ViewWidth / ViewHeight, 0.1, 100000.0);

            Gl.glMatrixMode(Gl.GL_MODELVIEW);
		    Gl.glClear(Gl.GL_COLOR_BUFFER_BIT | Gl.GL_DEPTH_BUFFER_BIT);
            Gl.glLoadIdentity();

            Gl.glPushMatrix();

                // The untransformed camera looks down negative Z, so moving the model to z = -1.5
                // puts it in view.
                Gl.glTranslated(0.0f, 0.0f, -1.5f);
                Gl.glScaled(0.2, 0.2, 0.2);
                // glRotated normalizes its axis, so (angle, angle, angle) is the (1,1,1) diagonal
                // for any positive angle, while angle itself sets how many degrees are turned.
                Gl.glRotated(angle, angle, angle, angle);
               

                render_Mesh3(positions, size,  texture);


            Gl.glPopMatrix();


        }
        /// <summary>
        /// Starts a frame: zeroes the triangle counter, clears colour and depth, and resets the
        /// modelview matrix; the projection matrix keeps its previous value.
        /// </summary>
        public override void render()
        {
            TrisDrawn = 0;

            Gl.glMatrixMode(Gl.GL_MODELVIEW);
            Gl.glClear(Gl.GL_COLOR_BUFFER_BIT | Gl.GL_DEPTH_BUFFER_BIT);
            Gl.glLoadIdentity();
        }
        public void render3()
        {
            // Starts a frame the same way as render, but also reapplies the settings and advances
            // angle; TrisDrawn is not reset.
            apply_RenderSettings();
          
            angle += 0.4f;            

            Gl.glMatrixMode(Gl.GL_MODELVIEW);
            Gl.glClear(Gl.GL_COLOR_BUFFER_BIT|Gl.GL_DEPTH_BUFFER_BIT);
            Gl.glLoadIdentity();

            
        }
        public void render2()
        {
            apply_RenderSettings();

            angle += 0.4f;


            // Each pass clears colour and depth before drawing, so the frame ends up holding only
            // the last pass's drawing.
            for (int i = 0; i < 2; i++)
            {
                Gl.glMatrixMode(Gl.GL_MODELVIEW);
                Gl.glClear(Gl.GL_COLOR_BUFFER_BIT | Gl.GL_DEPTH_BUFFER_BIT);
                Gl.glLoadIdentity();

                Gl.glPushMatrix();

                Gl.glScaled(0.2, 0.2, 0.2);
                Gl.glRotated(angle, angle, angle, angle);

                // The texture and the mesh are both looked up by name; an unknown texture leaves
                // the draw untextured, and an unknown mesh draws nothing.
                set_Texture("HiTech.png", BlendMode.Transparent);
                render_Mesh("TexturedCube.obj");
                unset_Texture();

                Gl.glPopMatrix();
            }


           
        }
        
        public override void render_scene()
        {
            // With an identity projection, coordinates map straight to clip space, -1 to 1 on each
            // axis.
            Gl.glMatrixMode(Gl.GL_PROJECTION);
            Gl.glLoadIdentity();

            Gl.glMatrixMode(Gl.GL_MODELVIEW);
            Gl.glClear(Gl.GL_COLOR_BUFFER_BIT | Gl.GL_DEPTH_BUFFER_BIT);
            Gl.glLoadIdentity();

            Gl.glPushMatrix();

            // Clears any texture binding and restores opaque blending.
            unset_Texture();
            
            Gl.glPopMatrix();

        }
        public override void render_gui()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        /// <summary>
        /// Draws the named cube mesh with its origin at UpperLefFront, scaled by size; the push and
        /// pop restore the caller's matrix.
        /// </summary>
        public void draw_cell2(Vector UpperLefFront, Vector LowerRightBack, double size)
        {                   
            Gl.glPushMatrix();
            Gl.glTranslated(UpperLefFront.X, UpperLefFront.Y, UpperLefFront.Z);
            Gl.glScaled(size, size, size);

            render_Mesh("TexturedCube.obj");
            Gl.glPopMatrix();
        }
        /// <summary>
        /// Outlines an axis-aligned box between two opposite corners with seven coloured line
        /// segments, drawn in immediate mode.
        /// </summary>
        public void draw_cell(Vector UpperLefFront, Vector LowerRightBack)
        {
            Gl.glColor3f(1, 0, 0);
            // GL_LINES joins vertices in pairs; each colour call applies to the vertices that
            // follow it.
            Gl.glBegin(Gl.GL_LINES);

            Gl.glVertex3d(UpperLefFront.X, UpperLefFront.Y, UpperLefFront.Z);
            Gl.glVertex3d(UpperLefFront.X, LowerRightBack.Y, UpperLefFront.Z);

            Gl.glColor3f(0, 1, 0);

            Gl.glVertex3d(UpperLefFront.X, UpperLefFront.Y, UpperLefFront.Z);
            Gl.glVertex3d(LowerRightBack.X, UpperLefFront.Y, UpperLefFront.Z);

            Gl.glColor3f(0, 0, 1);

            Gl.glVertex3d(UpperLefFront.X, UpperLefFront.Y, UpperLefFront.Z);
            Gl.glVertex3d(UpperLefFront.X, UpperLefFront.Y, LowerRightBack.Z);

            Gl.glColor3f(0.5f, 1, 0);

            Gl.glVertex3d(LowerRightBack.X, UpperLefFront.Y, UpperLefFront.Z);
            Gl.glVertex3d(LowerRightBack.X, UpperLefFront.Y, LowerRightBack.Z);

            Gl.glColor3f(0.5f, 0.1f, 0.5f);

            Gl.glVertex3d(LowerRightBack.X, LowerRightBack.Y, UpperLefFront.Z);
            Gl.glVertex3d(LowerRightBack.X, LowerRightBack.Y, LowerRightBack.Z);

            Gl.glColor3f(0, 0, 0.1f);

            Gl.glVertex3d(LowerRightBack.X, UpperLefFront.Y, LowerRightBack.Z);
            Gl.glVertex3d(LowerRightBack.X, LowerRightBack.Y, LowerRightBack.Z);

            Gl.glColor3f(0, 1, 0);

            Gl.glVertex3d(LowerRightBack.X, UpperLefFront.Y, UpperLefFront.Z);
            Gl.glVertex3d(LowerRightBack.X, LowerRightBack.Y, UpperLefFront.Z);

            // The last colour set stays the current colour after glEnd.
            Gl.glEnd();
        }

        /// <summary>
        /// Draws the X, Y and Z axes one unit long from the origin, in red, green and blue.
        /// </summary>
        public override void draw_axes()
        {
            Gl.glBegin(Gl.GL_LINES);

            Gl.glColor3f(1, 0, 0);
            Gl.glVertex3d(0, 0, 0);
            Gl.glVertex3d(1, 0, 0);

            Gl.glColor3f(0, 1, 0);
            Gl.glVertex3d(0, 0, 0);
            Gl.glVertex3d(0, 1, 0);

            Gl.glColor3f(0, 0, 1);
            Gl.glVertex3d(0, 0, 0);
            Gl.glVertex3d(0, 0, 1);

            // The current colour is left blue after this call.
            Gl.glEnd();
        }

        public override void draw_lightPositions()
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
