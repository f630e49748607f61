namespace Alrinor.Sprout.Data.LandXml.HeXml.V16 {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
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

        private string phoneNumberField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string phoneNumber {
            get {
                return this.phoneNumberField;
            }
            set {
                this.phoneNumberField = value;
            }
        }

        private double posCountField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double posCount {
            get {
                return this.posCountField;
            }
            set {
                this.posCountField = value;
            }
        }

        private bool posCountSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool posCountSpecified {
            get {
                return this.posCountSpecifiedField;
            }
            set {
                this.posCountSpecifiedField = value;
            }
        }

        private double epochCountField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double epochCount {
            get {
                return this.epochCountField;
            }
            set {
                this.epochCountField = value;
            }
        }

        private bool epochCountSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool epochCountSpecified {
            get {
                return this.epochCountSpecifiedField;
            }
            set {
                this.epochCountSpecifiedField = value;
            }
        }

        private double formatField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double format {
            get {
                return this.formatField;
            }
            set {
                this.formatField = value;
            }
        }

        private bool formatSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool formatSpecified {
            get {
                return this.formatSpecifiedField;
            }
            set {
                this.formatSpecifiedField = value;
            }
        }

        private string rtkBaseField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string rtkBase {
            get {
                return this.rtkBaseField;
            }
            set {
                this.rtkBaseField = value;
            }
        }

        private double sourceTypeField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double sourceType {
            get {
                return this.sourceTypeField;
            }
            set {
                this.sourceTypeField = value;
            }
        }

        private bool sourceTypeSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sourceTypeSpecified {
            get {
                return this.sourceTypeSpecifiedField;
            }
            set {
                this.sourceTypeSpecifiedField = value;
            }
        }

        private bool networkRTKField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool networkRTK {
            get {
                return this.networkRTKField;
            }
            set {
                this.networkRTKField = value;
            }
        }

        private bool networkRTKSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool networkRTKSpecified {
            get {
                return this.networkRTKSpecifiedField;
            }
            set {
                this.networkRTKSpecifiedField = value;
            }
        }

        private string cgPointField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string cgPoint {
            get {
                return this.cgPointField;
            }
            set {
                this.cgPointField = value;
            }
        }
    }
}
