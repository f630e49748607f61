using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.EllipseNeo
{
    [Serializable]
    [GeneratedCode("System.Xml", "4.6.1067.0")]
    [XmlType(Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
    [XmlRoot(Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0", IsNullable=false)]
    public enum DimensionType
    {
        
        [XmlEnum("0")]
        Invalid,
        
        [XmlEnum("1")]
        dim1D,
        
        [XmlEnum("2")]
        dim2D,
        
        [XmlEnum("3")]
        dim3D,
    }
}
