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
public class HexagonLandXMLAlignmentsAlignmentDisplayAttributes {
    private string lineNameField;

    private string lineColorField;

    private string lineWidthField;

    private LineStyleType lineStyleField;

    /// <remarks/>
    [XmlAttribute]
    public string lineName {
        get => lineNameField;
        set => lineNameField = value;
    }

    /// <remarks/>
    [XmlAttribute]
    public string lineColor {
        get => lineColorField;
        set => lineColorField = value;
    }

    /// <remarks/>
    [XmlAttribute(DataType = "integer")]
    public string lineWidth {
        get => lineWidthField;
        set => lineWidthField = value;
    }

    /// <remarks/>
    [XmlAttribute]
    public LineStyleType lineStyle {
        get => lineStyleField;
        set => lineStyleField = value;
    }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string name { get; set; }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string width { get; set; }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string overrideScale { get; set; }
}
