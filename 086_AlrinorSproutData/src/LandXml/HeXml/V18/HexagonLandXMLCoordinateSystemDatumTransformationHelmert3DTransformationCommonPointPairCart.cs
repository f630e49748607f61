namespace Alrinor.Sprout.Data.LandXml.HeXml.V18
{
    using System.Xml.Serialization;

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [System.Serializable()]
    public class HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformationCommonPointPairCart : TransformationCommonPointPairType {
        
        private double systemAXField;
        
        private double systemAYField;
        
        private double systemAZField;
        
        private double systemBXField;
        
        private double systemBYField;
        
        private double systemBZField;
        
        private double residualXField;
        
        private double residualYField;
        
        private double residualZField;
        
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
        public double systemBX {
            get {
                return this.systemBXField;
            }
            set {
                this.systemBXField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double systemBY {
            get {
                return this.systemBYField;
            }
            set {
                this.systemBYField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double systemBZ {
            get {
                return this.systemBZField;
            }
            set {
                this.systemBZField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double residualX {
            get {
                return this.residualXField;
            }
            set {
                this.residualXField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double residualY {
            get {
                return this.residualYField;
            }
            set {
                this.residualYField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double residualZ {
            get {
                return this.residualZField;
            }
            set {
                this.residualZField = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string systemBName { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string exclude { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public HeightKindType heightKind { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double X { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Y { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Z { get; set; }
    }
}
