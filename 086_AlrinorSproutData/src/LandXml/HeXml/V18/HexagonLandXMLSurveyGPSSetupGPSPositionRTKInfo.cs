namespace Alrinor.Sprout.Data.LandXml.HeXml.V18
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable=false)]
    public class HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo {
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
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string processedmask { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string pointReference { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool positionTypeSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int positionType { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool baseStationIdSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int baseStationId { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string phoneNumber { get; set; }
    }
}
