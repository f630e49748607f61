using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;
using Alrinor.Sprout.Data.LandXml.V12;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V18;

/// <remarks/>
[GeneratedCode("System.Xml", "4.6.1590.0")]
[Serializable]
[DesignerCategory("code")]
[XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.8")]
[XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.8", IsNullable = false)]
public class HexagonLandXMLAlignmentsAlignmentTunnelProfilesTunnelProfileTunnelProfileLayer {
    private HexagonLandXMLAlignmentsAlignmentTunnelProfilesTunnelProfileTunnelProfileLayerTunnelCoordGeom
        tunnelCoordGeomField;

    private string nameField;

    private string descField;

    private stateType stateField;

    private bool stateFieldSpecified;

    /// <remarks/>
    [XmlElement(Order = 0)]
    public HexagonLandXMLAlignmentsAlignmentTunnelProfilesTunnelProfileTunnelProfileLayerTunnelCoordGeom
        TunnelCoordGeom {
        get => tunnelCoordGeomField;
        set => tunnelCoordGeomField = value;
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

    /// <remarks/>
    [XmlAttribute]
    public stateType state {
        get => stateField;
        set => stateField = value;
    }

    /// <remarks/>
    [XmlIgnore]
    public bool stateSpecified {
        get => stateFieldSpecified;
        set => stateFieldSpecified = value;
    }
}
