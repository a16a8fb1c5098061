using System.Collections.Generic;
using System.IO;
using ResourceSystem.Resources;
using ResourceSystem.Loaders;
using Tao.OpenGl;
using System.Drawing;
using System.Drawing.Imaging;
namespace ResourceSystem.Managers
{
	/// <summary>
	/// Caches textures by name and uploads images from the resource folder to OpenGL.
	/// </summary>
	public class Texture_Manager
	{
		private Dictionary<string,Texture> _textures;
		private string _defaultResourcePath;

		public Dictionary<string,Texture> Textures {
			get {
				return _textures;
			}
			set {
				_textures = value;
			}
		}

		public Texture_Manager ()
		{
			_textures=new Dictionary<string, Texture>();
			// The absolute folder wins when present; otherwise a path relative to the working
			// directory is used.
			if (!Directory.Exists (@"C:\Progra\projets\Artemias\Resources\Bitmaps")) {
				_defaultResourcePath = Path.Combine("Resources", "Bitmaps");
			} else {
				_defaultResourcePath=@"C:\Progra\projets\Artemias\Resources\Bitmaps";
			}
		}
		
		~Texture_Manager(){
			List<int> deleteList=new List<int>();			
			_textures.Values.GetEnumerator();
		}
		
		/// <summary>
		/// Loads on a miss; returns null only when the file does not exist.
		/// </summary>
		public Texture get_Texture(string name){
			Texture texture=null;
			//mesh test if exist
			if(!_textures.ContainsKey(name)){
				//mesh!=null mean that is has been load
				//mesh==null mean that we need to load mesh
				load_Texture(name);
			}
			//Mesh have been found and loaded in memory => return mesh
			if(_textures.ContainsKey(name)){
				texture=_textures[name];
			}
			return texture;
		}
		
		public void load_Texture(string name){
			//search if file exist
			string loadPath=Path.Combine(_defaultResourcePath,name);
			// A missing file leaves the cache untouched, so every later request tries again.
			if(File.Exists(loadPath)){

				//get bitmap
				Bitmap bitmap = DevIL.DevIL.LoadBitmap(loadPath);
				//bind texture using bitmap
				int[] texName=new int[1];
				Texture texture=new Texture();
				BitmapData bitmap_data;
				Rectangle rectangle = new Rectangle(0,0,bitmap.Width,bitmap.Height);
				// Locking as 32-bit ARGB gives bytes in BGRA order on little-endian machines,
				// matching the BGRA upload format below.
				bitmap_data= bitmap.LockBits(rectangle,ImageLockMode.ReadOnly,PixelFormat.Format32bppArgb);
				Gl.glGenTextures( 1, texName);
				Gl.glBindTexture(Gl.GL_TEXTURE_2D, texName[0]);
				Gl.glTexParameteri(Gl.GL_TEXTURE_2D,Gl.GL_TEXTURE_WRAP_S,Gl.GL_REPEAT);
				Gl.glTexParameteri(Gl.GL_TEXTURE_2D,Gl.GL_TEXTURE_WRAP_T,Gl.GL_REPEAT);
				Gl.glTexParameteri(Gl.GL_TEXTURE_2D,Gl.GL_TEXTURE_MAG_FILTER,Gl.GL_LINEAR);
				Gl.glTexParameteri(Gl.GL_TEXTURE_2D,Gl.GL_TEXTURE_MIN_FILTER,Gl.GL_LINEAR);
				Gl.glTexImage2D(Gl.GL_TEXTURE_2D,0,4,bitmap.Width,bitmap.Height,0,Gl.GL_BGRA_EXT,Gl.GL_UNSIGNED_BYTE,bitmap_data.Scan0);
				bitmap.UnlockBits(bitmap_data);
				//close texture bind
				Gl.glBindTexture(Gl.GL_TEXTURE_2D,0);
				//set texture data to be usable into a mesh
				texture.DataPointer=texName[0];
				texture.Width=bitmap.Width;
				texture.Height=bitmap.Height;
				bitmap.Dispose();
				//Make mesh usable by c# sharp while its bind by openGL 
				//by assigning the bind and clearing data for garbage collector
				_textures.Add(name, texture);
			}
		}
	}
}
