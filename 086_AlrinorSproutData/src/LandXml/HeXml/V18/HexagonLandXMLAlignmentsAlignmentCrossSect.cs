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
public class HexagonLandXMLAlignmentsAlignmentCrossSect {
    private HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurf[] crossSectSurfField;

    private double staField;

    /// <remarks/>
    [XmlElement("CrossSectSurf", Order = 0)]
    public HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurf[] CrossSectSurf {
        get => crossSectSurfField;
        set => crossSectSurfField = value;
    }

    /// <remarks/>
    [XmlAttribute]
    public double sta {
        get => staField;
        set => staField = value;
    }
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string id { get; set; }

    [System.Xml.Serialization.XmlElementAttribute("Items", Order=1)]
    public object[] Items { get; set; }
}
