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
public class HexagonLandXMLAlignmentsAlignment {
    private HexagonLandXMLAlignmentsAlignmentDisplayAttributes displayAttributesField;

    private HexagonLandXMLAlignmentsAlignmentCrossSect[] crossSectField;

    private HexagonLandXMLAlignmentsAlignmentTunnelProfiles tunnelProfilesField;

    private string nameField;

    /// <remarks/>
    [XmlElement(Order = 0)]
    public HexagonLandXMLAlignmentsAlignmentDisplayAttributes DisplayAttributes {
        get => displayAttributesField;
        set => displayAttributesField = value;
    }

    /// <remarks/>
    [XmlElement("CrossSect", Order = 1)]
    public HexagonLandXMLAlignmentsAlignmentCrossSect[] CrossSect {
        get => crossSectField;
        set => crossSectField = value;
    }

    /// <remarks/>
    [XmlElement(Order = 2)]
    public HexagonLandXMLAlignmentsAlignmentTunnelProfiles TunnelProfiles {
        get => tunnelProfilesField;
        set => tunnelProfilesField = value;
    }

    /// <remarks/>
    [XmlAttribute]
    public string name {
        get => nameField;
        set => nameField = value;
    }
    [System.Xml.Serialization.XmlElementAttribute("Items", Order=3)]
    public object[] Items { get; set; }
}
