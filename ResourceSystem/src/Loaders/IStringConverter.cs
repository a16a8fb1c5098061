using System.Collections.Generic;

namespace ResourceSystem.Loaders
{
	/// <summary>
	/// Provides partial implementations for parsing the string
	/// data for loading particular types of data.
	/// </summary>
	public interface IStringConverter<T>
	{
		/// <summary>
		/// Takes a group of numbers from a string and converts it into
		/// a list of typed values.
		/// </summary>
		/// <param name="stringData">the string that represents vertex data.</param>
		/// <returns>A list where each element is some
        /// type of data stored as a <typeparamref name="T"/></returns>
		List<T> string_ToData(string stringData);

	}
}
