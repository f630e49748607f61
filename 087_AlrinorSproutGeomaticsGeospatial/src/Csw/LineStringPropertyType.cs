using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Csw;

/// <remarks/>
[GeneratedCode("System.Xml", "4.7.2102.0")]
[Serializable]
[DesignerCategory("code")]
[XmlType(Namespace = "http://www.opengis.net/gml")]
public class LineStringPropertyType
{
    private LineStringType lineStringField;

    private string remoteSchemaField;

    /// <remarks/>
    public LineStringType LineString
    {
        get => this.lineStringField;
        set => this.lineStringField = value;
    }

    /// <remarks/>
    [XmlAttribute(Form = XmlSchemaForm.Qualified, DataType = "anyURI")]
    public string remoteSchema
    {
        get => this.remoteSchemaField;
        set => this.remoteSchemaField = value;
    }
}
