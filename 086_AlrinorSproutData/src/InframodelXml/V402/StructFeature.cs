namespace Alrinor.Sprout.Data.InframodelXml.V402 {
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    public class StructFeature : InframodelAbstractFeatureType {
        private StructFeatureProperty[] propertyField;
        private DocFileRef[] docFileRefField;
        private Feature[] featureField;

        [System.Xml.Serialization.XmlElementAttribute("Property", Order=0)]
        public StructFeatureProperty[] Property
        {
            get
            {
                return this.propertyField;
            }
            set
            {
                this.propertyField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("DocFileRef", Order=1)]
        public DocFileRef[] DocFileRef
        {
            get
            {
                return this.docFileRefField;
            }
            set
            {
                this.docFileRefField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Feature", Order=2)]
        public Feature[] Feature
        {
            get
            {
                return this.featureField;
            }
            set
            {
                this.featureField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PropertySpecified {
            get {
                return !object.Equals(propertyField,null);
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DocFileRefSpecified {
            get {
                return !object.Equals(docFileRefField,null);
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FeatureSpecified {
            get {
                return !object.Equals(featureField,null);
            }
        }
    }
}
