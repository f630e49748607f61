namespace Alrinor.Sprout.Data.InframodelXml.V400 {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public class PipeNetworksFeature : InframodelAbstractFeatureType {
        
        private PipeNetworksFeatureProperty[] propertyField;
        
        private DocFileRef[] docFileRefField;
        
        private Feature[] featureField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Property", Order=0)]
        public PipeNetworksFeatureProperty[] Property {
            get {
                return this.propertyField;
            }
            set {
                this.propertyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("DocFileRef", Order=1)]
        public DocFileRef[] DocFileRef {
            get {
                return this.docFileRefField;
            }
            set {
                this.docFileRefField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Feature", Order=2)]
        public Feature[] Feature {
            get {
                return this.featureField;
            }
            set {
                this.featureField = value;
            }
        }

        /// <remarks/>
        public bool PropertySpecified {
            get {
                return !object.Equals(this.propertyField, null);
            }
        }

        /// <remarks/>
        public bool DocFileRefSpecified {
            get {
                return !object.Equals(this.docFileRefField, null);
            }
        }

        /// <remarks/>
        public bool FeatureSpecified {
            get {
                return !object.Equals(this.featureField, null);
            }
        }
    }
}
