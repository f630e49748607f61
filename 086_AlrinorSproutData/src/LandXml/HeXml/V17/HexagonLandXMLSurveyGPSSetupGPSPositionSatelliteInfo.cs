namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.7")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.7", IsNullable = false)]
    public class HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo
    {
        private ulong gPSSatTrackedField;

        private ulong gPSSatUsedField;

        private ulong gALILEOSatTrackedField;

        private bool gALILEOSatTrackedFieldSpecified;

        private ulong gALILEOSatUsedField;

        private bool gALILEOSatUsedFieldSpecified;

        private ulong gLONASSSatTrackedField;

        private bool gLONASSSatTrackedFieldSpecified;

        private ulong gLONASSSatUsedField;

        private bool gLONASSSatUsedFieldSpecified;

        private ulong bEIDOUSatTrackedField;

        private bool bEIDOUSatTrackedFieldSpecified;

        private ulong bEIDOUSatUsedField;

        private bool bEIDOUSatUsedFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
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
        public ulong GALILEOSatTracked
        {
            get
            {
                return this.gALILEOSatTrackedField;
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
                return this.gALILEOSatTrackedFieldSpecified;
            }
            set
            {
                this.gALILEOSatTrackedFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ulong GALILEOSatUsed
        {
            get
            {
                return this.gALILEOSatUsedField;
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
                return this.gALILEOSatUsedFieldSpecified;
            }
            set
            {
                this.gALILEOSatUsedFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ulong GLONASSSatTracked
        {
            get
            {
                return this.gLONASSSatTrackedField;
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
                return this.gLONASSSatTrackedFieldSpecified;
            }
            set
            {
                this.gLONASSSatTrackedFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ulong GLONASSSatUsed
        {
            get
            {
                return this.gLONASSSatUsedField;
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
                return this.gLONASSSatUsedFieldSpecified;
            }
            set
            {
                this.gLONASSSatUsedFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ulong BEIDOUSatTracked
        {
            get
            {
                return this.bEIDOUSatTrackedField;
            }
            set
            {
                this.bEIDOUSatTrackedField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BEIDOUSatTrackedSpecified
        {
            get
            {
                return this.bEIDOUSatTrackedFieldSpecified;
            }
            set
            {
                this.bEIDOUSatTrackedFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ulong BEIDOUSatUsed
        {
            get
            {
                return this.bEIDOUSatUsedField;
            }
            set
            {
                this.bEIDOUSatUsedField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BEIDOUSatUsedSpecified
        {
            get
            {
                return this.bEIDOUSatUsedFieldSpecified;
            }
            set
            {
                this.bEIDOUSatUsedFieldSpecified = value;
            }
        }
    }
}
