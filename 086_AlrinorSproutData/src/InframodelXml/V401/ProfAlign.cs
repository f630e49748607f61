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
public class ProfAlign
{
    private object[] itemsField;
    private Feature[] featureField;
    private string nameField;
    private string descField;
    private stateType stateField;
    private bool stateFieldSpecified;

    [XmlElement("ParaCurve", typeof(ParaCurve), Order = 0)]
    [XmlElement("UnsymParaCurve", typeof(UnsymParaCurve), Order = 0)]
    [XmlElement("PVI", typeof(PVI), Order = 0)]
    [XmlElement("CircCurve", typeof(CircCurve), Order = 0)]
    public object[] Items
    {
        get => itemsField;
        set => itemsField = value;
    }

    [XmlElement("Feature", Order = 1)]
    public Feature[] Feature
    {
        get => featureField;
        set => featureField = value;
    }

    [XmlAttribute]
    public string name
    {
        get => nameField;
        set => nameField = value;
    }

    [XmlAttribute]
    public string desc
    {
        get => descField;
        set => descField = value;
    }

    [XmlAttribute]
    public stateType state
    {
        get => stateField;
        set => stateField = value;
    }

    [XmlIgnore]
    public bool stateSpecified
    {
        get => stateFieldSpecified;
        set => stateFieldSpecified = value;
    }

    public bool ItemsSpecified => !Equals((object) itemsField, null);

    public bool FeatureSpecified => !Equals((object) featureField, null);

    public bool nameSpecified => !Equals((object) nameField, null);

    public bool descSpecified => !Equals((object) descField, null);
}
#pragma warning restore CS1591
