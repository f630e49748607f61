namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.7")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.7", IsNullable = false)]
    public class HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo
    {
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

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string referenceRef
        {
            get
            {
                return this.referenceRefField;
            }
            set
            {
                this.referenceRefField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool networkSolution
        {
            get
            {
                return this.networkSolutionField;
            }
            set
            {
                this.networkSolutionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool networkSolutionSpecified
        {
            get
            {
                return this.networkSolutionFieldSpecified;
            }
            set
            {
                this.networkSolutionFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public GNSSNetworkType networkType
        {
            get
            {
                return this.networkTypeField;
            }
            set
            {
                this.networkTypeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool networkTypeSpecified
        {
            get
            {
                return this.networkTypeFieldSpecified;
            }
            set
            {
                this.networkTypeFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public GNSSRTKFormat dataFormat
        {
            get
            {
                return this.dataFormatField;
            }
            set
            {
                this.dataFormatField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dataFormatSpecified
        {
            get
            {
                return this.dataFormatFieldSpecified;
            }
            set
            {
                this.dataFormatFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ipAddress
        {
            get
            {
                return this.ipAddressField;
            }
            set
            {
                this.ipAddressField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long port
        {
            get
            {
                return this.portField;
            }
            set
            {
                this.portField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool portSpecified
        {
            get
            {
                return this.portFieldSpecified;
            }
            set
            {
                this.portFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string mountpoint
        {
            get
            {
                return this.mountpointField;
            }
            set
            {
                this.mountpointField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public GNSSInsideNetwork insideRTKNetwork
        {
            get
            {
                return this.insideRTKNetworkField;
            }
            set
            {
                this.insideRTKNetworkField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool insideRTKNetworkSpecified
        {
            get
            {
                return this.insideRTKNetworkFieldSpecified;
            }
            set
            {
                this.insideRTKNetworkFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GPUID
        {
            get
            {
                return this.gPUIDField;
            }
            set
            {
                this.gPUIDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int numRefStationUsed
        {
            get
            {
                return this.numRefStationUsedField;
            }
            set
            {
                this.numRefStationUsedField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numRefStationUsedSpecified
        {
            get
            {
                return this.numRefStationUsedFieldSpecified;
            }
            set
            {
                this.numRefStationUsedFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int numRTKPositionUsed
        {
            get
            {
                return this.numRTKPositionUsedField;
            }
            set
            {
                this.numRTKPositionUsedField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numRTKPositionUsedSpecified
        {
            get
            {
                return this.numRTKPositionUsedFieldSpecified;
            }
            set
            {
                this.numRTKPositionUsedFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string pntRef { get; set; }

        [System.Xml.Serialization.XmlElementAttribute()]
        public double? satellites { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool referenceSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute()]
        public double? reference { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool staticOff { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public GNSSInsideNetwork insideNetwork { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string userName { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxAttemptsForFixSpecified { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sendUserIDSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string user { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string server { get; set; }
    }
}
