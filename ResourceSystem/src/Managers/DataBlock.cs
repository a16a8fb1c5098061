/*
 * Wraps one OpenGL array buffer with a fixed capacity counted in floats and packs meshes into it
 * one after another. The constructor only reserves the storage. add_dataFromMesh writes a mesh's
 * positions, normals and texture coordinates as three back-to-back runs starting at _lastOffset,
 * then records the buffer id and start offset on the mesh.
 */
using System;
using Tao.OpenGl;
using ResourceSystem.Resources;
namespace ResourceSystem.Managers
{
	public class DataBlock
	{
		private int _size;
		private int _usedSize;
		private int _remainingSize;
		private int _vboID;
		/// <summary>
		/// Next free position in the buffer, counted in floats rather than bytes.
		/// </summary>
		private int _lastOffset;

		public int Size {
			get {
				return _size;
			}
			set {
				_size = value;
			}
		}
		public int UsedSize {
			get {
				return _usedSize;
			}
			set {
				_usedSize = value;
			}
		}
		public int RemainingSize {
			get {
				return _remainingSize;
			}
			set {
				_remainingSize = value;
			}
		}
		public int VboID {
			get {
				return _vboID;
			}
			set {
				_vboID = value;
			}
		}

		
		public DataBlock (int size,int usedSize,int RemainingSize)
		{
			_size = size;
			_usedSize = usedSize;
			_remainingSize = RemainingSize;
			_vboID = 0;
			_lastOffset=0;

			// Capacity is converted to bytes; the default 524288 floats come to 2,097,152 bytes.
			IntPtr bufferSize = new IntPtr(_size * sizeof(float));
			int[] vbo=new int[1];
			Gl.glGenBuffersARB(1,vbo);
			Gl.glBindBufferARB(Gl.GL_ARRAY_BUFFER_ARB,vbo[0]);
			// Passing IntPtr.Zero allocates the storage without uploading anything.
			Gl.glBufferDataARB(Gl.GL_ARRAY_BUFFER_ARB,bufferSize , IntPtr.Zero,Gl.GL_STATIC_DRAW);
			Gl.glBindBufferARB(Gl.GL_ARRAY_BUFFER_ARB,0);

			_vboID =vbo[0];

		}

		/// <summary>
		/// 1024*512 = 524288 floats, all of them still free.
		/// </summary>
		public DataBlock():this(1024*512,0,1024*512){}

		/// <summary>
		/// Does not check the free space itself, so callers compare RemainingSize against the mesh
		/// size before calling.
		/// </summary>
		public void add_dataFromMesh(Mesh mesh){
			int faceSize = 0;
			switch(mesh.GeometricDataType){
				case GeometricDataType.Tri:faceSize=24;break;
				case GeometricDataType.Rect:faceSize=32;break;
			}
			// Space is booked as FaceCount times 24 for Tri or 32 for Rect; any other type books
			// 0, and a one-face Rect mesh takes 32.
			_remainingSize-=(mesh.FaceCount*faceSize);
			_usedSize+=(mesh.FaceCount*faceSize);
			IntPtr offset1= new IntPtr(_lastOffset*sizeof(float));
			IntPtr sVertex = new IntPtr(mesh.VertexData.Length*sizeof(float));
			IntPtr sNormal=new IntPtr(mesh.NormalData.Length*sizeof(float));
			IntPtr sTexture=new IntPtr(mesh.TextureData.Length*sizeof(float));
			// For the 12-position, 12-normal, 8-texture square at offset 0, normals start at byte
			// 48, texture coordinates at byte 96, and _lastOffset moves to 32.
			IntPtr offset2=new IntPtr((_lastOffset + mesh.VertexData.Length)*sizeof(float));
			IntPtr offset3=new IntPtr((_lastOffset + mesh.VertexData.Length + mesh.NormalData.Length)*sizeof(float));
			Gl.glBindBufferARB(Gl.GL_ARRAY_BUFFER_ARB,_vboID);
			Gl.glBufferSubDataARB(Gl.GL_ARRAY_BUFFER_ARB, offset1,sVertex, mesh.VertexData);
			Gl.glBufferSubDataARB(Gl.GL_ARRAY_BUFFER_ARB, offset2,sNormal, mesh.NormalData);
			Gl.glBufferSubDataARB(Gl.GL_ARRAY_BUFFER_ARB, offset3,sTexture, mesh.TextureData);
			Gl.glBindBufferARB(Gl.GL_ARRAY_BUFFER_ARB,0);
			mesh.DataPointer = _vboID;
			mesh.DataBlockOffset = _lastOffset;
			_lastOffset =_lastOffset+mesh.VertexData.Length + mesh.NormalData.Length + mesh.TextureData.Length;
		}

	}
}
