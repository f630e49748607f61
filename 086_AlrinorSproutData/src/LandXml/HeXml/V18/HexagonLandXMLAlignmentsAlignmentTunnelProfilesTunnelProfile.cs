using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V18;

/// <remarks/>
[GeneratedCode("System.Xml", "4.6.1590.0")]
[Serializable]
[DesignerCategory("code")]
[XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.8")]
[XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.8", IsNullable = false)]
public class HexagonLandXMLAlignmentsAlignmentTunnelProfilesTunnelProfile {
    private HexagonLandXMLAlignmentsAlignmentTunnelProfilesTunnelProfileTunnelProfileLayer[]
        tunnelProfileLayerField;

    private double staField;

    /// <remarks/>
    [XmlElement("TunnelProfileLayer", Order = 0)]
    public HexagonLandXMLAlignmentsAlignmentTunnelProfilesTunnelProfileTunnelProfileLayer[] TunnelProfileLayer {
        get => tunnelProfileLayerField;
        set => tunnelProfileLayerField = value;
    }

    /// <remarks/>
    [XmlAttribute]
    public double sta {
        get => staField;
        set => staField = value;
    }
}
