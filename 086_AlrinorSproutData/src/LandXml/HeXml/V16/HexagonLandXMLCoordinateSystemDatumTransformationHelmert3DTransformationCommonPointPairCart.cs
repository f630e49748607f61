namespace Alrinor.Sprout.Data.LandXml.HeXml.V16
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.6")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformationCommonPointPairCart : TransformationCommonPointPairType
    {

        private double systemAXField;

        private double systemAYField;

        private double systemAZField;

        private double systemBXField;

        private double systemBYField;

        private double systemBZField;

        private double residualXField;

        private double residualYField;

        private double residualZField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double systemAX
        {
            get
            {
                return this.systemAXField;
            }
            set
            {
                this.systemAXField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double systemAY
        {
            get
            {
                return this.systemAYField;
            }
            set
            {
                this.systemAYField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double systemAZ
        {
            get
            {
                return this.systemAZField;
            }
            set
            {
                this.systemAZField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double systemBX
        {
            get
            {
                return this.systemBXField;
            }
            set
            {
                this.systemBXField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double systemBY
        {
            get
            {
                return this.systemBYField;
            }
            set
            {
                this.systemBYField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double systemBZ
        {
            get
            {
                return this.systemBZField;
            }
            set
            {
                this.systemBZField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double residualX
        {
            get
            {
                return this.residualXField;
            }
            set
            {
                this.residualXField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double residualY
        {
            get
            {
                return this.residualYField;
            }
            set
            {
                this.residualYField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double residualZ
        {
            get
            {
                return this.residualZField;
            }
            set
            {
                this.residualZField = value;
            }
        }
    }
}
