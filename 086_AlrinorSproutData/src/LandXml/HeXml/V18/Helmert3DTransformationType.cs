namespace Alrinor.Sprout.Data.LandXml.HeXml.V18 {
    using System.Xml.Serialization;
    using System;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable=true)]
    public class Helmert3DTransformationType {
        
        private double rotationXField;
        
        private double rotationYField;
        
        private double rotationZField;
        
        private double rotationOriginalXField;
        
        private double rotationOriginalYField;
        
        private double rotationOriginalZField;
        
        private double shiftdXField;
        
        private double shiftdYField;
        
        private double shiftdZField;
        
        private double scaleField;
        
        private HeightKindType heightKindField;
        
        private TransformationModelType transformationModelField;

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
        public double rotationOriginalZ {
            get {
                return this.rotationOriginalZField;
            }
            set {
                this.rotationOriginalZField = value;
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
        public HeightKindType heightKind {
            get {
                return this.heightKindField;
            }
            set {
                this.heightKindField = value;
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
        public double shiftZ { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("CommonPointPair", Order=0)]
        public HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformationCommonPointPairCart[] CommonPointPair { get; set; }
    }
}
