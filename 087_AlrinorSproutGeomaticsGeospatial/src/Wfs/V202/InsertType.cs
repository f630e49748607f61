using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V202;

[GeneratedCode("System.Xml", "4.7.2117.0")]
[Serializable]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(Namespace = "http://www.opengis.net/wfs/2.0")]
[XmlRoot("Insert", Namespace = "http://www.opengis.net/wfs/2.0", IsNullable = false)]
public class InsertType : AbstractTransactionActionType
{
    private XmlElement[] anyField;

    private string inputFormatField;

    private string srsNameField;

    public InsertType()
    {
        inputFormatField = "application/gml+xml; version=3.2";
    }

    [XmlAnyElement(Order = 0)]
    public XmlElement[] Any
    {
        get
        {
            return anyField;
        }
        set
        {
            anyField = value;
        }
    }

    [XmlAttribute]
    [DefaultValue("application/gml+xml; version=3.2")]
    public string inputFormat
    {
        get
        {
            return inputFormatField;
        }
        set
        {
            inputFormatField = value;
        }
    }

    [XmlAttribute(DataType = "anyURI")]
    public string srsName
    {
        get
        {
            return srsNameField;
        }
        set
        {
            srsNameField = value;
        }
    }

    [XmlIgnore]
    public bool AnySpecified => !object.Equals(anyField, null);

    [XmlIgnore]
    public bool inputFormatSpecified => !object.Equals(inputFormatField, null);

    [XmlIgnore]
    public bool srsNameSpecified => !object.Equals(srsNameField, null);
}
