namespace Alrinor.Sprout.Data.LandXml.HeXml.V19
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=false)]
    public partial class HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo {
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=false)]
    public partial class HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo {
        private string referenceRefField;

        private bool networkSolutionField;

        private bool networkSolutionFieldSpecified;

        private GNSSNetworkType networkTypeField;

        private bool networkTypeFieldSpecified;

        private GNSSRTKFormat dataFormatField;

        private bool dataFormatFieldSpecified;

        private string ipAddressField;

        private long portField;

        private bool portFieldSpecified;

        private string mountpointField;

        private GNSSInsideNetwork insideRTKNetworkField;

        private bool insideRTKNetworkFieldSpecified;

        private string gPUIDField;

        private int numRefStationUsedField;

        private bool numRefStationUsedFieldSpecified;

        private int numRTKPositionUsedField;

        private bool numRTKPositionUsedFieldSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string referenceRef {
            get {
                return this.referenceRefField;
            }
            set {
                this.referenceRefField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool networkSolution {
            get {
                return this.networkSolutionField;
            }
            set {
                this.networkSolutionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool networkSolutionSpecified {
            get {
                return this.networkSolutionFieldSpecified;
            }
            set {
                this.networkSolutionFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public GNSSNetworkType networkType {
            get {
                return this.networkTypeField;
            }
            set {
                this.networkTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool networkTypeSpecified {
            get {
                return this.networkTypeFieldSpecified;
            }
            set {
                this.networkTypeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public GNSSRTKFormat dataFormat {
            get {
                return this.dataFormatField;
            }
            set {
                this.dataFormatField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dataFormatSpecified {
            get {
                return this.dataFormatFieldSpecified;
            }
            set {
                this.dataFormatFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ipAddress {
            get {
                return this.ipAddressField;
            }
            set {
                this.ipAddressField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long port {
            get {
                return this.portField;
            }
            set {
                this.portField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool portSpecified {
            get {
                return this.portFieldSpecified;
            }
            set {
                this.portFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string mountpoint {
            get {
                return this.mountpointField;
            }
            set {
                this.mountpointField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public GNSSInsideNetwork insideRTKNetwork {
            get {
                return this.insideRTKNetworkField;
            }
            set {
                this.insideRTKNetworkField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool insideRTKNetworkSpecified {
            get {
                return this.insideRTKNetworkFieldSpecified;
            }
            set {
                this.insideRTKNetworkFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GPUID {
            get {
                return this.gPUIDField;
            }
            set {
                this.gPUIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int numRefStationUsed {
            get {
                return this.numRefStationUsedField;
            }
            set {
                this.numRefStationUsedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numRefStationUsedSpecified {
            get {
                return this.numRefStationUsedFieldSpecified;
            }
            set {
                this.numRefStationUsedFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int numRTKPositionUsed {
            get {
                return this.numRTKPositionUsedField;
            }
            set {
                this.numRTKPositionUsedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numRTKPositionUsedSpecified {
            get {
                return this.numRTKPositionUsedFieldSpecified;
            }
            set {
                this.numRTKPositionUsedFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
    public partial class HexagonLandXMLSurveyGPSSetupGPSPositionGPSPositionVelocity : VelocityType {
        
        private LinearVelocityType linearVelocityUnitField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public LinearVelocityType linearVelocityUnit {
            get {
                return this.linearVelocityUnitField;
            }
            set {
                this.linearVelocityUnitField = value;
            }
        }
    }
}
