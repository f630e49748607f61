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
[XmlRoot("Property", Namespace = "http://www.opengis.net/wfs/2.0", IsNullable = false)]
public class PropertyType
{
    private PropertyTypeValueReference valueReferenceField;

    private object valueField;

    public PropertyType()
    {
        valueReferenceField = new PropertyTypeValueReference();
    }

    [XmlElement(Order = 0)]
    public PropertyTypeValueReference ValueReference
    {
        get
        {
            return valueReferenceField;
        }
        set
        {
            valueReferenceField = value;
        }
    }

    [XmlElement(Order = 1)]
    public object Value
    {
        get
        {
            return valueField;
        }
        set
        {
            valueField = value;
        }
    }

    [XmlIgnore]
    public bool ValueReferenceSpecified => !object.Equals(valueReferenceField, null);

    [XmlIgnore]
    public bool ValueSpecified => !object.Equals(valueField, null);
}
