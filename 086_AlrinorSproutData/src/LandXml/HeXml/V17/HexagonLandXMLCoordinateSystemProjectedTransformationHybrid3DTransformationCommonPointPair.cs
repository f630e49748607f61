namespace Alrinor.Sprout.Data.LandXml.HeXml.V17 {
    using System;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.7", IsNullable=false)]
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double systemAX {
            get {
                return this.systemAXField;
            }
            set {
                this.systemAXField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double systemAY {
            get {
                return this.systemAYField;
            }
            set {
                this.systemAYField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double systemAZ {
            get {
                return this.systemAZField;
            }
            set {
                this.systemAZField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double systemBEasting {
            get {
                return this.systemBEastingField;
            }
            set {
                this.systemBEastingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double systemBNorthing {
            get {
                return this.systemBNorthingField;
            }
            set {
                this.systemBNorthingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double systemBHeight {
            get {
                return this.systemBHeightField;
            }
            set {
                this.systemBHeightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double residualEasting {
            get {
                return this.residualEastingField;
            }
            set {
                this.residualEastingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double residualNorthing {
            get {
                return this.residualNorthingField;
            }
            set {
                this.residualNorthingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double residualHeight {
            get {
                return this.residualHeightField;
            }
            set {
                this.residualHeightField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double systemBX { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double systemBY { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double systemBZ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public UseKind usageType { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double residualX { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double residualY { get; set; }
    }
}
