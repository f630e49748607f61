// Stand-in for an access group of a Cyvovan table schema: column families stored together.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Cyvovan.Xml
{
    public sealed class AccessGroup
    {
        public string Name { get; set; }

        public List<ColumnFamily> ColumnFamilies { get; } = new List<ColumnFamily>();

        internal static AccessGroup FromXml(XElement element)
        {
            var group = new AccessGroup { Name = (string)element.Attribute("name") };
            group.ColumnFamilies.AddRange(element.Elements("ColumnFamily").Select(ColumnFamily.FromXml));
            return group;
        }

        internal XElement ToXml()
        {
            return new XElement("AccessGroup", this.Name == null ? null : new XAttribute("name", this.Name), this.ColumnFamilies.Select(c => c.ToXml()));
        }
    }
}
