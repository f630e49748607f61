using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using Xunit;

namespace Telerik.Reporting.Xml.Tests
{
    public class Shape
    {
        public string Name { get; set; }

        public int Sides { get; set; }
    }

    public class Drawing
    {
        public string Title { get; set; }

        public double Scale { get; set; }

        public Shape Main { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public List<Shape> Shapes { get; } = new List<Shape>();
    }

    public class XmlSerializerTests
    {
        private const string Ns = "urn:drawing";

        [Fact]
        public void ObjectGraphRoundTripsThroughXml()
        {
            var resolver = new TypeResolver().RegisterDefaultNamespace(Ns).RegisterTypes(new[] { typeof(Drawing), typeof(Shape) }, Ns, true);
            var serializer = new XmlSerializer(new SerializationSettings { TypeResolver = resolver });
            var drawing = new Drawing { Title = "Plan", Scale = 0.5, Main = new Shape { Name = "Frame", Sides = 4 } };
            drawing.Shapes.Add(new Shape { Name = "Roof", Sides = 3 });
            drawing.Shapes.Add(new Shape { Name = "Door", Sides = 4 });

            var stream = new MemoryStream();
            serializer.Serialize(stream, drawing, Ns);
            stream.Position = 0;
            var read = (Drawing)serializer.Deserialize(stream);

            Assert.Equal("Plan", read.Title);
            Assert.Equal(0.5, read.Scale);
            Assert.Equal("Frame", read.Main.Name);
            Assert.Equal(4, read.Main.Sides);
            Assert.Equal(new[] { "Roof", "Door" }, read.Shapes.ConvertAll(s => s.Name));
            Assert.Equal(3, read.Shapes[0].Sides);
        }
    }
}
