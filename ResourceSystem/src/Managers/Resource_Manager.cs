/*
 * Holds one mesh manager and one texture manager, both made by the constructor; building
 * Mesh_Manager creates an OpenGL buffer, so a GL context must already be current.
 */
using ResourceSystem.Resources;
namespace ResourceSystem.Managers
{
	public class Resource_Manager
	{
		private Mesh_Manager _meshManager;
		private Texture_Manager _textureManager;

		public Mesh_Manager Mesh_Manager {
			get {
				return this._meshManager;
			}
			set {
				_meshManager = value;
			}
		}
		public Texture_Manager Texture_Manager {
			get {
				return _textureManager;
			}
			set {
				_textureManager = value;
			}
		}

		public Resource_Manager ()
		{
			_meshManager = new Mesh_Manager ();
			_textureManager = new Texture_Manager ();
		}
	}
}
