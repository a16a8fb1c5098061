/*
 * Writes an object to an XML file and reads one back by reflection, matching XML names to
 * properties through get_name. serialize creates the document, names the root after the object's
 * runtime type and calls scan. scan writes each property as an attribute, a text element, a nested
 * element or a list of item elements, according to its XmlAttribute, XmlElement or XmlArray
 * marker. deserialize loads the file, builds a fresh instance with its parameterless constructor
 * and hands the root element to dscan2, which sets properties first from attributes and then from
 * child elements. Both directions hold their document in the shared _xmlDocument field, which scan
 * needs to create nodes.
 */
namespace Tools.Serialization {
    using System;
    using System.Diagnostics;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Reflection;
    using System.Collections;
    using System.Collections.Generic;
    using Tools.Conversion;

    public class Serializer3 {

        //	attributs
        XmlDocument _xmlDocument;

		//	methods
		public object deserialize(Type type, string path) {
			_xmlDocument = new XmlDocument();
			// With no resolver, Load does not fetch external DTDs or entities that the file refers
			// to.
			_xmlDocument.XmlResolver = null;
			_xmlDocument.Load(path);
			// Activator.CreateInstance needs a public parameterless constructor; values that
			// constructor sets remain wherever the file has no matching node.
			object xobject = Activator.CreateInstance(type);
			// The root element's own name is not compared with the type.
			XmlNode rootNode = _xmlDocument.DocumentElement;
			xobject = dscan2(xobject, rootNode);
			return (xobject);
		}

		//~ supprime le contenu d'un objet
		public void dscan(Type t, object o) {
			// Writes a one-space string into every property with a parameterless getter; SetValue
			// throws ArgumentException for a property whose type cannot take a string, or one
			// without a setter.
			foreach (PropertyInfo property in t.GetProperties()) {
				MethodInfo methodInfo = property.GetGetMethod();
				if (methodInfo != null && methodInfo.GetParameters().Length <= 0){
					object v = methodInfo.Invoke(o, null);
					property.SetValue(o, " ", null);
				}
			}
		}
		
		public Dictionary<string, PropertyInfo> makeNameList2(Type t, object o) {
			// Keys are the XML names from get_name, so two properties resolving to the same name,
			// such as two carrying only unrelated attributes and so both named empty, make Add
			// throw ArgumentException.
			Dictionary<string, PropertyInfo> nameType = new Dictionary<string, PropertyInfo>();
			foreach (PropertyInfo property in t.GetProperties()) {
				nameType.Add(get_name(property), property);
			}
			return (nameType);
		}
		
		public void fill_fromNode(object obj, XmlNode rootNode) {
			// Unlike dscan2, this ignores attributes, converts only primitive and Guid properties,
			// and fills any other property in place through the object its getter returns, so that
			// property must already hold an instance.
			Dictionary<string, PropertyInfo> list = makeNameList2(obj.GetType(), obj);
			
			IEnumerator enumer = rootNode.GetEnumerator();
			while (enumer.MoveNext()) {
				object node = enumer.Current;
				Trace.WriteLine(node);
				XmlNode xmlnode = node as XmlNode;
				// Nodes whose name matches no property, such as comment nodes named #comment, are
				// skipped.
				if (list.ContainsKey(xmlnode.Name)) {
					MethodInfo methodInfo = list[xmlnode.Name].GetGetMethod();
					if (methodInfo != null && methodInfo.GetParameters().Length <= 0) {
						object nextobject = methodInfo.Invoke(obj, null);
						
						Type baseType = list[xmlnode.Name].PropertyType;
						if (baseType.IsPrimitive || baseType == typeof(Guid)) {
							Trace.WriteLine("baseType " + baseType);
							list[xmlnode.Name].SetValue(obj, TypeConverter.ChangeType(xmlnode.InnerText, baseType), null);
						}
						else {
							Trace.WriteLine("Kpouer " + baseType);
							fill_fromNode(nextobject, xmlnode);
						}	
					}	
				}				
			}
		}
		
