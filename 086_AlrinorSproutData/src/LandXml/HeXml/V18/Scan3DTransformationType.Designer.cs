namespace Alrinor.Sprout.Data.LandXml.HeXml.V18 {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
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

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double rotationX {
            get {
                return this.rotationXField;
            }
            set {
                this.rotationXField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double rotationY {
            get {
                return this.rotationYField;
            }
            set {
                this.rotationYField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double rotationZ {
            get {
                return this.rotationZField;
            }
            set {
                this.rotationZField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double shiftdX {
            get {
                return this.shiftdXField;
            }
            set {
                this.shiftdXField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double shiftdY {
            get {
                return this.shiftdYField;
            }
            set {
                this.shiftdYField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double shiftdZ {
            get {
                return this.shiftdZField;
            }
            set {
                this.shiftdZField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double scaleX {
            get {
                return this.scaleXField;
            }
            set {
                this.scaleXField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double scaleY {
            get {
                return this.scaleYField;
            }
            set {
                this.scaleYField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double scaleZ {
            get {
                return this.scaleZField;
            }
            set {
                this.scaleZField = value;
            }
        }
    }
}
