using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.InframodelXml.V301
{
    [XmlType(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-3.0.1")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [Serializable]
    [XmlRoot(Namespace = "http://www.inframodel.fi/inframodel-3.0.1", IsNullable = false)]
    public class AlignmentCoordGeomLineFeature : InframodelAbstractFeatureType
    {
        private AlignmentCoordGeomLineFeatureProperty[] propertyField;

        private DocFileRef[] docFileRefField;

        private FeatureType[] featureField;

        [XmlElement("Property", Order = 0)]
        public AlignmentCoordGeomLineFeatureProperty[] Property
        {
            get
            {
                return propertyField;
            }
            set
            {
                propertyField = value;
            }
        }

        [XmlElement("DocFileRef", Order = 1)]
        public DocFileRef[] DocFileRef
        {
            get
            {
                return docFileRefField;
            }
            set
            {
                docFileRefField = value;
            }
        }

        [XmlElement("Feature", Order = 2)]
        public FeatureType[] Feature
        {
            get
            {
                return featureField;
            }
            set
            {
                featureField = value;
            }
        }

        public bool PropertySpecified => !object.Equals(propertyField, null);

        public bool DocFileRefSpecified => !object.Equals(docFileRefField, null);

        public bool FeatureSpecified => !object.Equals(featureField, null);
    }
}
