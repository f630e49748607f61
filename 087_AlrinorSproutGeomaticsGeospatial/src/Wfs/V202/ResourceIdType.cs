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
[XmlType(Namespace = "http://www.opengis.net/fes/2.0")]
public class ResourceIdType : AbstractIdType
{
    private string ridField;

    private string previousRidField;

    private string versionField;

    private DateTime startDateField;

    private bool startDateFieldSpecified;

    private DateTime endDateField;

    private bool endDateFieldSpecified;

    [XmlAttribute]
    public string rid
    {
        get
        {
            return ridField;
        }
        set
        {
            ridField = value;
        }
    }

    [XmlAttribute]
    public string previousRid
    {
        get
        {
            return previousRidField;
        }
        set
        {
            previousRidField = value;
        }
    }

    [XmlAttribute]
    public string version
    {
        get
        {
            return versionField;
        }
        set
        {
            versionField = value;
        }
    }

    [XmlAttribute]
    public DateTime startDate
    {
        get
        {
            return startDateField;
        }
        set
        {
            startDateField = value;
        }
    }

    [XmlIgnore]
    public bool startDateSpecified
    {
        get
        {
            return startDateFieldSpecified;
        }
        set
        {
            startDateFieldSpecified = value;
        }
    }

    [XmlAttribute]
    public DateTime endDate
    {
        get
        {
            return endDateField;
        }
        set
        {
            endDateField = value;
        }
    }

    [XmlIgnore]
    public bool endDateSpecified
    {
        get
        {
            return endDateFieldSpecified;
        }
        set
        {
            endDateFieldSpecified = value;
        }
    }

    [XmlIgnore]
    public bool ridSpecified => !object.Equals(ridField, null);

    [XmlIgnore]
    public bool previousRidSpecified => !object.Equals(previousRidField, null);

    [XmlIgnore]
    public bool versionSpecified => !object.Equals(versionField, null);
}
