// Stand-in for the Cyvovan table schema and its XML form:
// <Schema><AccessGroup name=".."><ColumnFamily id=".." generation=".."><Name>..</Name></ColumnFamily>..</AccessGroup>..</Schema>
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Cyvovan.Xml
{
    public sealed class TableSchema
    {
        public List<AccessGroup> AccessGroups { get; } = new List<AccessGroup>();

        public static TableSchema Parse(string xml)
        {
            var schema = new TableSchema();
            schema.AccessGroups.AddRange(XElement.Parse(xml).Elements("AccessGroup").Select(AccessGroup.FromXml));
            return schema;
        }

        public override string ToString()
        {
            return new XElement("Schema", this.AccessGroups.Select(a => a.ToXml())).ToString(SaveOptions.DisableFormatting);
        }
    }
}
