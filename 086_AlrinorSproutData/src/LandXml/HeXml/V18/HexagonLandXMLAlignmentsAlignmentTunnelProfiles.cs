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
public class HexagonLandXMLAlignmentsAlignmentTunnelProfiles {
    private HexagonLandXMLAlignmentsAlignmentTunnelProfilesTunnelProfile[] tunnelProfileField;

    private HexagonLandXMLAlignmentsAlignmentTunnelProfilesRRTunnelLayer[] rRTunnelLayersField;

    private HexagonLandXMLAlignmentsAlignmentTunnelProfilesRRTunnelProfile[] rRTunnelProfilesField;

    private HexagonLandXMLAlignmentsAlignmentTunnelProfilesRRTunnelRotationTable[] rRTunnelRotationsField;

    private string nameField;

    private string descField;

    /// <remarks/>
    [XmlElement("TunnelProfile", Order = 0)]
    public HexagonLandXMLAlignmentsAlignmentTunnelProfilesTunnelProfile[] TunnelProfile {
        get => tunnelProfileField;
        set => tunnelProfileField = value;
    }

    /// <remarks/>
    [XmlArray(Order = 1)]
    [XmlArrayItem("RRTunnelLayer", IsNullable = false)]
    public HexagonLandXMLAlignmentsAlignmentTunnelProfilesRRTunnelLayer[] RRTunnelLayers {
        get => rRTunnelLayersField;
        set => rRTunnelLayersField = value;
    }

    /// <remarks/>
    [XmlArray(Order = 2)]
    [XmlArrayItem("RRTunnelProfile", IsNullable = false)]
    public HexagonLandXMLAlignmentsAlignmentTunnelProfilesRRTunnelProfile[] RRTunnelProfiles {
        get => rRTunnelProfilesField;
        set => rRTunnelProfilesField = value;
    }

    /// <remarks/>
    [XmlArray(Order = 3)]
    [XmlArrayItem("RRTunnelRotationTable", IsNullable = false)]
    public HexagonLandXMLAlignmentsAlignmentTunnelProfilesRRTunnelRotationTable[] RRTunnelRotations {
        get => rRTunnelRotationsField;
        set => rRTunnelRotationsField = value;
    }

    /// <remarks/>
    [XmlAttribute]
    public string name {
        get => nameField;
        set => nameField = value;
    }

    /// <remarks/>
    [XmlAttribute]
    public string desc {
        get => descField;
        set => descField = value;
    }
}
