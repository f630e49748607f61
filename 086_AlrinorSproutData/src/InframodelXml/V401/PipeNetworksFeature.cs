using System.Xml.Serialization;
using System.Diagnostics;
using System.ComponentModel;
using System;

// Inframodelin LandXml PipeNetworksFeature -määritelmä
namespace Alrinor.Sprout.Data.InframodelXml.V401 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [Serializable()]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-4.0.1")]
    [DesignerCategoryAttribute("code")]
    [DebuggerStepThroughAttribute()]
    [XmlRootAttribute(Namespace = "http://www.inframodel.fi/inframodel-4.0.1", IsNullable = false)]
    public class PipeNetworksFeature : InframodelAbstractFeatureType {
        
        private PipeNetworksFeatureProperty[] propertyField;
        
        private DocFileRef[] docFileRefField;
        
        private Feature[] featureField;
        
        [XmlElementAttribute("Property", Order=0)]
        public PipeNetworksFeatureProperty[] Property {
            get {
                return this.propertyField;
            }
            set {
                this.propertyField = value;
            }
        }
        
        [XmlElementAttribute("DocFileRef", Order=1)]
        public DocFileRef[] DocFileRef {
            get {
                return this.docFileRefField;
            }
            set {
                this.docFileRefField = value;
            }
        }
        
        [XmlElementAttribute("Feature", Order=2)]
        public Feature[] Feature {
            get {
                return this.featureField;
            }
            set {
                this.featureField = value;
            }
        }
        
        public bool PropertySpecified {
            get {
                return this.propertyField != null;
            }
        }
        
        public bool DocFileRefSpecified {
            get {
                return !object.Equals(this.docFileRefField, null);
            }
        }
        
        public bool FeatureSpecified {
            get {
                return !object.Equals(this.featureField, null);
            }
        }
    }
}
