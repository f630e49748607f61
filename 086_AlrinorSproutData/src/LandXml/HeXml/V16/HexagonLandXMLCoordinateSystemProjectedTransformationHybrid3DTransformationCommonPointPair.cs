namespace Alrinor.Sprout.Data.LandXml.HeXml.V16
{
	using System.Xml.Serialization;
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
    public class HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationCommonPointPair : TransformationCommonPointPairType {
        
        private double systemAXField;
        
        private double systemAYField;
        
        private double systemAZField;
        
        private double systemBEastingField;
        
        private double systemBNorthingField;
        
        private double systemBHeightField;
        
        private double residualEastingField;
        
        private double residualNorthingField;

        private double residualHeightField;
		
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double systemAX {
            get {
                return this.systemAXField;
            }
            set {
                this.systemAXField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double systemAY {
            get {
                return this.systemAYField;
            }
            set {
                this.systemAYField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double systemAZ {
            get {
                return this.systemAZField;
            }
            set {
                this.systemAZField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double systemBEasting {
            get {
                return this.systemBEastingField;
            }
            set {
                this.systemBEastingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double systemBNorthing {
            get {
                return this.systemBNorthingField;
            }
            set {
                this.systemBNorthingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double systemBHeight {
            get {
                return this.systemBHeightField;
            }
            set {
                this.systemBHeightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double residualEasting {
            get {
                return this.residualEastingField;
            }
            set {
                this.residualEastingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double residualNorthing {
            get {
                return this.residualNorthingField;
            }
            set {
                this.residualNorthingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double residualHeight {
            get {
                return this.residualHeightField;
            }
            set {
                this.residualHeightField = value;
            }
        }
    }
}
