// GML 3.1.1 / Filter Encoding 1.1 schema classes that the generated schema files of this namespace derive from or name
// and that no file held: plainest XmlSerializer form, only the type names (the files read no members of them).
using System;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts.V101
{
    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class TimePrimitivePropertyType
    {
    }
}
