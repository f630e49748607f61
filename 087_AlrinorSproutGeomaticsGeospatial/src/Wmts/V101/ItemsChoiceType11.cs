using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts.V101
{
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://www.opengis.net/gml", IncludeInSchema=false)]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    public enum ItemsChoiceType11 {
        
        Boolean,
        
        BooleanList,
        
        Category,
        
        CategoryExtent,
        
        CategoryList,
        
        CompositeValue,
        
        Count,
        
        CountExtent,
        
        CountList,
        
        Null,
        
        Quantity,
        
        QuantityExtent,
        
        QuantityList,
        
        _Object,
    }
}
