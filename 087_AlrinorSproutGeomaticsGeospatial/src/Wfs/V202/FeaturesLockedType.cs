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
public class FeaturesLockedType
{
    private ResourceIdType[] resourceIdField;

    [XmlElement("ResourceId", Namespace = "http://www.opengis.net/fes/2.0", Order = 0)]
    public ResourceIdType[] ResourceId
    {
        get
        {
            return resourceIdField;
        }
        set
        {
            resourceIdField = value;
        }
    }

    [XmlIgnore]
    public bool ResourceIdSpecified => !object.Equals(resourceIdField, null);
}
