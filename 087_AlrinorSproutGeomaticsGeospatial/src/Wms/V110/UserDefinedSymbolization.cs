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
    public class UserDefinedSymbolization {
    
        private UserDefinedSymbolizationSupportSLD supportSLDField;
    
        private UserDefinedSymbolizationUserLayer userLayerField;
    
        private UserDefinedSymbolizationUserStyle userStyleField;
    
        private UserDefinedSymbolizationRemoteWFS remoteWFSField;
    
        public UserDefinedSymbolization() {
            this.supportSLDField = UserDefinedSymbolizationSupportSLD.Item0;
            this.userLayerField = UserDefinedSymbolizationUserLayer.Item0;
            this.userStyleField = UserDefinedSymbolizationUserStyle.Item0;
            this.remoteWFSField = UserDefinedSymbolizationRemoteWFS.Item0;
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        [DefaultValueAttribute(UserDefinedSymbolizationSupportSLD.Item0)]
        public UserDefinedSymbolizationSupportSLD SupportSLD {
            get {
                return this.supportSLDField;
            }
            set {
                this.supportSLDField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        [DefaultValueAttribute(UserDefinedSymbolizationUserLayer.Item0)]
        public UserDefinedSymbolizationUserLayer UserLayer {
            get {
                return this.userLayerField;
            }
            set {
                this.userLayerField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        [DefaultValueAttribute(UserDefinedSymbolizationUserStyle.Item0)]
        public UserDefinedSymbolizationUserStyle UserStyle {
            get {
                return this.userStyleField;
            }
            set {
                this.userStyleField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        [DefaultValueAttribute(UserDefinedSymbolizationRemoteWFS.Item0)]
        public UserDefinedSymbolizationRemoteWFS RemoteWFS {
            get {
                return this.remoteWFSField;
            }
            set {
                this.remoteWFSField = value;
            }
        }
    }
}
