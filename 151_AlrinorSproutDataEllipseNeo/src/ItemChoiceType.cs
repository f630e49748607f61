using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.EllipseNeo
{
    [GeneratedCode("System.Xml", "4.6.1067.0")]
    [Serializable]
    [XmlType(Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0", IncludeInSchema=false)]
    public enum ItemChoiceType {
        
        G,
        
        R,
        
        E,
        
        C,
        
        J,
    }
}
