using Tao.OpenGl;

namespace ResourceSystem.Resources
{
	/// <summary>
	/// Specifies the types of geometry that can be contained
	/// within a Vector3 array.
	/// </summary>
	public enum GeometricDataType
	{
		/// <summary>
		/// Each Tri entry spans three vertices of the Vector3 array.
		/// </summary>
		Tri,
		Rect
	}
}
