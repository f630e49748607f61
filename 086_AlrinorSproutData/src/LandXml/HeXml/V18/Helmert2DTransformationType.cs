namespace Alrinor.Sprout.Data.LandXml.HeXml.V18 {
    using System.Xml.Serialization;
    using System;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable=true)]
    public class Helmert2DTransformationType {
        
        private double rotationField;
        
        private double rotationOriginalXField;
        
        private double rotationOriginalYField;
        
        private double shiftdXField;
        
        private double shiftdYField;
        
        private double scaleField;
        
        private TransformationModelType transformationModelField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double rotation {
            get {
                return this.rotationField;
            }
            set {
                this.rotationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double rotationOriginalX {
            get {
                return this.rotationOriginalXField;
            }
            set {
                this.rotationOriginalXField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double rotationOriginalY {
            get {
                return this.rotationOriginalYField;
            }
            set {
                this.rotationOriginalYField = value;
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
        public double scale {
            get {
                return this.scaleField;
            }
            set {
                this.scaleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public TransformationModelType transformationModel {
            get {
                return this.transformationModelField;
            }
            set {
                this.transformationModelField = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double shiftX { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double shiftY { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RotOrigX { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RotOrigY { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ResidualDistrKindType ResidualDistrKind { get; set; }
    }
}
