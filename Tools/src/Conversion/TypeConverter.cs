/*
 * Converts a value to a requested type in a few fixed cases: primitive to primitive and string to
 * primitive through Convert.ChangeType, and string to Guid through the Guid constructor.
 */
namespace Tools.Conversion {
	using System;
	using System.ComponentModel;
	using System.Xml.Schema;
	using System.Xml.Serialization;
	
	public class TypeConverter {
		public static object ChangeType(object sourceObject, Type destinationType) {
			Type sourceType = sourceObject.GetType();
			if (sourceObject == null && sourceType.IsGenericType) {
				return (Activator.CreateInstance(destinationType));
			}	
			if (sourceType.IsPrimitive && destinationType.IsPrimitive) {
				return (Convert.ChangeType(sourceObject, destinationType));
			}
			if (sourceType == typeof(string) && destinationType == typeof(Guid)) {
				return (new Guid(sourceObject as string));
			}
			if (sourceType == typeof(string) && destinationType.IsPrimitive) {
				return (Convert.ChangeType(sourceObject, destinationType));
			}
			// Every other pairing returns the source object itself, unconverted.
			return (sourceObject);
		}
	}
}
