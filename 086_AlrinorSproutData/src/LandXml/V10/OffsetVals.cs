namespace Alrinor.Sprout.Data.LandXml.V10 {
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.0", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.landxml.org/schema/LandXML-1.0")]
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

        private bool offsetAheadBackSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool offsetAheadBackSpecified {
            get {
                return this.offsetAheadBackSpecifiedField;
            }
            set {
                this.offsetAheadBackSpecifiedField = value;
            }
        }

        private double offsetAheadBackField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double offsetAheadBack {
            get {
                return this.offsetAheadBackField;
            }
            set {
                this.offsetAheadBackField = value;
            }
        }
    }
}
