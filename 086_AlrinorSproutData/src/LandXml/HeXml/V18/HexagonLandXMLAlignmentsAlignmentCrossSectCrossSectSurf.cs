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
public class HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurf {
    private string rRVertexNameField;

    private HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurfRRVertexConnections rRVertexConnectionsField;

    private string nameField;

    /// <remarks/>
    [XmlElement(Order = 0)]
    public string RRVertexName {
        get => rRVertexNameField;
        set => rRVertexNameField = value;
    }

    /// <remarks/>
    [XmlElement(Order = 1)]
    public HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurfRRVertexConnections RRVertexConnections {
        get => rRVertexConnectionsField;
        set => rRVertexConnectionsField = value;
    }

    /// <remarks/>
    [XmlAttribute]
    public string name {
        get => nameField;
        set => nameField = value;
    }
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string roadName { get; set; }

    [System.Xml.Serialization.XmlElementAttribute("Item", Order=2)]
    public object Item { get; set; }
}
