using System;
using System.Xml;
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
        [Fact]
        public void Serializer3_reads_back_what_it_writes()
        {
            Serializer3 serializer = new Serializer3();
            serializer.serialize(new Size(0.2, 0.5, 1.5), "serializer3_size.xml");
            Size size = (Size)serializer.deserialize(typeof(Size), "serializer3_size.xml");
            Assert.Equal(new[] { 0.2, 0.5, 1.5 }, new[] { size.Length, size.Height, size.Width });

            Guid owner = Guid.NewGuid();
            serializer.serialize(new TransformComponent(owner, new Vector(1.5, -2, 3, 1)), "serializer3_transform.xml");
            TransformComponent transform = (TransformComponent)serializer.deserialize(typeof(TransformComponent), "serializer3_transform.xml");
            Assert.Equal(owner, transform.Owner);
            Assert.Equal(new Vector(1.5, -2, 3, 1), transform.Position);
        }

        [Fact]
        public void Serializer_and_Serializer2_write_the_values_of_a_size()
        {
            new Serializer(typeof(Size)).serialize(new Size(0.2, 0.5, 1.5), "serializer_size.xml");
            XmlDocument written = new XmlDocument();
            written.Load("serializer_size.xml");
            XmlElement size = (XmlElement)written.SelectSingleNode("/Root/Size");
            Assert.Equal(new[] { "0.2", "0.5", "1.5" }, new[] { size.GetAttribute("Length"), size.GetAttribute("Height"), size.GetAttribute("Width") });

            new Serializer2(typeof(Size)).serialize(new Size(0.2, 0.5, 1.5), "serializer2_size.xml");
            written.Load("serializer2_size.xml");
            Assert.Equal("0.2", written.SelectSingleNode("/Root/Length").InnerText);
            Assert.Equal("0.5", written.SelectSingleNode("/Root/Height").InnerText);
            Assert.Equal("1.5", written.SelectSingleNode("/Root/Width").InnerText);
        }

        [Fact]
        public void TypeConverter_changes_strings_and_primitives()
        {
            Guid id = Guid.NewGuid();
            Assert.Equal(42, TypeConverter.ChangeType("42", typeof(int)));
            Assert.Equal(id, TypeConverter.ChangeType(id.ToString(), typeof(Guid)));
            Assert.Equal(3.0, TypeConverter.ChangeType(3, typeof(double)));
            Assert.Equal("text", TypeConverter.ChangeType("text", typeof(Vector)));
        }
    }
}
