/*
 * Checks the serialization and conversion helpers by writing objects to XML and then reading them
 * back or querying them with XPath. Sample brings together the cases that the serializers handle
 * differently: XML attributes, elements, nested objects, nulls, lists and a dictionary.
 * Serializer3 is tested for round trips, while Serializer and Serializer2 are tested only on the
 * element layout they write. Further tests cover SerializableDictionary's handling of empty
 * elements, null values and indexing by position, and TypeConverter's conversions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Maths.Sizes;
using Maths.Vectors;
using Tools.Conversion;
using Tools.Serialization;
using Transform;
using Xunit;

namespace Tests
{
    public class ToolsTests
    {
        public class Part
        {
            /// <summary>
            /// Defaults to 1, so untouched Parts entries write "1".
            /// </summary>
            public int Number { get; set; } = 1;
        }

        // Markers without names, a null attribute and element, a nested object, and collections.
        public class Sample
        {
            [XmlAttribute] public string Name { get; set; }
            [XmlElement] public string Text { get; set; } = "text";
            [XmlElement("Inner")] public Part Inner { get; set; } = new Part();
            [XmlElement] public Part Missing { get; set; }
            [XmlArray("Numbers")] public List<int> Numbers { get; set; } = new List<int> { 1, 2 };
            [XmlArray("Parts")] public List<Part> Parts { get; set; } = new List<Part> { new Part(), new Part { Number = 2 } };
            [XmlArray("Counts")] public Dictionary<string, int> Counts { get; set; } = new Dictionary<string, int> { { "a", 1 } };
        }

        /// <summary>
        /// Returns the InnerText of each node matching the XPath, in document order, so assertions
        /// can compare whole arrays.
        /// </summary>
        static string[] Texts(XmlDocument document, string path)
        {
            List<string> texts = new List<string>();
            foreach (XmlNode node in document.SelectNodes(path))
                texts.Add(node.InnerText);
            return texts.ToArray();
        }

        [Fact]
        public void Serializer3_reads_back_what_it_writes()
        {
            Serializer3 serializer = new Serializer3();
            serializer.serialize(new Size(0.2, 0.5, 1.5), "serializer3_size.xml");
            Size size = (Size)serializer.deserialize(typeof(Size), "serializer3_size.xml");
            Assert.Equal(new[] { 0.2, 0.5, 1.5 }, new[] { size.Length, size.Height, size.Width });

            Guid owner = Guid.NewGuid();
            // A four-component vector and a fresh Guid check that the Owner and all four
            // coordinates survive the round trip.
            serializer.serialize(new TransformComponent(owner, new Vector(1.5, -2, 3, 1)), "serializer3_transform.xml");
            TransformComponent transform = (TransformComponent)serializer.deserialize(typeof(TransformComponent), "serializer3_transform.xml");
            Assert.Equal(owner, transform.Owner);
            Assert.Equal(new Vector(1.5, -2, 3, 1), transform.Position);

            Sample sample = new Sample();
            sample.Inner.Number = 7;
            serializer.serialize(sample, "serializer3_sample.xml");
            XmlDocument written = new XmlDocument();
            written.Load("serializer3_sample.xml");
            Assert.Equal(new[] { "text" }, Texts(written, "/Sample/Text"));
            // List items are named after their type, Int32. Dictionary entries become elements
            // named by their key, here "a", holding the value as text.
            Assert.Equal(new[] { "1", "2" }, Texts(written, "/Sample/Numbers/Int32"));
            Assert.Equal(new[] { "1", "2" }, Texts(written, "/Sample/Parts/Part/Number"));
            Assert.Equal(new[] { "1" }, Texts(written, "/Sample/Counts/a"));
            // Inner.Number was changed to 7 before writing, so reading back 7 shows the value was
            // read from the file and not taken from the default.
            Assert.Equal(7, ((Sample)serializer.deserialize(typeof(Sample), "serializer3_sample.xml")).Inner.Number);
        }

        [Fact]
        public void Serializer_and_Serializer2_write_the_values_of_a_size()
        {
            new Serializer(typeof(Size)).serialize(new Size(0.2, 0.5, 1.5), "serializer_size.xml");
            XmlDocument written = new XmlDocument();
            written.Load("serializer_size.xml");
            XmlElement size = (XmlElement)written.SelectSingleNode("/Root/Size");
            // Serializer puts the object in an element named by its type under Root and writes the
            // values as attributes. The expected "0.2" text requires a dot as the decimal
            // separator.
            Assert.Equal(new[] { "0.2", "0.5", "1.5" }, new[] { size.GetAttribute("Length"), size.GetAttribute("Height"), size.GetAttribute("Width") });

            // Serializer2 writes each property as a child element directly under Root, with no
            // element for the type.
            new Serializer2(typeof(Size)).serialize(new Size(0.2, 0.5, 1.5), "serializer2_size.xml");
            written.Load("serializer2_size.xml");
            Assert.Equal("0.2", written.SelectSingleNode("/Root/Length").InnerText);
            Assert.Equal("0.5", written.SelectSingleNode("/Root/Height").InnerText);
            Assert.Equal("1.5", written.SelectSingleNode("/Root/Width").InnerText);

            Sample sample = new Sample();
            sample.Inner.Number = 7;
            new Serializer(typeof(Sample)).serialize(sample, "serializer_sample.xml");
            written.Load("serializer_sample.xml");
            // GetAttribute also returns "" when the attribute is absent, so this holds whether a
            // null Name is written empty or left out.
            Assert.Equal("", ((XmlElement)written.SelectSingleNode("/Root/Sample")).GetAttribute("Name"));
            Assert.Equal(new[] { "text" }, Texts(written, "/Root/Sample/Text"));
            // Serializer wraps the nested object in an element named by its type, giving
            // Inner/Part/Number, and the null Missing becomes one empty element.
            Assert.Equal(new[] { "7" }, Texts(written, "/Root/Sample/Inner/Part/Number"));
            Assert.Equal(new[] { "" }, Texts(written, "/Root/Sample/Missing"));

            // Serialize2 uses Test as its root element instead of Root.
            new Serializer(typeof(Sample)).Serialize2(sample, "serializer_sample2.xml");
            written.Load("serializer_sample2.xml");
            Assert.Equal(new[] { "text" }, Texts(written, "/Test/Text"));

            new Serializer2(typeof(Sample)).serialize(sample, "serializer2_sample.xml");
            written.Load("serializer2_sample.xml");
            // Serializer2 writes the attribute property Name as an element too, and writes Inner
            // without the Part wrapper. Dictionary values go one level deeper, under Value.
            Assert.Equal(new[] { "" }, Texts(written, "/Root/Name"));
            Assert.Equal(new[] { "text" }, Texts(written, "/Root/Text"));
            Assert.Equal(new[] { "7" }, Texts(written, "/Root/Inner/Number"));
            Assert.Equal(new[] { "" }, Texts(written, "/Root/Missing"));
            Assert.Equal(new[] { "1", "2" }, Texts(written, "/Root/Numbers/Int32"));
            Assert.Equal(new[] { "1", "2" }, Texts(written, "/Root/Parts/Part/Number"));
            Assert.Equal(new[] { "1" }, Texts(written, "/Root/Counts/a/Value"));
        }

        [Fact]
        public void SerializableDictionary_reads_back_empty_and_null_entries_and_indexes_by_position()
        {
            TestClass sample = new TestClass();
            sample.Liste["Seek0"].Liste.Clear();
            // An inner dictionary emptied by Clear and a null value both have to survive the round
            // trip.
            sample.Liste["Seek1"].Liste["sdf"] = null;
            XmlSerializer serializer = new XmlSerializer(typeof(TestClass));
            StringWriter text = new StringWriter();
            serializer.Serialize(text, sample);

            TestClass back = (TestClass)serializer.Deserialize(new StringReader(text.ToString()));
            Assert.Equal(20, back.Liste.Count);
            Assert.Empty(back.Liste["Seek0"].Liste);
            Assert.Equal(4, back.Liste["Seek1"].Liste.Count);
            Assert.Null(back.Liste["Seek1"].Liste["sdf"]);

            // A self-closing <Liste /> has no end tag. ReadXml must still consume it and leave the
            // reader on the next sibling.
            XmlReader reader = XmlReader.Create(new StringReader("<Root><Liste /><Next /></Root>"));
            reader.ReadStartElement("Root");
            new SerializableDictionary<string, string>().ReadXml(reader);
            Assert.True(reader.IsStartElement("Next"));

            // The int indexer addresses entries by position, in insertion order: index 1 is the
            // entry with key "sdf", and index 0 holds "totopouet".
            back.Liste["Seek2"].Liste[1] = "changed";
            Assert.Equal("changed", back.Liste["Seek2"].Liste["sdf"]);
            Assert.Equal("totopouet", back.Liste["Seek2"].Liste[0]);
        }

        [Fact]
        public void TypeConverter_changes_strings_and_primitives()
        {
            Guid id = Guid.NewGuid();
            // Results come back as object, so Equal compares the boxed values, such as 42 against
            // a boxed int.
            Assert.Equal(42, TypeConverter.ChangeType("42", typeof(int)));
            Assert.Equal(id, TypeConverter.ChangeType(id.ToString(), typeof(Guid)));
            Assert.Equal(3.0, TypeConverter.ChangeType(3, typeof(double)));
            // A string aimed at Vector is expected to come back unchanged, not converted.
            Assert.Equal("text", TypeConverter.ChangeType("text", typeof(Vector)));
        }
    }
}
