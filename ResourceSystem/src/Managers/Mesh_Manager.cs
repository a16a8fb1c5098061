using System;
using System.Collections.Generic;
using System.IO;
using ResourceSystem.Loaders;
using ResourceSystem.Resources;
using Tao.OpenGl;
namespace ResourceSystem.Managers
{
	/// <summary>
	/// Caches meshes by name and packs their data into shared DataBlock buffers on the graphics
	/// card.
	/// </summary>
	public class Mesh_Manager
	{
		private Dictionary<string,Mesh> _meshes;
		private List<DataBlock> _dataBlocks;
		private string _defaultResourcePath;

		public Dictionary<string,Mesh> Meshes {
			get {
				return _meshes;
			}
			set {
				_meshes = value;
			}
		}


		/// <summary>
		/// The absolute folder is used when it exists; otherwise paths resolve against the working
		/// directory.
		/// </summary>
		public Mesh_Manager ()
		{
			_meshes=new Dictionary<string, Mesh>();
			_dataBlocks =new List<DataBlock>();
			if (!Directory.Exists (@"C:\Progra\projets\Artemias\Resources\Meshes")) {
				_defaultResourcePath = Path.Combine("Resources", "Meshes");
			} else {
				_defaultResourcePath=@"C:\Progra\projets\Artemias\Resources\Meshes";
			}
			// The built-in square is added here, so "Square" is always a key and a DataBlock
			// always exists afterwards.
			add_Square();
		}

		/// <summary>
		/// Collects the nonzero buffer names of all cached meshes; shared DataBlock names can
		/// appear more than once.
		/// </summary>
		~Mesh_Manager(){
			if(_meshes.Count>0){
			Mesh[] tmpMeshes=new Mesh[_meshes.Count];
			_meshes.Values.CopyTo(tmpMeshes,0);
			List<int> deleteList=new List<int>();
				for (int i=0; i<tmpMeshes.Length; i++) {
					if(tmpMeshes[i].DataPointer!=0){
						deleteList.Add(tmpMeshes[i].DataPointer);
					}
				}
			}
		}

		/// <summary>
		/// Loads the file on a cache miss. If loading throws, the exception reaches the caller;
		/// null is returned only if the name is still absent.
		/// </summary>
		public Mesh get_mesh(string name){
			Mesh mesh=null;
			//mesh test if exist
			if(!_meshes.ContainsKey(name)){
				//mesh!=null mean that is has been load
				//mesh==null mean that we need to load mesh
				copyData_ToDataBlock(name);
			}
			//Mesh have been found and loaded in memory => return mesh
			if(_meshes.ContainsKey(name)){
				mesh=_meshes[name];
			}
			return mesh;
		}

		/// <summary>
		/// Cache lookup only: never loads, returns null when the name is unknown.
		/// </summary>
		public Mesh get_mesh2(string name){
			Mesh mesh=null;
			//Mesh have been found and loaded in memory => return mesh
			if(_meshes.ContainsKey(name)){
				mesh=_meshes[name];
			}
			return mesh;
		}

		/// <summary>
		/// The name is added before packing, so a duplicate name throws before any buffer space is
		/// used.
		/// </summary>
		public void copyData_ToDataBlock(string name , Mesh mesh){
			//copy mesh into datablock for Dynamic memory allocation into gpu
			_meshes.Add(name,mesh);
			int faceSize = 0;
			switch(mesh.GeometricDataType){
				case GeometricDataType.Tri:faceSize=24;break;
				case GeometricDataType.Rect:faceSize=32;break;
			}
			// Sizes are in floats: a Rect face with 4 corners of 3+3+2 floats is 32; a Tri face of
			// 3 corners is 24. Two triangles take 48.
			int meshSize = (mesh.FaceCount * faceSize);

			DataBlock toUseDataBlock = null;
			DataBlock toCreateDataBlock;
			//test existing datablocks
			if (_dataBlocks.Count==0) {
				toCreateDataBlock=new DataBlock();
				_dataBlocks.Add(toCreateDataBlock);
			}
			// First fit: the earliest block with enough remaining space gets the mesh.
			for(int i=0; i<_dataBlocks.Count ;i++){
				if(_dataBlocks[i].RemainingSize>=meshSize){
					toUseDataBlock=_dataBlocks[i];
					break;
				}
			}
			if(toUseDataBlock!=null){
				if(toUseDataBlock.RemainingSize>=meshSize){
					toUseDataBlock.add_dataFromMesh(mesh);
					return;
				}
			}
			//if there isnt an existing datablock that can fit our mesh in
			//create one
			//copy datablock info into mesh

			// A mesh larger than the default block gets a block of its own size.
			DataBlock toCreate=meshSize>1024*512 ? new DataBlock(meshSize,0,meshSize) : new DataBlock();
			_dataBlocks.Add(toCreate);
			toCreate.add_dataFromMesh(mesh);

		}

