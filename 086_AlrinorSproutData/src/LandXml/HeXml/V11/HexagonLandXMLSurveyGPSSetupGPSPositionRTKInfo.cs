namespace Alrinor.Sprout.Data.LandXml.HeXml.V11
{
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;

    [GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [SerializableAttribute()]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.1")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.1", IsNullable=false)]
    public partial class HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo {
        
        private string referenceRefField;
        
        private bool? networkSolutionField;
        
        private GNSSNetworkType? networkTypeField;
        
        private GNSSRTKFormat? dataFormatField;
        
        private string ipAddressField;
        
        private long? portField;
        
        private string mountpointField;
        
        private GNSSInsideNetwork? insideRTKNetworkField;
        
        private string gPUIDField;
        
        private int? numRefStationUsedField;
        
        private int? numRTKPositionUsedField;
        
        [XmlAttributeAttribute()]
        public string referenceRef {
            get {
                return this.referenceRefField;
            }
            set {
                this.referenceRefField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public bool networkSolution
        {
            get
            {
                if (this.networkSolutionField.HasValue)
                {
                    return this.networkSolutionField.Value;
                }
                else
                {
                    return default(bool);
                }
            }
            set {
                this.networkSolutionField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool networkSolutionSpecified {
            get {
                return this.networkSolutionField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.networkSolutionField = null;
                }
            }
        }
        
        [XmlAttributeAttribute()]
        public GNSSNetworkType networkType
        {
            get
            {
                if (this.networkTypeField.HasValue)
                {
                    return this.networkTypeField.Value;
                }
                else
                {
                    return GNSSNetworkType.None;
                }
            }
            set {
                this.networkTypeField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool networkTypeSpecified {
            get {
                return this.networkTypeField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.networkTypeField = null;
                }
            }
        }
        
        [XmlAttributeAttribute()]
        public GNSSRTKFormat dataFormat
        {
            get
            {
                if (this.dataFormatField.HasValue)
                {
                    return this.dataFormatField.Value;
                }
                else
                {
                    return GNSSRTKFormat.None;
                }
            }
            set {
                this.dataFormatField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool dataFormatSpecified {
            get {
                return this.dataFormatField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.dataFormatField = null;
                }
            }
        }
        
        [XmlAttributeAttribute()]
        public string ipAddress {
            get {
                return this.ipAddressField;
            }
            set {
                this.ipAddressField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public long port
        {
            get
            {
                if (this.portField.HasValue)
                {
                    return this.portField.Value;
                }
                else
                {
                    return default(long);
                }
            }
            set {
                this.portField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool portSpecified {
            get {
                return this.portField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.portField = null;
                }
            }
        }
        
        [XmlAttributeAttribute()]
        public string mountpoint {
            get {
                return this.mountpointField;
            }
            set {
                this.mountpointField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public GNSSInsideNetwork insideRTKNetwork
        {
            get
            {
                if (this.insideRTKNetworkField.HasValue)
                {
                    return this.insideRTKNetworkField.Value;
                }
                else
                {
                    return GNSSInsideNetwork.Inside;
                }
            }
            set {
                this.insideRTKNetworkField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool insideRTKNetworkSpecified {
            get {
                return this.insideRTKNetworkField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.insideRTKNetworkField = null;
                }
            }
        }
        
        [XmlAttributeAttribute()]
        public string GPUID {
            get {
                return this.gPUIDField;
            }
            set {
                this.gPUIDField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public int numRefStationUsed
        {
            get
            {
                if (this.numRefStationUsedField.HasValue)
                {
                    return this.numRefStationUsedField.Value;
                }
                else
                {
                    return default(int);
                }
            }
            set {
                this.numRefStationUsedField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool numRefStationUsedSpecified {
            get {
                return this.numRefStationUsedField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.numRefStationUsedField = null;
                }
            }
        }
        
        [XmlAttributeAttribute()]
        public int numRTKPositionUsed
        {
            get
            {
                if (this.numRTKPositionUsedField.HasValue)
                {
                    return this.numRTKPositionUsedField.Value;
                }
                else
                {
                    return default(int);
                }
            }
            set {
                this.numRTKPositionUsedField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool numRTKPositionUsedSpecified {
            get {
                return this.numRTKPositionUsedField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.numRTKPositionUsedField = null;
                }
            }
        }
    }
}
