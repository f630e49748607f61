namespace Alrinor.Sprout.Data.LandXml.HeXml.V16
{
    using Alrinor.Sprout.Data.LandXml;

#pragma warning disable 1591

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.6", IsNullable = true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(COGOCommon))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(COGOLineArcSegmentationCommon))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RefLineCommon))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RoadRunnerCommon))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SOACommon))]
    public class ApplicationType {
        
        private string applicationNameField;
        
        private string applicationVersionNumberField;
        
        private System.DateTime applicationStartDateTimeField;

        private bool applicationStartDateTimeFieldSpecified;

        private System.DateTime applicationEndDateTimeField;

        private bool applicationEndDateTimeFieldSpecified;

        private string applicationNumberField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ApplicationName {
            get {
                return this.applicationNameField;
            }
            set {
                this.applicationNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ApplicationVersionNumber {
            get {
                return this.applicationVersionNumberField;
            }
            set {
                this.applicationVersionNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime ApplicationStartDateTime {
            get {
                return this.applicationStartDateTimeField;
            }
            set {
                this.applicationStartDateTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ApplicationStartDateTimeSpecified {
            get {
                return this.applicationStartDateTimeFieldSpecified;
            }
            set {
                this.applicationStartDateTimeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime ApplicationEndDateTime {
            get {
                return this.applicationEndDateTimeField;
            }
            set {
                this.applicationEndDateTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ApplicationEndDateTimeSpecified {
            get {
                return this.applicationEndDateTimeFieldSpecified;
            }
            set {
                this.applicationEndDateTimeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ApplicationNumber {
            get {
                return this.applicationNumberField;
            }
            set {
                this.applicationNumberField = value;
            }
        }
    }

#pragma warning restore 1591

}
