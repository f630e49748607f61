namespace Alrinor.Sprout.Geomatics.Geospatial.Wms.V110
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Xml.Serialization;

    /// <remarks/>
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    public class Request {
    
        private GetCapabilities getCapabilitiesField;
    
        private GetMap getMapField;
    
        private GetFeatureInfo getFeatureInfoField;
    
        private DescribeLayer describeLayerField;
    
        /// <remarks/>
        [XmlElementAttribute(Order=0)]
        public GetCapabilities GetCapabilities {
            get {
                return this.getCapabilitiesField;
            }
            set {
                this.getCapabilitiesField = value;
            }
        }

        /// <remarks/>
        [XmlElementAttribute(Order=1)]
        public GetMap GetMap {
            get {
                return this.getMapField;
            }
            set {
                this.getMapField = value;
            }
        }

        /// <remarks/>
        [XmlElementAttribute(Order=2)]
        public GetFeatureInfo GetFeatureInfo {
            get {
                return this.getFeatureInfoField;
            }
            set {
                this.getFeatureInfoField = value;
            }
        }

        /// <remarks/>
        [XmlElementAttribute(Order=3)]
        public DescribeLayer DescribeLayer {
            get {
                return this.describeLayerField;
            }
            set {
                this.describeLayerField = value;
            }
        }
    }
}