		/// <summary>
		/// Same packing as the overload above, after reading the mesh from the resource folder; a
		/// missing file throws from the reader.
		/// </summary>
		public void copyData_ToDataBlock(string name){
			Obj_Loader loader=new Obj_Loader();
			loader.load(Path.Combine(_defaultResourcePath,name));
			Mesh mesh= loader.objToMesh();
			//copy mesh into datablock for Dynamic memory allocation into gpu
			_meshes.Add(name,mesh);
			int faceSize = 0;
			switch(mesh.GeometricDataType){
				case GeometricDataType.Tri:faceSize=24;break;
				case GeometricDataType.Rect:faceSize=32;break;
			}
			int meshSize = (mesh.FaceCount * faceSize);

			DataBlock toUseDataBlock = null;
			DataBlock toCreateDataBlock;
			//test existing datablocks
			if (_dataBlocks.Count==0) {
				toCreateDataBlock=new DataBlock();
				_dataBlocks.Add(toCreateDataBlock);
			}
			for(int i=0; i<_dataBlocks.Count ;i++){
				if(_dataBlocks[i].RemainingSize>=meshSize){
					toUseDataBlock=_dataBlocks[i];
					break;
				}
			}
			if(toUseDataBlock!=null){
				if(toUseDataBlock.RemainingSize>=meshSize){
					toUseDataBlock.add_dataFromMesh(mesh);
					return;
				}
			}
			//if there isnt an existing datablock that can fit our mesh in
			//create one
			//copy datablock info into mesh

			// A mesh larger than the default block gets a block of its own size.
			DataBlock toCreate=meshSize>1024*512 ? new DataBlock(meshSize,0,meshSize) : new DataBlock();
			_dataBlocks.Add(toCreate);
			toCreate.add_dataFromMesh(mesh);

		}

		/// <summary>
		/// Gives the mesh its own buffer instead of a DataBlock, and only when the file exists;
		/// otherwise nothing is cached.
		/// </summary>
		public void load_MeshFromObj(string name){
			//search if file exist
			string loadingPath= Path.Combine(_defaultResourcePath,name);
			if (File.Exists(loadingPath)) {
				//create loader
				Obj_Loader loader = new Obj_Loader();
				//load file into loader
				loader.load (loadingPath);
				//get the mesh from the file
				Mesh mesh = loader.objToMesh();

				//creation of vbo
				int[] vbo=new int[1];
				Gl.glGenBuffersARB(1,vbo);
				Gl.glBindBufferARB(Gl.GL_ARRAY_BUFFER_ARB,vbo[0]);
				IntPtr sVertex = new IntPtr(mesh.VertexData.Length*sizeof(float));
				IntPtr sNormal=new IntPtr(mesh.NormalData.Length*sizeof(float));
				// Total size is vertex plus normal floats, converted to bytes; the normals start
				// right after the vertices.
				IntPtr sTotal=new IntPtr((mesh.VertexData.Length + mesh.NormalData.Length)*sizeof(float));
				Gl.glBufferDataARB(Gl.GL_ARRAY_BUFFER_ARB,sTotal , IntPtr.Zero,Gl.GL_STATIC_DRAW);
				Gl.glBufferSubDataARB(Gl.GL_ARRAY_BUFFER_ARB, IntPtr.Zero,sVertex, mesh.VertexData);
				Gl.glBufferSubDataARB(Gl.GL_ARRAY_BUFFER_ARB, sVertex,sNormal, mesh.NormalData);
				Gl.glBindBufferARB(Gl.GL_ARRAY_BUFFER_ARB,0);
				mesh.DataPointer =vbo[0];
				// CPU-side arrays are dropped after upload, so this mesh cannot later be packed
				// again into a DataBlock.
				mesh.VertexData=null;
				mesh.NormalData=null;
				mesh.Indices=null;

				_meshes.Add(name,mesh);
			}
		}

		/// <summary>
		/// One unit square in the z=0 plane, corners (0,0),(0,1),(1,1),(1,0), listed as a single
		/// Rect face.
		/// </summary>
		public void add_Square(){
			//Vector3f
			List<float> vertexList = new List<float>();
			vertexList.Add(0);
			vertexList.Add(0);
			vertexList.Add(0);
			vertexList.Add(0);
			vertexList.Add(1);
			vertexList.Add(0);
			vertexList.Add(1);
			vertexList.Add(1);
			vertexList.Add(0);
			vertexList.Add(1);
			vertexList.Add(0);
			vertexList.Add(0);
			List<float> textureList = new List<float>();
			textureList.Add(0);
			textureList.Add(1);
			textureList.Add(0);
			textureList.Add(0);
			textureList.Add(1);
			textureList.Add(0);
			textureList.Add(1);
			textureList.Add(1);
			Mesh mesh = new Mesh ();
			mesh.GeometricDataType = GeometricDataType.Rect;
			mesh.VertexData = vertexList.ToArray();
			// The vertex positions are reused as normals, giving 12 normal floats to match the 12
			// vertex floats.
			mesh.NormalData=vertexList.ToArray();
			mesh.TextureData=textureList.ToArray();
			mesh.FaceCount = 1;
			copyData_ToDataBlock("Square",mesh);
		}
	}
}
