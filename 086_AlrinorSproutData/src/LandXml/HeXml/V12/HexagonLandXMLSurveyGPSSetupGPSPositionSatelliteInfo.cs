namespace Alrinor.Sprout.Data.LandXml.HeXml.V12
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.2", IsNullable = false)]
    public class HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo
    {
        private ulong gPSSatTrackedField;

        private ulong gPSSatUsedField;

        private ulong? gALILEOSatTrackedField;

        private ulong? gALILEOSatUsedField;

        private ulong? gLONASSSatTrackedField;

        private ulong? gLONASSSatUsedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.CLSCompliantAttribute(false)]
        public ulong GPSSatTracked
        {
            get
            {
                return this.gPSSatTrackedField;
            }
            set
            {
                this.gPSSatTrackedField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.CLSCompliantAttribute(false)]
        public ulong GPSSatUsed
        {
            get
            {
                return this.gPSSatUsedField;
            }
            set
            {
                this.gPSSatUsedField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.CLSCompliantAttribute(false)]
        public ulong GALILEOSatTracked
        {
            get
            {
                if ((this.gALILEOSatTrackedField.HasValue == true))
                    return this.gALILEOSatTrackedField.Value;
                return 0;
            }
            set
            {
                this.gALILEOSatTrackedField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GALILEOSatTrackedSpecified
        {
            get
            {
                return this.gALILEOSatTrackedField.HasValue;
            }
            set
            {
                if (value == false)
                    this.gALILEOSatTrackedField = null;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.CLSCompliantAttribute(false)]
        public ulong GALILEOSatUsed
        {
            get
            {
                if ((this.gALILEOSatUsedField.HasValue == true))
                    return this.gALILEOSatUsedField.Value;
                return 0;
            }
            set
            {
                this.gALILEOSatUsedField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GALILEOSatUsedSpecified
        {
            get
            {
                return this.gALILEOSatUsedField.HasValue;
            }
            set
            {
                if (value == false)
                    this.gALILEOSatUsedField = null;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.CLSCompliantAttribute(false)]
        public ulong GLONASSSatTracked
        {
            get
            {
                if ((this.gLONASSSatTrackedField.HasValue == true))
                    return this.gLONASSSatTrackedField.Value;
                return 0;
            }
            set
            {
                this.gLONASSSatTrackedField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GLONASSSatTrackedSpecified
        {
            get
            {
                return this.gLONASSSatTrackedField.HasValue;
            }
            set
            {
                if (value == false)
                    this.gLONASSSatTrackedField = null;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.CLSCompliantAttribute(false)]
        public ulong GLONASSSatUsed
        {
            get
            {
                if ((this.gLONASSSatUsedField.HasValue == true))
                    return this.gLONASSSatUsedField.Value;
                return 0;
            }
            set
            {
                this.gLONASSSatUsedField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GLONASSSatUsedSpecified
        {
            get
            {
                return this.gLONASSSatUsedField.HasValue;
            }
            set
            {
                if (value == false)
                    this.gLONASSSatUsedField = null;
            }
        }
    }
}
