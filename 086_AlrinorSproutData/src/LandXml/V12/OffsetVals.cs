namespace Alrinor.Sprout.Data.LandXml.V12
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.landxml.org/schema/LandXML-1.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.2", IsNullable=false)]
    public class OffsetVals {
        
        private double offsetInOutField;
        
        private bool offsetInOutFieldSpecified;
        
        private double offsetLeftRightField;
        
        private bool offsetLeftRightFieldSpecified;
        
        private double offsetUpDownField;

        private bool offsetUpDownFieldSpecified;
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double offsetInOut {
            get {
                return this.offsetInOutField;
            }
            set {
                this.offsetInOutField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool offsetInOutSpecified {
            get {
                return this.offsetInOutFieldSpecified;
            }
            set {
                this.offsetInOutFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double offsetLeftRight {
            get {
                return this.offsetLeftRightField;
            }
            set {
                this.offsetLeftRightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool offsetLeftRightSpecified {
            get {
                return this.offsetLeftRightFieldSpecified;
            }
            set {
                this.offsetLeftRightFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double offsetUpDown {
            get {
                return this.offsetUpDownField;
            }
            set {
                this.offsetUpDownField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool offsetUpDownSpecified {
            get {
                return this.offsetUpDownFieldSpecified;
            }
            set {
                this.offsetUpDownFieldSpecified = value;
            }
        }

        private bool offsetRoadCntrSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool offsetRoadCntrSpecified {
            get {
                return this.offsetRoadCntrSpecifiedField;
            }
            set {
                this.offsetRoadCntrSpecifiedField = value;
            }
        }

        private double offsetRoadCntrField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double offsetRoadCntr {
            get {
                return this.offsetRoadCntrField;
            }
            set {
                this.offsetRoadCntrField = value;
            }
        }
    }
}
