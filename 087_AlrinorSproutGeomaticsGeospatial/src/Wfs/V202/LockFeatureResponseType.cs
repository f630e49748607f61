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
[XmlRoot("LockFeatureResponse", Namespace = "http://www.opengis.net/wfs/2.0", IsNullable = false)]
public class LockFeatureResponseType
{
    private FeaturesLockedType featuresLockedField;

    private FeaturesNotLockedType featuresNotLockedField;

    private string lockIdField;

    public LockFeatureResponseType()
    {
        featuresNotLockedField = new FeaturesNotLockedType();
        featuresLockedField = new FeaturesLockedType();
    }

    [XmlElement(Order = 0)]
    public FeaturesLockedType FeaturesLocked
    {
        get
        {
            return featuresLockedField;
        }
        set
        {
            featuresLockedField = value;
        }
    }

    [XmlElement(Order = 1)]
    public FeaturesNotLockedType FeaturesNotLocked
    {
        get
        {
            return featuresNotLockedField;
        }
        set
        {
            featuresNotLockedField = value;
        }
    }

    [XmlAttribute]
    public string lockId
    {
        get
        {
            return lockIdField;
        }
        set
        {
            lockIdField = value;
        }
    }

    [XmlIgnore]
    public bool FeaturesLockedSpecified => !Equals(featuresLockedField, null);

    [XmlIgnore]
    public bool FeaturesNotLockedSpecified => !object.Equals(featuresNotLockedField, null);

    [XmlIgnore]
    public bool lockIdSpecified => !object.Equals(lockIdField, null);
}
