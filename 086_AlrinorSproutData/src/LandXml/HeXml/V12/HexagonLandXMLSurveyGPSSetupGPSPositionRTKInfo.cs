namespace Alrinor.Sprout.Data.LandXml.HeXml.V12
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.2", IsNullable = false)]
    public partial class HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo
    {

        private string referenceRefField;

        private System.Nullable<bool> networkSolutionField;

        private System.Nullable<GNSSNetworkType> networkTypeField;

        private System.Nullable<GNSSRTKFormat> dataFormatField;

        private string ipAddressField;

        private System.Nullable<long> portField;

        private string mountpointField;

        private System.Nullable<GNSSInsideNetwork> insideRTKNetworkField;

        private string gPUIDField;

        private System.Nullable<int> numRefStationUsedField;

        private System.Nullable<int> numRTKPositionUsedField;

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
                if (this.networkSolutionField.HasValue)
                {
                    return this.networkSolutionField.Value;
                }
                return false;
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
                return this.networkSolutionField.HasValue;
            }
            set
            {
                if (!value)
                {
                    this.networkSolutionField = null;
                }
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public GNSSNetworkType networkType
        {
            get
            {
                if (this.networkTypeField.HasValue)
                {
                    return this.networkTypeField.Value;
                }
                return GNSSNetworkType.None;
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
                return this.networkTypeField.HasValue;
            }
            set
            {
                if (!value)
                {
                    this.networkTypeField = null;
                }
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public GNSSRTKFormat dataFormat
        {
            get
            {
                if (this.dataFormatField.HasValue)
                {
                    return this.dataFormatField.Value;
                }
                return GNSSRTKFormat.None;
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
                return this.dataFormatField.HasValue;
            }
            set
            {
                if (!value)
                {
                    this.dataFormatField = null;
                }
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
                if (this.portField.HasValue)
                {
                    return this.portField.Value;
                }
                return 0L;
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
                return this.portField.HasValue;
            }
            set
            {
                if (!value)
                {
                    this.portField = null;
                }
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
                if (this.insideRTKNetworkField.HasValue)
                {
                    return this.insideRTKNetworkField.Value;
                }
                return GNSSInsideNetwork.Inside;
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
                return this.insideRTKNetworkField.HasValue;
            }
            set
            {
                if (!value)
                {
                    this.insideRTKNetworkField = null;
                }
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
                if (this.numRefStationUsedField.HasValue)
                {
                    return this.numRefStationUsedField.Value;
                }
                return 0;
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
                return this.numRefStationUsedField.HasValue;
            }
            set
            {
                if (!value)
                {
                    this.numRefStationUsedField = null;
                }
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int numRTKPositionUsed
        {
            get
            {
                if (this.numRTKPositionUsedField.HasValue)
                {
                    return this.numRTKPositionUsedField.Value;
                }
                return 0;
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
                return this.numRTKPositionUsedField.HasValue;
            }
            set
            {
                if (!value)
                {
                    this.numRTKPositionUsedField = null;
                }
            }
        }
    }
}