		/// <summary>
		/// Attributes are applied first, then each child node by name; a node with child elements or
		/// empty inner text is treated as a nested object and read recursively.
		/// </summary>
		public object dscan2(object obj, XmlNode rootNode) {
			// Attributes are applied before child elements, so a child element named like an
			// attribute sets the property last and wins.
			obj = compareobjAttribToNodeAttrib(obj, rootNode);
			
			Dictionary<string, PropertyInfo> list = makeNameList2(obj.GetType(), obj);
			
			IEnumerator enumer = rootNode.GetEnumerator();
			while (enumer.MoveNext()) {
				object node = enumer.Current;
				Trace.WriteLine(node);
				XmlNode xmlnode = node as XmlNode;
				// For example, <Toto>5</Toto> takes the else branch, while an empty <Machin/>
				// counts as nested and recurses into the property's current value.
				if (xmlnode.InnerText == string.Empty || xmlnode.FirstChild is XmlElement) {
					if (list.ContainsKey(xmlnode.Name)) {
						MethodInfo methodInfo = list[xmlnode.Name].GetGetMethod();
						if (methodInfo != null && methodInfo.GetParameters().Length <= 0) {
							// The nested property must already hold an object, because the
							// recursion starts from its current value's type; whatever dscan2
							// returns is written back through the setter.
							object nextobject = methodInfo.Invoke(obj, null);
							list[xmlnode.Name].SetValue(obj, dscan2(nextobject, xmlnode), null);
						}	
					}
				}
				else {
					if (list.ContainsKey(xmlnode.Name)) {
						MethodInfo methodInfo = list[xmlnode.Name].GetGetMethod();
						if (methodInfo != null && methodInfo.GetParameters().Length <= 0) {
							object nextobject = methodInfo.Invoke(obj, null);
							
							Type baseType = list[xmlnode.Name].PropertyType;
							// ChangeType parses text only into primitive and Guid types, so
							// <Toto>5</Toto> gives int 5, while other types receive the string
							// itself. An ArgumentException from SetValue, when the value does not
							// fit the property type or there is no setter, is dropped and the
							// property keeps its value; a FormatException, such as "abc" for an
							// int, still propagates.
							try {
								list[xmlnode.Name].SetValue(obj, TypeConverter.ChangeType(xmlnode.InnerText, baseType), null);
							}
							catch (System.ArgumentException) {}
						}	
					}	
				}
			}
			return (obj);	
		}

		public object compareobjAttribToNodeAttrib(object obj, XmlNode rootNode) {
			Dictionary<string, PropertyInfo> list = makeNameList2(obj.GetType(), obj);
			Dictionary<string, string> attribs = get_nodeAttributes(rootNode);

			// Each attribute whose name matches a property is converted as in dscan2, but without
			// a catch, so an attribute that cannot be converted or assigned stops the whole read.
			foreach(KeyValuePair<string, string> s in attribs) {
				if (list.ContainsKey(s.Key)) {
					MethodInfo methodInfo = list[s.Key].GetGetMethod();
					if (methodInfo != null && methodInfo.GetParameters().Length <= 0) {
						object nextobject = methodInfo.Invoke(obj, null);
						
						Type baseType = list[s.Key].PropertyType;
						list[s.Key].SetValue(obj, TypeConverter.ChangeType(s.Value, baseType), null);
						list.Remove(s.Key);
					}	
				}				
			}
			return (obj);
		}
		
		public void compareobjAttribToNodeText(object obj, XmlNode xmlnode) {
		}

		// getter

		public Dictionary<string, string> get_nodeAttributes(XmlNode xmlnode) {
			Dictionary<string, string> attribs = new Dictionary<string, string>();
			XmlAttributeCollection attrColl = xmlnode.Attributes;
			// XML forbids repeating an attribute name on one element, so Add never meets a
			// duplicate key.
			foreach (XmlAttribute attr in attrColl) {
				attribs.Add(attr.Name, attr.Value);
			}
			return (attribs);
		}

