// Stand-in for the DevIL.NET image loader, which no package registry serves: only the member
// that Texture_Manager calls, handing the file on to System.Drawing.Bitmap.
using System.Drawing;

namespace DevIL
{
    public class DevIL
    {
        public static Bitmap LoadBitmap(string path)
        {
            return new Bitmap(path);
        }
    }
}
