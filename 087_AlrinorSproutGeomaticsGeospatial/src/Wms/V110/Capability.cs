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
    public class Capability {
    
        private Request requestField;
    
        private string[] exceptionField;
    
        private object vendorSpecificCapabilitiesField;
    
        private UserDefinedSymbolization userDefinedSymbolizationField;
    
        private Layer layerField;
    
        /// <remarks/>
        [XmlElementAttribute(Order=0)]
        public Request Request {
            get {
                return this.requestField;
            }
            set {
                this.requestField = value;
            }
        }
    
        /// <remarks/>
        [XmlArrayAttribute(Order=1)]
        [XmlArrayItemAttribute("Format", IsNullable=false)]
        public string[] Exception {
            get {
                return this.exceptionField;
            }
            set {
                this.exceptionField = value;
            }
        }

        /// <remarks/>
        [XmlElementAttribute(Order=2)]
        public object VendorSpecificCapabilities {
            get {
                return this.vendorSpecificCapabilitiesField;
            }
            set {
                this.vendorSpecificCapabilitiesField = value;
            }
        }

        /// <remarks/>
        [XmlElementAttribute(Order=3)]
        public UserDefinedSymbolization UserDefinedSymbolization {
            get {
                return this.userDefinedSymbolizationField;
            }
            set {
                this.userDefinedSymbolizationField = value;
            }
        }

        /// <remarks/>
        [XmlElementAttribute(Order=4)]
        public Layer Layer {
            get {
                return this.layerField;
            }
            set {
                this.layerField = value;
            }
        }
    }
}
