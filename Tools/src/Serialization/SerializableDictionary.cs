namespace Tools.Serialization {
	using System;
	using System.Xml;
	using System.Xml.Schema;
	using System.Xml.Serialization;
	using System.Collections.Generic;
	using Tools.Conversion;
	using System.Windows.Forms;
	using System.Diagnostics;

	[Serializable()]	
	public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>, IXmlSerializable {
		public TValue this[int index] {
			// The index counts the entries in the order the dictionary enumerates them.
			get { return new List<TValue>(Values)[index]; }
			set { this[new List<TKey>(Keys)[index]] = value; }
		}

		public XmlSchema GetSchema() { return (null); }

		public void ReadXml(XmlReader reader) {
			try {
				XmlSerializer key = new XmlSerializer(typeof(TKey));
				
				bool isEmpty = reader.IsEmptyElement;
				// An empty element means no entries; the reader moves past it.
				if (isEmpty) { reader.Read(); return; }
				reader.ReadToFollowing("Element");
				
				do {
					string typeName = reader.GetAttribute("ValueType");
					Type valueType = Type.GetType(typeName);
					// Only a value type that resolves and is assignable to TValue is built.
					if (valueType == null || !typeof(TValue).IsAssignableFrom(valueType)) {
						throw new XmlException("Unexpected value type: " + typeName);
					}
					
					reader.ReadStartElement("Element");
					reader.ReadStartElement("Key");
					TKey tkKey = (TKey)key.Deserialize(reader);
					reader.ReadEndElement();
					
					reader.ReadStartElement("Value");
					XmlSerializer value = new XmlSerializer(valueType);
					TValue tvValue = (TValue)value.Deserialize(reader);
					reader.ReadEndElement();
				
					reader.ReadEndElement();
					
					
					this.Add(tkKey, tvValue);
				} while (reader.IsStartElement("Element"));
				reader.ReadEndElement();
			}
			catch (Exception e) {
				// Any error, including a rejected type, is shown in a message box and rethrown,
				// so the caller does not take the entries read so far for the whole dictionary.
				MessageBox.Show(e.Message);
				throw;
			}
		}

		//	tools function
		//	print attributes
		public void check_attributes(XmlReader reader) {
			for  (int i = 0; i < reader.AttributeCount; i++) {
				reader.MoveToAttribute(i);
				Trace.WriteLine("Nam: " + reader.Name + ", Value: " + reader.Value);
			}
		}
		
		//	write the XML document
		public void WriteXml(XmlWriter writer) {
			XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
			// The empty prefix mapping stops default xsi and xsd namespace declarations on each
			// value.
			ns.Add("", "");
			
			XmlSerializer key = new XmlSerializer(typeof(TKey));
							
			foreach (TKey k in this.Keys) {
				Type keyType = typeof(TKey);
				TValue v = this[k];
				// A null value is written under TValue, and reads back as null.
				Type attrType = v == null ? typeof(TValue) : v.GetType();
				XmlSerializer value = new XmlSerializer(attrType);
				writer.WriteStartElement("Element");
				
				// Only the key type's short name is written; ReadXml never reads it.
				writer.WriteAttributeString("KeyType", keyType.Name);
				writer.WriteAttributeString("ValueType", attrType.AssemblyQualifiedName);
			
				writer.WriteStartElement("Key");
				key.Serialize(writer, k);
				writer.WriteEndElement();
	
				writer.WriteStartElement("Value");
				value.Serialize(writer, v, ns);
				writer.WriteEndElement();
				
				writer.WriteEndElement();
			}
		}
	}
}
