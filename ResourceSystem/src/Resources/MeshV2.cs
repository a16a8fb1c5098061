/*
 * Keeps all per-corner data in one interleaved float array. Obj_LoaderV2 writes 8 floats per
 * corner, position then normal then texture, and numbers the corners 0, 1, 2 and onward in order
 * in Indices.
 */
namespace ResourceSystem.Resources
{
	public class MeshV2
	{
		private float[] _geometricData;
		private int[] _indices;
		/// <summary>
		/// Obj_LoaderV2 sets this to the number of "f" lines, one per face.
		/// </summary>
		private int _faceCount;
		private int _dataPointer;
		private int _dataBlockOffset;
		private GeometricDataType _geometricDataType;
		private int _dataSize;

		public float[] GeometricData {
			get {
				return _geometricData;
			}
			set {
				_geometricData = value;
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

		public MeshV2 ()
		{
			_faceCount = 0;
			_geometricData = null;
			_indices = null;
			_dataPointer = 0;
			_dataBlockOffset = 0;
			_geometricDataType = GeometricDataType.Tri;
		}
	}
}
