namespace Alrinor.Sprout.Data.InframodelXml.V401 {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public class OffsetVals {
        
        private double offsetInOutField;
        
        private bool offsetInOutFieldSpecified;
        
        private double offsetLeftRightField;
        
        private bool offsetLeftRightFieldSpecified;
        
        private double offsetUpDownField;
        
        private bool offsetUpDownFieldSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double offsetInOut {
            get {
                return this.offsetInOutField;
            }
            set {
                this.offsetInOutField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool offsetInOutSpecified {
            get {
                return this.offsetInOutFieldSpecified;
            }
            set {
                this.offsetInOutFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double offsetLeftRight {
            get {
                return this.offsetLeftRightField;
            }
            set {
                this.offsetLeftRightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool offsetLeftRightSpecified {
            get {
                return this.offsetLeftRightFieldSpecified;
            }
            set {
                this.offsetLeftRightFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double offsetUpDown {
            get {
                return this.offsetUpDownField;
            }
            set {
                this.offsetUpDownField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool offsetUpDownSpecified {
            get {
                return this.offsetUpDownFieldSpecified;
            }
            set {
                this.offsetUpDownFieldSpecified = value;
            }
        }
    }
}
