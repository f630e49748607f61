namespace Alrinor.Sprout.Data.LandXml.HeXml.V18
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable=false)]
    public class HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo {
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

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ulong GPSSatTracked {
            get {
                return this.gPSSatTrackedField;
            }
            set {
                this.gPSSatTrackedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ulong GPSSatUsed {
            get {
                return this.gPSSatUsedField;
            }
            set {
                this.gPSSatUsedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ulong GALILEOSatTracked {
            get {
                return this.gALILEOSatTrackedField;
            }
            set {
                this.gALILEOSatTrackedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GALILEOSatTrackedSpecified {
            get {
                return this.gALILEOSatTrackedFieldSpecified;
            }
            set {
                this.gALILEOSatTrackedFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ulong GALILEOSatUsed {
            get {
                return this.gALILEOSatUsedField;
            }
            set {
                this.gALILEOSatUsedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GALILEOSatUsedSpecified {
            get {
                return this.gALILEOSatUsedFieldSpecified;
            }
            set {
                this.gALILEOSatUsedFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ulong GLONASSSatTracked {
            get {
                return this.gLONASSSatTrackedField;
            }
            set {
                this.gLONASSSatTrackedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GLONASSSatTrackedSpecified {
            get {
                return this.gLONASSSatTrackedFieldSpecified;
            }
            set {
                this.gLONASSSatTrackedFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ulong GLONASSSatUsed {
            get {
                return this.gLONASSSatUsedField;
            }
            set {
                this.gLONASSSatUsedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GLONASSSatUsedSpecified {
            get {
                return this.gLONASSSatUsedFieldSpecified;
            }
            set {
                this.gLONASSSatUsedFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ulong BEIDOUSatTracked {
            get {
                return this.bEIDOUSatTrackedField;
            }
            set {
                this.bEIDOUSatTrackedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BEIDOUSatTrackedSpecified {
            get {
                return this.bEIDOUSatTrackedFieldSpecified;
            }
            set {
                this.bEIDOUSatTrackedFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ulong BEIDOUSatUsed {
            get {
                return this.bEIDOUSatUsedField;
            }
            set {
                this.bEIDOUSatUsedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BEIDOUSatUsedSpecified {
            get {
                return this.bEIDOUSatUsedFieldSpecified;
            }
            set {
                this.bEIDOUSatUsedFieldSpecified = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ulong GPSTracked { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ulong GPSUsed { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ulong QZSSSatTracked { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QZSSSatTrackedSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ulong QZSSSatUsed { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QZSSSatUsedSpecified { get; set; }
    }
}
