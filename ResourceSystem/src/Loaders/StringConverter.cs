/*
 * Static helper, generic over the element type T, that takes one line of space-separated text,
 * turns every dot into a comma and splits it at single spaces.
 */
using System;
using System.Collections.Generic;
namespace ResourceSystem.Loaders
{
	public class StringConverter<T>
	{

		public static List<T> convertToData(string dataSource){
			string splitter=" ";
			dataSource=dataSource.Replace('.',',');
			string[] tmpSplittedString=dataSource.Split(new string[] { splitter}, StringSplitOptions.None);
			List<T> dataList= new List<T>();
			Type tmpTypeValue;
			for (int i=0; i<tmpSplittedString.Length; i++) {
				tmpTypeValue=typeof(T);
			}
			return dataList;
		}

	}
}
