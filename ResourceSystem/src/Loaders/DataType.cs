namespace ResourceSystem.Loaders
{	
	/// <summary>
	/// Specifies the numeric types of data that can be loaded.
	/// </summary>
	public enum DataType
	{
        /// <summary>
        /// Values are parsed as 32-bit floats.
        /// </summary>
        floatData,
        doubleData,
        intData
    }
}
