/*
 * Sample types for the serializers. TestClass holds an int, a string and a dictionary of
 * TestSubClass objects, each of which holds a string dictionary. Every property carries an
 * XmlElement name, and both constructors fill in data so there is nested content to write.
 */
namespace Tools.Serialization {
	using System.Xml;
	using System.Xml.Serialization;
	
	public class TestSubClass {
		//	attributs
		private SerializableDictionary<string, string> liste;

		//	property
		[XmlElement("Liste")]
		public SerializableDictionary<string, string> Liste {
			get { return (liste); }
			set { liste = value; }
		}

		//	constructeur
		public TestSubClass() {
			liste = new SerializableDictionary<string, string>();
			liste.Add("qsd", "totopouet");
			liste.Add("sdf", "etzr");
			liste.Add("sdqsdf", "etzr");
			liste.Add("sdfdsfds", "etzr");
		}
	}

	[XmlRoot("TestClass")]
	public class TestClass {
		//	attributs
		private int toto = 0;
		private string machin = "pouet";
		private SerializableDictionary<string, TestSubClass> liste;
		
		//	property
		[XmlElement("Toto")]
		public int Toto {
			get { return (toto); }
			set { toto = value; }
		}

		//	property
		[XmlElement("Machin")]
		public string Machin {
			get { return (machin); }
			set { machin = value; }
		}

		//	property
		[XmlElement("Liste")]
		public SerializableDictionary<string, TestSubClass> Liste {
			get { return (liste); }
			set { liste = value; }
		}
				
		//	constructeur
		public TestClass() {
			toto = 0;
			machin = "pouet";
			liste = new SerializableDictionary<string, TestSubClass>();
			// Twenty entries keyed Seek0 to Seek19, each a new TestSubClass with the same four
			// entries; an instance that Serializer3 reads also starts with them, since it is built
			// through this constructor.
			for (int count = 0; count < 20; count++) {
				liste.Add("Seek" + count.ToString(), new TestSubClass());
			}			
		}
	}
}
