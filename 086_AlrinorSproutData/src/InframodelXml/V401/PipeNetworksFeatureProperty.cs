using System.Xml.Serialization;
using System.Diagnostics;
using System.ComponentModel;
using System;

// Inframodelin LandXml PipeNetworksFeatureProperty -määritelmä
namespace Alrinor.Sprout.Data.InframodelXml.V401 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [XmlRootAttribute(Namespace = "http://www.inframodel.fi/inframodel-4.0.1", IsNullable = false)]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-4.0.1")]
    [Serializable()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class PipeNetworksFeatureProperty {
        
        private InframodelPlanLabelsType labelField;
        
        private string valueField;
        
        [XmlAttributeAttribute()]
        public InframodelPlanLabelsType label {
            get {
                return this.labelField;
            }
            set {
                this.labelField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
        
        public bool labelSpecified {
            get {
                return !object.Equals(this.labelField, null);
            }
        }
        
        public bool valueSpecified {
            get {
                return !object.Equals(this.valueField, null);
            }
        }
    }
}
