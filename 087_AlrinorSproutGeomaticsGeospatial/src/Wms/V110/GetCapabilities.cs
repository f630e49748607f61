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
    public class GetCapabilities {
    
        private string[] formatField;
    
        private DCPType[] dCPTypeField;
    
        /// <remarks/>
        [XmlElementAttribute("Format", Order=0)]
        public string[] Format {
            get {
                return this.formatField;
            }
            set {
                this.formatField = value;
            }
        }
    
        /// <remarks/>
        [XmlElementAttribute("DCPType", Order=1)]
        public DCPType[] DCPType {
            get {
                return this.dCPTypeField;
            }
            set {
                this.dCPTypeField = value;
            }
        }
    }
}
