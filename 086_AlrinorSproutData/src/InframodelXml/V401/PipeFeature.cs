using System.Xml.Serialization;
using System.Diagnostics;
using System.ComponentModel;
using System;

// Inframodelin LandXml PipeFeature -määritelmä
namespace Alrinor.Sprout.Data.InframodelXml.V401 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-4.0.1")]
    [Serializable()]
    [DesignerCategoryAttribute("code")]
    [DebuggerStepThroughAttribute()]
    [XmlRootAttribute(Namespace = "http://www.inframodel.fi/inframodel-4.0.1", IsNullable = false)]
    public class PipeFeature : InframodelAbstractFeatureType {
        
        private PipeFeatureProperty[] propertyField;
        
        private DocFileRef[] docFileRefField;
        
        private Feature[] featureField;
        
        [XmlElementAttribute("Property", Order=0)]
        public PipeFeatureProperty[] Property {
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
                return this.docFileRefField != null;
            }
        }
        
        public bool FeatureSpecified {
            get {
                return !object.Equals(this.featureField, null);
            }
        }
    }
}
