using System.Xml.Serialization;
using System.Diagnostics;
using System.ComponentModel;
using System;

// Inframodelin LandXml PipeFeatureProperty -määritelmä
namespace Alrinor.Sprout.Data.InframodelXml.V401 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-4.0.1")]
    [DesignerCategoryAttribute("code")]
    [Serializable()]
    [DebuggerStepThroughAttribute()]
    [XmlRootAttribute(Namespace = "http://www.inframodel.fi/inframodel-4.0.1", IsNullable = false)]
    public class PipeFeatureProperty {
        
        private string labelField;
        
        private string valueField;
        
        [XmlAttributeAttribute()]
        public string label {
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
