// Stand-in for a column family of a Cyvovan table schema; a missing generation reads as 0.
using System.Xml.Linq;

namespace Cyvovan.Xml
{
    public sealed class ColumnFamily
    {
        public string Name { get; set; }

        public int Id { get; set; }

        /// <summary>Whether the schema gives the column family's id.</summary>
        public bool IdSpecified { get; set; }

        public int Generation { get; set; }

        internal static ColumnFamily FromXml(XElement element)
        {
            var id = (int?)element.Attribute("id");
            return new ColumnFamily
            {
                Name = (string)element.Element("Name"),
                Id = id ?? 0,
                IdSpecified = id.HasValue,
                Generation = (int?)element.Attribute("generation") ?? 0
            };
        }

        internal XElement ToXml()
        {
            return new XElement(
                "ColumnFamily",
                this.IdSpecified ? new XAttribute("id", this.Id) : null,
                new XAttribute("generation", this.Generation),
                new XElement("Name", this.Name));
        }
    }
}
