using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.EllipseNeo

{
    [GeneratedCode("System.Xml", "4.6.1067.0")]
    [XmlType(Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
    [XmlRoot(Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0", IsNullable=false)]
    [Serializable]
    public enum PointClass {
        
        [XmlEnum("1")]
        EstimatedPoint = 1,
        
        [XmlEnum("2")]
        NavigatedPoint,
        
        [XmlEnum("3")]
        SinglePoint,
        
        [XmlEnum("4")]
        MeasuredPoint,
        
        [XmlEnum("5")]
        MeanPoint,
        
        [XmlEnum("6")]
        ReferencePoint,
        
        [XmlEnum("7")]
        AdjustedPoint,
        
        [XmlEnum("8")]
        ControlPoint,
    }
}
