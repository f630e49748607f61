using System;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Csw;

[XmlType(Namespace="http://www.opengis.net/cat/csw/2.0.2")]
[XmlRoot("Constraint", Namespace="http://www.opengis.net/cat/csw/2.0.2", IsNullable=false)]
[Serializable]
[System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.7.2102.0")]
[System.ComponentModel.DesignerCategory("code")]
public class QueryConstraintType
{
    private object itemField;

    private string versionField;

    [XmlElement("CqlText", typeof(string))]
    [XmlElement("Filter", typeof(FilterType), Namespace="http://www.opengis.net/ogc")]
    public object Item
    {
        get
        {
            return this.itemField;
        }
        set
        {
            this.itemField = value;
        }
    }

    [XmlAttribute]
    public string version
    {
        get
        {
            return this.versionField;
        }
        set
        {
            this.versionField = value;
        }
    }
}
