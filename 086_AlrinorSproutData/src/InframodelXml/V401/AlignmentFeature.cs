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
public class AlignmentFeature : InframodelAbstractFeatureType
{
    private AlignmentFeatureProperty[] propertyField;
    private DocFileRef[] docFileRefField;
    private Feature[] featureField;

    [XmlElement("Property", Order = 0)]
    public AlignmentFeatureProperty[] Property
    {
        get => propertyField;
        set => propertyField = value;
    }

    [XmlElement("DocFileRef", Order = 1)]
    public DocFileRef[] DocFileRef
    {
        get => docFileRefField;
        set => docFileRefField = value;
    }

    [XmlElement("Feature", Order = 2)]
    public Feature[] Feature
    {
        get => featureField;
        set => featureField = value;
    }

    public bool PropertySpecified => !Equals((object) propertyField, null);

    public bool DocFileRefSpecified => !Equals((object) docFileRefField, null);

    public bool FeatureSpecified => !Equals((object) featureField, null);
}
#pragma warning restore CS1591
