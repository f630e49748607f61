namespace Alrinor.Sprout.Geomatics.Geospatial.Wms.V110
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Geomatics.Geospatial.Wms.V107;

    #pragma warning disable 1591

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Attribution
    {

        private string titleField;

        private OnlineResource onlineResourceField;

        private LogoURL logoURLField;

        /// <remarks/>
        [XmlElement(Order=0)]
        public string Title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
            }
        }

        /// <remarks/>
        [XmlElement(Order=1)]
        public OnlineResource OnlineResource {
            get {
                return this.onlineResourceField;
            }
            set {
                this.onlineResourceField = value;
            }
        }

        /// <remarks/>
        [XmlElement(Order=2)]
        public LogoURL LogoURL {
            get {
                return this.logoURLField;
            }
            set {
                this.logoURLField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class LogoURL
    {

        private string formatField;

        private OnlineResource onlineResourceField;

        private string widthField;

        private string heightField;

        /// <remarks/>
        [XmlElement(Order=0)]
        public string Format {
            get {
                return this.formatField;
            }
            set {
                this.formatField = value;
            }
        }

        /// <remarks/>
        [XmlElement(Order=1)]
        public OnlineResource OnlineResource {
            get {
                return this.onlineResourceField;
            }
            set {
                this.onlineResourceField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute(DataType="NMTOKEN")]
        public string width {
            get {
                return this.widthField;
            }
            set {
                this.widthField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute(DataType="NMTOKEN")]
        public string height {
            get {
                return this.heightField;
            }
            set {
                this.heightField = value;
            }
        }
    }
    #pragma warning restore 1591
}
