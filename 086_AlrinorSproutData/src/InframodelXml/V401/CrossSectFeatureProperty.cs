using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.InframodelXml.V401;

#pragma warning disable CS1591
[DesignerCategory("code")]
[XmlType(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-4.0.1")]
[XmlRoot(Namespace = "http://www.inframodel.fi/inframodel-4.0.1", IsNullable = false)]
[Serializable]
[DebuggerStepThrough]
[GeneratedCode("System.Xml", "4.7.2117.0")]
public class CrossSectFeatureProperty
{
    private InframodelCrossSectLabelType labelField;
    private string valueField;

    [XmlAttribute]
    public InframodelCrossSectLabelType label
    {
        get => labelField;
        set => labelField = value;
    }

    [XmlAttribute]
    public string value
    {
        get => valueField;
        set => valueField = value;
    }

    public bool labelSpecified => !Equals((object) labelField, null);

    public bool valueSpecified => !Equals((object) valueField, null);
}
#pragma warning restore CS1591
