using System.Xml.Serialization;
using System.Diagnostics;
using System.ComponentModel;
using System;

// Inframodelin LandXml PipeNetworkFeature -määritelmä
namespace Alrinor.Sprout.Data.InframodelXml.V401 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [Serializable()]
    [XmlRootAttribute(Namespace = "http://www.inframodel.fi/inframodel-4.0.1", IsNullable = false)]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-4.0.1")]
    [DesignerCategoryAttribute("code")]
    [DebuggerStepThroughAttribute()]
    public class PipeNetworkFeature : InframodelAbstractFeatureType {
        
        private PipeNetworkFeatureProperty[] propertyField;
        
        private DocFileRef[] docFileRefField;
        
        private Feature[] featureField;
        
        [XmlElementAttribute("Property", Order=0)]
        public PipeNetworkFeatureProperty[] Property {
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
                return !object.Equals(this.propertyField, null);
            }
        }
        
        public bool DocFileRefSpecified {
            get {
                return this.docFileRefField != null;
            }
        }
        
        public bool FeatureSpecified {
            get {
                return this.featureField != null;
            }
        }
    }
}
