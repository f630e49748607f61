using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.EllipseNeo

{
    [GeneratedCode("System.Xml", "4.6.1067.0")]
    [XmlType(Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
    [XmlRoot(Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0", IsNullable=false)]
    [Serializable]
    public enum PointSubClass {
        
        [XmlEnum("0")]
        NoSubClass,
        
        [XmlEnum("1")]
        MOVE3HeightOnly,
        
        [XmlEnum("2")]
        MOVE3PositionOnly,
        
        [XmlEnum("3")]
        MOVE3PositionAndHeight,
        
        [XmlEnum("4")]
        CodeSolution,
        
        [XmlEnum("5")]
        PhaseSolution,
        
        [XmlEnum("6")]
        PhaseFloatSolution,
        
        [XmlEnum("7")]
        PhaseFixedSolution,
        
        [XmlEnum("8")]
        COGOSolution,
        
        [XmlEnum("9")]
        FixedWeighted,
        
        [XmlEnum("10")]
        FixedInHeightOnly,
        
        [XmlEnum("11")]
        FixedInPositionOnly,
        
        [XmlEnum("12")]
        FixedInPositionAndHeight,
        
        [XmlEnum("13")]
        HiddenPointSolution,
        
        [XmlEnum("14")]
        LevelProcessed,
        
        [XmlEnum("15")]
        PhaseXRTKSolution,
    }
}
