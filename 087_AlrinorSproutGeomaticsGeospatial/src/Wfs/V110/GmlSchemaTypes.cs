// GML 3.1.1 / Filter Encoding 1.1 schema classes that the generated schema files of this namespace derive from or name
// and that no file held: plainest XmlSerializer form, only the type names (the files read no members of them).
using System;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V110
{
    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class MeasureOrNullListType
    {
    }

    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class CategoryExtentType : CodeOrNullListType
    {
    }

    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class QuantityExtentType : MeasureOrNullListType
    {
    }

    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class BooleanPropertyType : ValuePropertyType
    {
    }

    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class CategoryPropertyType : ValuePropertyType
    {
    }

    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class CountPropertyType : ValuePropertyType
    {
    }

    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class QuantityPropertyType : ValuePropertyType
    {
    }

    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class ScalarValuePropertyType : ValuePropertyType
    {
    }

    [Serializable]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class ValueArrayPropertyType
    {
    }
}
