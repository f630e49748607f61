using System;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Csw;

[XmlType(Namespace="http://www.opengis.net/cat/csw/2.0.2")]
[Serializable]
[System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.7.2102.0")]
[System.ComponentModel.DesignerCategory("code")]
public class RequestStatusType
{
    private System.DateTime timestampField;

    private bool timestampFieldSpecified;

    [XmlAttribute]
    public System.DateTime timestamp
    {
        get
        {
            return this.timestampField;
        }
        set
        {
            this.timestampField = value;
        }
    }

    [XmlIgnore]
    public bool timestampSpecified
    {
        get
        {
            return this.timestampFieldSpecified;
        }
        set
        {
            this.timestampFieldSpecified = value;
        }
    }
}