		public string get_nodeInnerText(XmlNode xmlnode) {
			return (xmlnode.InnerText);
		}


		public void scanPouer(object obj, object value, PropertyInfo property) {
			// Sets only primitive or Guid properties from the converted value; any other property
			// type is traced and left as it is.
			Type baseType = property.PropertyType;
			if (baseType.IsPrimitive || baseType == typeof(Guid)) {
				Trace.WriteLine("baseType " + baseType);
				property.SetValue(obj, TypeConverter.ChangeType(value, baseType), null);
			}
			else {
				Trace.WriteLine("Kpouer " + baseType);
			}	
		}
		
		//	methods
		public void serialize(object obj, string path) {
			_xmlDocument = new XmlDocument();
			_xmlDocument.AppendChild(_xmlDocument.CreateXmlDeclaration("1.0", null, null));
			// The root takes the object's runtime type name, not any XmlRoot name; for TestClass
			// both are TestClass.
			XmlElement xmlelement = _xmlDocument.CreateElement(obj.GetType().Name);
			_xmlDocument.AppendChild(xmlelement);
			scan(obj, xmlelement);
			_xmlDocument.Save(path);
		}
		
		public void scan(object obj, XmlElement parent) {
			// Two passes run: first over public instance properties declared on the immediate base
			// type, then over those declared on the runtime type itself, so properties from types
			// further up the hierarchy are not written. The base pass writes only XmlAttribute and
			// XmlElement properties.
			Type type = obj.GetType();

			//	attributes
			foreach (PropertyInfo property in type.BaseType.GetProperties(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty)) {
				if (!property.IsDefined(typeof(XmlIgnoreAttribute), true)) {
					string name = get_name(property);
					Trace.WriteLine("Property Name-> " + name);
					MethodInfo methodInfo = property.GetGetMethod();
					if (methodInfo != null && methodInfo.GetParameters().Length <= 0) {
						object source = methodInfo.Invoke(obj, null);
						object value = get_value(source, property);
						// A null value is left out, so reading keeps the object's own default.
						if (source == null) { continue; }

						// Each marker's block runs on its own, so a property with two markers is
						// written once for each.
						if (property.IsDefined(typeof(XmlAttributeAttribute), true)) {
							parent.SetAttribute(name, value.ToString());
						}

						if (property.IsDefined(typeof(XmlElementAttribute), true)) {
							XmlElement xmlNode = _xmlDocument.CreateElement(name);
							parent.AppendChild(xmlNode);
							// Guid has TypeCode Object, so it is matched by type to be written as
							// text rather than scanned as an object.
							if (Type.GetTypeCode(source.GetType()) != TypeCode.Object || source.GetType() == typeof(Guid)) {
								xmlNode.InnerText = value.ToString();
							}
							else {
								scan(source, xmlNode);
							}
						}
					}
				}
			}
			
			//	elements
			foreach (PropertyInfo property in type.GetProperties(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty)) {
				if (!property.IsDefined(typeof(XmlIgnoreAttribute), true)) {
					string name = get_name(property);
					Trace.WriteLine("Property Name-> " + name);
					MethodInfo methodInfo = property.GetGetMethod();
					if (methodInfo != null && methodInfo.GetParameters().Length <= 0) {
						object source = methodInfo.Invoke(obj, null);
						object value = get_value(source, property);
						// A null value is left out, so reading keeps the object's own default.
						if (source == null) { continue; }
						
						if (property.IsDefined(typeof(XmlAttributeAttribute), true)) {
							parent.SetAttribute(name, value.ToString());
						}
						
						if (property.IsDefined(typeof(XmlElementAttribute), true)) {
							XmlElement xmlElement = _xmlDocument.CreateElement(name);
							parent.AppendChild(xmlElement);
							if (Type.GetTypeCode(source.GetType()) != TypeCode.Object || source.GetType() == typeof(Guid)) {
								xmlElement.InnerText = value.ToString();
							}
							else {
								scan(source, xmlElement);
							}
						}
						
						if (property.IsDefined(typeof(XmlArrayAttribute), true)) {
							// Only the first XmlArrayItem marker's name is used; without one, each
							// item element is named by the item's type, for example Int32 for an
							// int.
							object[] customAttributes = property.GetCustomAttributes(typeof(XmlArrayItemAttribute), true);
							string ss = string.Empty;
							if (customAttributes.Length > 0) {
								XmlArrayItemAttribute t = customAttributes[0] as XmlArrayItemAttribute;
								ss = t.ElementName;
							}

							XmlElement xmlElement = _xmlDocument.CreateElement(name);
							parent.AppendChild(xmlElement);
							
							// Dictionaries are read from source, not from get_value's list,
							// because that list keeps only the values and the keys are needed as
							// element names, so key Seek0 gives <Seek0>.
							if (source is IDictionary) {
								foreach (DictionaryEntry o in source as IDictionary) {
									if (o.Value == null || Type.GetTypeCode(o.Value.GetType()) != TypeCode.Object) {
										XmlElement r = _xmlDocument.CreateElement(o.Key.ToString());
										// A null value gives an empty element, since
										// Convert.ToString of null returns an empty string.
										r.InnerText = Convert.ToString(o.Value);
										xmlElement.AppendChild(r);
									}
									else {
										XmlElement r = _xmlDocument.CreateElement(o.Key.ToString());
										xmlElement.AppendChild(r);
										scan(o.Value, r);
									}
								}								
							}
							else {
								// value here is the list get_value copied out of the collection,
								// in its enumeration order.
								foreach (object o in value as ICollection) {
									// Each item gets an element of its own, named by XmlArrayItem or
									// else by the item's type.
									string itemName = ss != string.Empty ? ss : o.GetType().Name;
									if (Type.GetTypeCode(o.GetType()) != TypeCode.Object) {
										XmlElement r = _xmlDocument.CreateElement(itemName);
										r.InnerText = o.ToString();
										xmlElement.AppendChild(r);
									}
									else {
										XmlElement r = _xmlDocument.CreateElement(itemName);
										xmlElement.AppendChild(r);
										scan(o, r);
									}
								}
							}
						}
						
						// Only a property with no attributes at all takes this block, under its
						// own name; one carrying only unrelated attributes gets an empty name from
						// get_name, matches no block and is not written.
						if (property.GetCustomAttributes(true).Length <= 0) {
							XmlElement xmlElement = _xmlDocument.CreateElement(name);
							parent.AppendChild(xmlElement);
							if (Type.GetTypeCode(source.GetType()) != TypeCode.Object || source.GetType() == typeof(Guid)) {
								xmlElement.InnerText = value.ToString();
							}
							else {
								scan(source, xmlElement);
							}
						}
					}
				}
			}
		}
		
		//	getter
		public object get_value(object obj, PropertyInfo property) {
			if (obj == null) { return (obj); }
			if (Type.GetTypeCode(obj.GetType()) != TypeCode.Object) { return (obj); }
			// Collections are copied into a new List<object>; for a dictionary only the values are
			// kept, in enumeration order, and the keys are dropped.
			if (obj is ICollection) {
				List<object> list = new List<object>();
				if (obj is IDictionary) {
					Trace.WriteLine(obj + "is Dictionary ");
					foreach (DictionaryEntry item in obj as IDictionary) {
						list.Add(item.Value);
					}
				}
				else {
					foreach (object item in obj as ICollection) {
						list.Add(item);
					}
				}
				return (list);
			}
			return (obj);
		}
		
		//	getter
		public string get_name(PropertyInfo property) {
			// Each later marker overwrites the name set by an earlier one, so XmlArray beats
			// XmlElement, which beats XmlAttribute.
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
			// A marker that gives no name, or no attribute at all, leaves the property's own name;
			// a property carrying only an unrelated attribute gets an empty name.
			if (property.GetCustomAttributes(true).Length == 0) {
				xml_elementName = property.Name;
			}
			return (xml_elementName);
		}
	}
}
