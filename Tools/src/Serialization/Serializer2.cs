/*
 * Writes an object's public readable properties to an XML file in two stages. First, scan and
 * scan_forValue turn the object into a tree of dictionaries keyed by element name, holding simple
 * values, nested dictionaries or lists of one-entry dictionaries. Then convertToXml turns that
 * tree into elements under a Root element. serialize drives both stages and sets the xmldoc field
 * that convertToXml creates its nodes from, so convertToXml can run only after serialize has
 * created the document. Element names come from the XmlElement, XmlArray and XmlAttribute markers
 * through scan_forName.
 */
namespace Tools.Serialization {
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Reflection;
	using System.Xml;
	using System.Xml.Serialization;

	public class Serializer2 {	
		//	attributs
		private Type _objectType;
		private XmlDocument xmldoc;
		private Dictionary<System.Type, object> _typeToValue;
		
		public Serializer2(Type objectType) {
			_objectType = objectType;
		}		
		
		public void serialize(object o, string path) {		
			// Only an object whose runtime type is exactly the one given to the constructor is
			// written; a subclass or any other type leaves the path untouched and nothing signals
			// it.
			if (o.GetType() == _objectType) {
				IDictionary<string, object> list = scan(o);

				xmldoc = new XmlDocument();
				xmldoc.AppendChild(xmldoc.CreateXmlDeclaration("1.0", null, null));
				XmlElement xmlelement = xmldoc.CreateElement("Root"); 
				xmldoc.AppendChild(xmlelement);
				convertToXml(list, xmlelement);
				
				xmldoc.Save(path);
				xmldoc.RemoveAll();
			}
		}
		
		public object deserialize(string path) {
			object o = new object();
			return (o);
		}
		
		public void convertToXml(IDictionary<string, object> list, XmlElement parent) {
			if (list != null) {
				foreach (KeyValuePair<string, object> i in list) {
					XmlElement xmlNode = xmldoc.CreateElement(i.Key);
					// A null value gives an empty element; a list writes each of its items.
					if (i.Value != null && Type.GetTypeCode(i.Value.GetType()) != TypeCode.Object) {
						xmlNode.InnerText = i.Value.ToString();
					}
					else if (i.Value is IList<object>) {
						// Each list item comes from scan_forValue as a one-entry dictionary, so
						// its single entry becomes a child element of this node; an item that is
						// not such a dictionary becomes null here and adds nothing.
						foreach (object item in i.Value as IList<object>) {
							convertToXml(item as IDictionary<string, object>, xmlNode);
						}
					}
					else {
						convertToXml(i.Value as IDictionary<string, object>, xmlNode);
					}
					parent.AppendChild(xmlNode);						
				}
			}
		}

		//	propriété? parcours d’un objet et aller sur les getters
		public IDictionary<string, object> scan(object obj) {
			Type type = obj.GetType();
			
			IDictionary<string, object> list = new Dictionary<string, object>();
			
			//	parcours au premier niveau
			foreach (PropertyInfo property in type.GetProperties()) {
				// Properties marked XmlIgnore are skipped, as are write-only properties and
				// indexers, whose getters take parameters.
				if (!property.IsDefined(typeof(XmlIgnoreAttribute), true)) {
					MethodInfo methodInfo = property.GetGetMethod();
					if(methodInfo != null && methodInfo.GetParameters().Length <= 0){
						object returnValue = methodInfo.Invoke(obj, null);
						string name = scan_forName(property);
						// A property whose name resolves to empty, one carrying only unrelated
						// attributes, is left out; two properties resolving to the same name make
						// Add throw ArgumentException.
						if (name != string.Empty) 
							list.Add(scan_forName(property), scan_forValue(returnValue, property));
					}
				}
			}
			return (list);
		}
		
