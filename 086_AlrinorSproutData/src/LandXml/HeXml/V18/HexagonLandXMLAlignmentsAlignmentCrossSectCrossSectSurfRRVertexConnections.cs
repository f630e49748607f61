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
public class HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurfRRVertexConnections {
    private string rRVertexInterpolateField;

    private string rRVertexLinkField;

    private string rRVertexContinueField;

    /// <remarks/>
    [XmlElement(Order = 0)]
    public string RRVertexInterpolate {
        get => rRVertexInterpolateField;
        set => rRVertexInterpolateField = value;
    }

    /// <remarks/>
    [XmlElement(Order = 1)]
    public string RRVertexLink {
        get => rRVertexLinkField;
        set => rRVertexLinkField = value;
    }

    /// <remarks/>
    [XmlElement(Order = 2)]
    public string RRVertexContinue {
        get => rRVertexContinueField;
        set => rRVertexContinueField = value;
    }
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string RRVertexAssembly { get; set; }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string RRVertexPoint { get; set; }
}
