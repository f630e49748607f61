namespace Alrinor.Sprout.Data.LandXml.HeXml.V16 {
    using System.Xml.Serialization;
    
    /// <summary>
    /// Scan3DTransformationType
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.6", IsNullable=true)]
    public class Scan3DTransformationType {
        
        private double rotationXField;
        
        private double rotationYField;
        
        private double rotationZField;
        
        private double shiftdXField;
        
        private double shiftdYField;
        
        private double shiftdZField;
        
        private double scaleXField;
        
        private double scaleYField;
        
        private double scaleZField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double rotationX {
            get {
                return this.rotationXField;
            }
            set {
                this.rotationXField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double rotationY {
            get {
                return this.rotationYField;
            }
            set {
                this.rotationYField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double rotationZ {
            get {
                return this.rotationZField;
            }
            set {
                this.rotationZField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double shiftdX {
            get {
                return this.shiftdXField;
            }
            set {
                this.shiftdXField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double shiftdY {
            get {
                return this.shiftdYField;
            }
            set {
                this.shiftdYField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double shiftdZ {
            get {
                return this.shiftdZField;
            }
            set {
                this.shiftdZField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double scaleX {
            get {
                return this.scaleXField;
            }
            set {
                this.scaleXField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double scaleY {
            get {
                return this.scaleYField;
            }
            set {
                this.scaleYField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double scaleZ {
            get {
                return this.scaleZField;
            }
            set {
                this.scaleZField = value;
            }
        }

        private double aField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double a {
            get {
                return this.aField;
            }
            set {
                this.aField = value;
            }
        }

        private double eField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double e {
            get {
                return this.eField;
            }
            set {
                this.eField = value;
            }
        }

        private double jField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double j {
            get {
                return this.jField;
            }
            set {
                this.jField = value;
            }
        }
    }
}
