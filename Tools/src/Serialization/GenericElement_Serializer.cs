namespace Tools.Serialization {
	using System;
	using System.Xml;
	using System.Xml.Schema;
	using System.Xml.Serialization;

	/// <summary>
	/// Wraps one value so it can sit inside XmlSerializer output; the runtime type is written as a
	/// "Type" attribute so a subclass of ElementType can be read back.
	/// </summary>
	public class GenericElement_Serializer<ElementType> : IXmlSerializable {
		//	attributs
		private ElementType _parameters;

		//	attributs
		public ElementType Parameters {
			get { return _parameters; }
			set { _parameters = value; }
		}

		//	constructeur
		public GenericElement_Serializer() { }

		//	constructeur
		public GenericElement_Serializer(ElementType parameters) { this._parameters = parameters; }

		//	Interface
		public XmlSchema GetSchema() {
			return (null);
		}

		//	precondition: reader est au début d’un noeud donnée
		public void ReadXml(XmlReader reader) {
			string typeName = reader.GetAttribute("Type");
			Type type = typeName == null ? null : Type.GetType(typeName);
			// Only a type that resolves and is assignable to ElementType is accepted, so the file
			// cannot pick an unrelated type to build.
			if (type == null || !typeof(ElementType).IsAssignableFrom(type)) {
				throw new XmlException("Unexpected element type: " + typeName);
			}
			reader.ReadStartElement();
			_parameters = (ElementType) new XmlSerializer(type).Deserialize(reader);
			reader.ReadEndElement();
		}

		//	précondition: writer est au début d’un noeud donnée
		public void WriteXml(XmlWriter writer) {
			Type type = _parameters.GetType();
			// The assembly-qualified name lets Type.GetType on read find types from any part.
			writer.WriteAttributeString("Type", type.AssemblyQualifiedName);
			new XmlSerializer(type).Serialize(writer, _parameters);
		}
	}
}
