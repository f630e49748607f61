/*
 * Round-trips small object graphs through the XML serializer, using a type resolver that registers
 * the test types under one namespace. Drawing and Layout expose get-only collections marked with
 * Content visibility, so on reading the items must go into the collection that already exists.
 * ShapeSet checks that this works for a custom ICollection as well as for List. The third test
 * edits the written XML to place an empty collection element ahead of Main.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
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

        /// <summary>
        /// Content visibility has the serializer write the list's items; with no setter, reading
        /// can only fill the list created by the initializer.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public List<Shape> Shapes { get; } = new List<Shape>();
    }

    public class ShapeSet : ICollection<Shape>
    {
        /// <summary>
        /// Every member forwards to this list, so items keep the order in which they were added.
        /// </summary>
        private readonly List<Shape> items = new List<Shape>();

        public int Count { get { return this.items.Count; } }

        public bool IsReadOnly { get { return false; } }

        public void Add(Shape item) { this.items.Add(item); }

        public void Clear() { this.items.Clear(); }

        public bool Contains(Shape item) { return this.items.Contains(item); }

        public void CopyTo(Shape[] array, int arrayIndex) { this.items.CopyTo(array, arrayIndex); }

        public bool Remove(Shape item) { return this.items.Remove(item); }

        public IEnumerator<Shape> GetEnumerator() { return this.items.GetEnumerator(); }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return this.items.GetEnumerator(); }
    }

    public class Layout
    {
        public string Title { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ShapeSet Shapes { get; } = new ShapeSet();
    }

    public class XmlSerializerTests
    {
        /// <summary>
        /// Serves as the default namespace, as the namespace of the registered types, and as the
        /// document namespace passed to Serialize.
        /// </summary>
        private const string Ns = "urn:drawing";

        [Fact]
        public void ObjectGraphRoundTripsThroughXml()
        {
            // Registers Drawing and Shape under the same namespace that is also made the default.
            var resolver = new TypeResolver().RegisterDefaultNamespace(Ns).RegisterTypes(new[] { typeof(Drawing), typeof(Shape) }, Ns, true);
            var serializer = new XmlSerializer(new SerializationSettings { TypeResolver = resolver });
            var drawing = new Drawing { Title = "Plan", Scale = 0.5, Main = new Shape { Name = "Frame", Sides = 4 } };
            drawing.Shapes.Add(new Shape { Name = "Roof", Sides = 3 });
            drawing.Shapes.Add(new Shape { Name = "Door", Sides = 4 });

            var stream = new MemoryStream();
            serializer.Serialize(stream, drawing, Ns);
            // Rewinds the stream so that Deserialize reads from the start of what was just
            // written.
            stream.Position = 0;
            var read = (Drawing)serializer.Deserialize(stream);

            Assert.Equal("Plan", read.Title);
            Assert.Equal(0.5, read.Scale);
            Assert.Equal("Frame", read.Main.Name);
            Assert.Equal(4, read.Main.Sides);
            // Item order is kept: Roof, then Door.
            Assert.Equal(new[] { "Roof", "Door" }, read.Shapes.ConvertAll(s => s.Name));
            Assert.Equal(3, read.Shapes[0].Sides);
        }

        [Fact]
        public void ItemsOfACollectionClassRoundTripThroughXml()
        {
            var resolver = new TypeResolver().RegisterDefaultNamespace(Ns).RegisterTypes(new[] { typeof(Layout), typeof(Shape) }, Ns, true);
            var serializer = new XmlSerializer(new SerializationSettings { TypeResolver = resolver });
            var layout = new Layout { Title = "Plan" };
            layout.Shapes.Add(new Shape { Name = "Roof", Sides = 3 });
            layout.Shapes.Add(new Shape { Name = "Door", Sides = 4 });

            var stream = new MemoryStream();
            serializer.Serialize(stream, layout, Ns);
            stream.Position = 0;
            var read = (Layout)serializer.Deserialize(stream);

            Assert.Equal(new[] { "Roof", "Door" }, read.Shapes.Select(s => s.Name));
            // The first item read back is Roof with 3 sides, so both order and values survive the
            // custom collection.
            Assert.Equal(3, read.Shapes.First().Sides);
        }

        [Fact]
        public void EmptyCollectionElementLeavesTheFollowingPropertiesIntact()
        {
            var resolver = new TypeResolver().RegisterDefaultNamespace(Ns).RegisterTypes(new[] { typeof(Drawing), typeof(Shape) }, Ns, true);
            var serializer = new XmlSerializer(new SerializationSettings { TypeResolver = resolver });
            var drawing = new Drawing { Title = "Plan", Main = new Shape { Name = "Frame", Sides = 4 } };

            var stream = new MemoryStream();
            serializer.Serialize(stream, drawing, Ns);
            stream.Position = 0;
            // Reading from the rewound position gives the whole written document as text.
            var xml = new StreamReader(stream).ReadToEnd();
            // Inserts a self-closing, empty Shapes element just before Main, so the reader must
            // close the empty collection without consuming the Main element that follows.
            var read = (Drawing)serializer.Deserialize(new StringReader(xml.Replace("<Main>", "<Shapes /><Main>")));

            // Shapes stays empty, and Main is still read with its name and number of sides.
            Assert.Empty(read.Shapes);
            Assert.Equal("Frame", read.Main.Name);
            Assert.Equal(4, read.Main.Sides);
        }
    }
}
