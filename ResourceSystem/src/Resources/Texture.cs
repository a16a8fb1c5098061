/*
 * Describes one texture uploaded by Texture_Manager: the OpenGL texture name in DataPointer, with
 * 0 meaning none, and the bitmap's pixel width and height stored as floats.
 */
namespace ResourceSystem.Resources
{
	public class Texture
	{

		private float _width;
		private float _height;
		private int _dataPointer;

		public float Width {
			get {
				return _width;
			}
			set {
				_width = value;
			}
		}
		public float Height {
			get {
				return _height;
			}
			set {
				_height = value;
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

		public Texture ()
		{
			_width = 0;
			_height = 0;
			_dataPointer = 0;
		}
	}
}
