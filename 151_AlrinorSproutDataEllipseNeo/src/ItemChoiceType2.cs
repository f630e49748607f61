using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.EllipseNeo

{
    [GeneratedCode("System.Xml", "4.6.1067.0")]
    [XmlType(Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0", IncludeInSchema=false)]
    [Serializable]
    public enum ItemChoiceType2 {
        
        G,
        
        R,
    }
}
