using System;
using System.Xml;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Csw;

[XmlType(Namespace="http://www.opengis.net/cat/csw/2.0.2")]
[System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.7.2102.0")]
[System.ComponentModel.DesignerCategory("code")]
[Serializable]
public class SchemaComponentType
{
    private System.Xml.XmlNode[] anyField;

    private string targetNamespaceField;

    private string parentSchemaField;

    private string schemaLanguageField;

    [XmlAnyElement]
    [XmlText]
    public XmlNode[] Any
    {
        get
        {
            return this.anyField;
        }
        set
        {
            this.anyField = value;
        }
    }

    [XmlAttribute(DataType="anyURI")]
    public string targetNamespace
    {
        get
        {
            return this.targetNamespaceField;
        }
        set
        {
            this.targetNamespaceField = value;
        }
    }

    [XmlAttribute(DataType="anyURI")]
    public string parentSchema
    {
        get
        {
            return this.parentSchemaField;
        }
        set
        {
            this.parentSchemaField = value;
        }
    }

    [XmlAttribute(DataType="anyURI")]
    public string schemaLanguage
    {
        get
        {
            return this.schemaLanguageField;
        }
        set
        {
            this.schemaLanguageField = value;
        }
    }
}
