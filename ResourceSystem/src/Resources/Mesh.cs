/*
 * Holds one model's geometry as separate position, normal and texture-coordinate arrays plus an
 * index list. It also records where that data lives on the GPU: DataPointer is the buffer id and
 * DataBlockOffset is the start, in floats, inside that buffer.
 */
namespace ResourceSystem.Resources
{
	public class Mesh
	{
		private float[] _vertexData;
		private float[] _normalData;
		private float[] _textureData;
		private int[] _indices;
		private int _faceCount;
		/// <summary>
		/// 0 means no buffer has been assigned; Mesh_Manager's finalizer gathers only ids other
		/// than 0.
		/// </summary>
		private int _dataPointer;
		private int _dataBlockOffset;
		/// <summary>
		/// DataBlock reads this to size each face, 24 floats for Tri and 32 for Rect; a new mesh
		/// starts as Tri.
		/// </summary>
		private GeometricDataType _geometricDataType;
		private int _dataSize;

		public float[] VertexData {
			get {
				return _vertexData;
			}
			set {
				_vertexData = value;
			}
		}
		public float[] NormalData {
			get {
				return _normalData;
			}
			set {
				_normalData = value;
			}
		}
		public float[] TextureData {
			get {
				return _textureData;
			}
			set {
				_textureData = value;
			}
		}
		public int FaceCount {
			get {
				return _faceCount;
			}
			set {
				_faceCount = value;
			}
		}
		public int[] Indices {
			get {
				return _indices;
			}
			set {
				_indices = value;
			}
		}
		public int DataPointer {
			get {
				return _dataPointer;
			}
			set {
				_dataPointer = value;
			}
		}
		public int DataBlockOffset {
			get {
				return _dataBlockOffset;
			}
			set {
				_dataBlockOffset = value;
			}
		}
		public GeometricDataType GeometricDataType {
			get {
				return _geometricDataType;
			}
			set {
				_geometricDataType = value;
			}
		}

		public Mesh ()
		{
			_faceCount = 0;
			// The arrays stay null until a loader or caller fills them, and
			// DataBlock.add_dataFromMesh reads the lengths of all three.
			_vertexData = null;
			_normalData = null;
			_textureData = null;
			_indices = null;
			_dataPointer = 0;
			_dataBlockOffset = 0;
			_geometricDataType = GeometricDataType.Tri;
		}
	}
}