		public object scan_forValue(object obj, PropertyInfo property) {
			string name = property.Name;
			if (obj == null) { return (obj); }
			// Values whose TypeCode is not Object, such as numbers, strings, booleans, enums and
			// DateTime, are kept as they are and later become element text.
			if (Type.GetTypeCode(obj.GetType()) != TypeCode.Object) {
				Trace.WriteLine("basic -> " + name);
				return (obj);
			}
			// The dictionary test comes before the collection test because every IDictionary is
			// also an ICollection, and this branch keeps the keys as element names.
			if (obj is IDictionary) {
				Trace.WriteLine("dictionary -> " + name);
				IDictionary<string, object> list = new Dictionary<string, object>();
				// Each item is a DictionaryEntry, so scan reads its Key and Value properties, and
				// the key's text, which must be a valid XML name, becomes the entry name.
				foreach (DictionaryEntry item in obj as IDictionary) {
					Trace.WriteLine("dictionary Item-> " + item);
					list.Add(item.Key.ToString(), scan(item));
				}
				return (list);
			}
			else if (obj is ICollection) {
				Trace.WriteLine("collection -> " + name);
				IList<object> list = new List<object>();
				
				// Only the first XmlArrayItem marker's ElementName is used.
				object[] customAttributes = property.GetCustomAttributes(typeof(XmlArrayItemAttribute), true);
				string ss = null;
				if (customAttributes.Length > 0) {
								XmlArrayItemAttribute t = customAttributes[0] as XmlArrayItemAttribute;
								ss = t.ElementName;
				}					
				
				
				// Each item is wrapped in a one-entry dictionary, under the XmlArrayItem name or,
				// without one, under the item's type name.
				if (string.IsNullOrEmpty(ss)) {
					foreach (object item in obj as ICollection) {
						if (Type.GetTypeCode(item.GetType()) != TypeCode.Object) {
							// For example, a List<int> holding 3 and 4 gives the two dictionaries
							// {Int32: 3} and {Int32: 4}, which convertToXml writes as two Int32
							// elements.
							list.Add(new Dictionary<string, object> { { item.GetType().Name, item } });
						}
						else {
							list.Add(new Dictionary<string, object> { { item.GetType().Name, scan(item) } });
						}
					}
				}
				else {
					foreach (object item in obj as ICollection) {
						IDictionary<string, object> list2 = new Dictionary<string, object>();
						if (Type.GetTypeCode(item.GetType()) != TypeCode.Object) {
							list2.Add(ss, item);
						}
						else {
							list2.Add(ss, scan(item));
						}
						list.Add(list2);
					}
				}
				return (list);
			}
			else {
				// Any other object becomes a nested dictionary of its own properties, recursing
				// until only simple values remain.
				return (scan(obj));
			}
		}
		
		public string scan_forName(PropertyInfo property) {
			// Later markers overwrite the name from earlier ones, so XmlArray wins over
			// XmlElement, which wins over XmlAttribute; a marker without a name falls back to the
			// property name.
			string xml_elementName = string.Empty;
			if (property.IsDefined(typeof(XmlAttributeAttribute), true)) {
				object[] customAttributes = property.GetCustomAttributes(typeof(XmlAttributeAttribute), true);
				if (customAttributes.Length > 0) {
					XmlAttributeAttribute att = customAttributes[0] as XmlAttributeAttribute;
					xml_elementName = att.AttributeName != string.Empty ? att.AttributeName : property.Name;
				}											
			}
			if (property.IsDefined(typeof(XmlElementAttribute), true)) {
				object[] customAttributes = property.GetCustomAttributes(typeof(XmlElementAttribute), true);
				if (customAttributes.Length > 0) {
					XmlElementAttribute att = customAttributes[0] as XmlElementAttribute;
					xml_elementName = att.ElementName != string.Empty ? att.ElementName : property.Name;
				}											
			}			
			if (property.IsDefined(typeof(XmlArrayAttribute), true)) {
				object[] customAttributes = property.GetCustomAttributes(typeof(XmlArrayAttribute), true);
				if (customAttributes.Length > 0) {
					XmlArrayAttribute att = customAttributes[0] as XmlArrayAttribute;
					xml_elementName = att.ElementName != string.Empty ? att.ElementName : property.Name;
				}											
			}			
			// Any attribute at all, XML-related or not, prevents this fallback, so a property
			// carrying only an unrelated attribute keeps the empty name and scan leaves it out.
			if (property.GetCustomAttributes(true).Length == 0) {
				xml_elementName = property.Name;
			}
			return (xml_elementName);
		}
		
		public void converter_test(object value) {
			// This resolves to System.ComponentModel.TypeConverter, because this file imports that
			// namespace and not Tools.Conversion.
			TypeConverter convert = new TypeConverter();
			convert.ConvertFrom(value);
		}
	}
}
