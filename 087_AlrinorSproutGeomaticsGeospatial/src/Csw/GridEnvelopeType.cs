using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Csw;

/// <remarks/>
[GeneratedCode("System.Xml", "4.7.2102.0")]
[Serializable]
[DesignerCategory("code")]
[XmlType(Namespace = "http://www.opengis.net/gml")]
public class GridEnvelopeType
{
    private string lowField;

    private string highField;

    /// <remarks/>
    public string low
    {
        get => this.lowField;
        set => this.lowField = value;
    }

    /// <remarks/>
    public string high
    {
        get => this.highField;
        set => this.highField = value;
    }
}
