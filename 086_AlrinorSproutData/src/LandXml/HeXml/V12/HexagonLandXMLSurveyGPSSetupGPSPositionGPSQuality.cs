namespace Alrinor.Sprout.Data.LandXml.HeXml.V12
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.2", IsNullable = false)]
    public class HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality
    {

        private double? hDOPField;

        private double? gDOPField;

        private double? pDOPField;

        private double? vDOPField;

        private double? tDOPField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double HDOP
        {
            get
            {
                if ((this.hDOPField.HasValue == true))
                    return this.hDOPField.Value;
                return 0;
            }
            set
            {
                this.hDOPField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HDOPSpecified
        {
            get
            {
                return this.hDOPField.HasValue;
            }
            set
            {
                if (value == false)
                    this.hDOPField = null;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GDOP
        {
            get
            {
                if ((this.gDOPField.HasValue == true))
                    return this.gDOPField.Value;
                return 0;
            }
            set
            {
                this.gDOPField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GDOPSpecified
        {
            get
            {
                return this.gDOPField.HasValue;
            }
            set
            {
                if (value == false)
                    this.gDOPField = null;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double PDOP
        {
            get
            {
                if ((this.pDOPField.HasValue == true))
                    return this.pDOPField.Value;
                return 0;
            }
            set
            {
                this.pDOPField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PDOPSpecified
        {
            get
            {
                return this.pDOPField.HasValue;
            }
            set
            {
                if (value == false)
                    this.pDOPField = null;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double VDOP
        {
            get
            {
                if ((this.vDOPField.HasValue == true))
                    return this.vDOPField.Value;
                return 0;
            }
            set
            {
                this.vDOPField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VDOPSpecified
        {
            get
            {
                return this.vDOPField.HasValue;
            }
            set
            {
                if (value == false)
                    this.vDOPField = null;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TDOP
        {
            get
            {
                if ((this.tDOPField.HasValue == true))
                    return this.tDOPField.Value;
                return 0;
            }
            set
            {
                this.tDOPField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TDOPSpecified
        {
            get
            {
                return this.tDOPField.HasValue;
            }
            set
            {
                if (value == false)
                    this.tDOPField = null;
            }
        }
    }
}
