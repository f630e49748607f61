using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V202;

[Serializable]
[DebuggerStepThrough]
[DesignerCategory("code")]
[GeneratedCode("System.Xml", "4.7.2117.0")]
[XmlType(AnonymousType = true, Namespace = "http://www.opengis.net/wfs/2.0")]
public class PropertyTypeValueReference
{
    private UpdateActionType actionField;

    private string valueField;

    public PropertyTypeValueReference()
    {
        actionField = UpdateActionType.replace;
    }

    [XmlAttribute]
    [DefaultValue(UpdateActionType.replace)]
    public UpdateActionType action
    {
        get
        {
            return actionField;
        }
        set
        {
            actionField = value;
        }
    }

    [XmlText]
    public string Value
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
    public bool actionSpecified => !object.Equals(actionField, null);

    [XmlIgnore]
    public bool ValueSpecified => !object.Equals(valueField, null);
}
