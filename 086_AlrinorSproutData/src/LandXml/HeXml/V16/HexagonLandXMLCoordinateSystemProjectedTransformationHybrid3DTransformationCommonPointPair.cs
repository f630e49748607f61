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

        private string systemANameField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string systemAName {
            get {
                return this.systemANameField;
            }
            set {
                this.systemANameField = value;
            }
        }

        private string systemBNameField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string systemBName {
            get {
                return this.systemBNameField;
            }
            set {
                this.systemBNameField = value;
            }
        }

        private double systemBXField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double systemBX {
            get {
                return this.systemBXField;
            }
            set {
                this.systemBXField = value;
            }
        }

        private double systemBYField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double systemBY {
            get {
                return this.systemBYField;
            }
            set {
                this.systemBYField = value;
            }
        }

        private double systemBZField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double systemBZ {
            get {
                return this.systemBZField;
            }
            set {
                this.systemBZField = value;
            }
        }

        private HeightKindType systemBCRSField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public HeightKindType systemBCRS {
            get {
                return this.systemBCRSField;
            }
            set {
                this.systemBCRSField = value;
            }
        }

        private double residualElevationField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double residualElevation {
            get {
                return this.residualElevationField;
            }
            set {
                this.residualElevationField = value;
            }
        }

        private HeightKindType systemAElevationKeyField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public HeightKindType systemAElevationKey {
            get {
                return this.systemAElevationKeyField;
            }
            set {
                this.systemAElevationKeyField = value;
            }
        }

        private double systemBElevationField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double systemBElevation {
            get {
                return this.systemBElevationField;
            }
            set {
                this.systemBElevationField = value;
            }
        }

        private HeightKindType systemBElevationKeyField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public HeightKindType systemBElevationKey {
            get {
                return this.systemBElevationKeyField;
            }
            set {
                this.systemBElevationKeyField = value;
            }
        }

        private double systemBEastingResidualField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double systemBEastingResidual {
            get {
                return this.systemBEastingResidualField;
            }
            set {
                this.systemBEastingResidualField = value;
            }
        }

        private double systemBNorthingResidualField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double systemBNorthingResidual {
            get {
                return this.systemBNorthingResidualField;
            }
            set {
                this.systemBNorthingResidualField = value;
            }
        }

        private double systemBElevationResidualField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double systemBElevationResidual {
            get {
                return this.systemBElevationResidualField;
            }
            set {
                this.systemBElevationResidualField = value;
            }
        }
    }
}
