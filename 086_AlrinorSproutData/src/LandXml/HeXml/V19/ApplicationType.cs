using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Alrinor.Sprout.Data.LandXml.HeXml.V19 {
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SOACommon))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(COGOCommon))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RoadRunnerCommon))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(COGOLineArcSegmentationCommon))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RefLineCommon))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=true)]
    public partial class ApplicationType {
        
        private string applicationNameField;
        
        private string applicationVersionNumberField;
        
        private System.DateTime applicationStartDateTimeField;
        
        private bool applicationStartDateTimeFieldSpecified;
        
        private System.DateTime applicationEndDateTimeField;
        
        private bool applicationEndDateTimeFieldSpecified;
        
        private string applicationNumberField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ApplicationName {
            get {
                return this.applicationNameField;
            }
            set {
                this.applicationNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ApplicationVersionNumber {
            get {
                return this.applicationVersionNumberField;
            }
            set {
                this.applicationVersionNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime ApplicationStartDateTime {
            get {
                return this.applicationStartDateTimeField;
            }
            set {
                this.applicationStartDateTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ApplicationStartDateTimeSpecified {
            get {
                return this.applicationStartDateTimeFieldSpecified;
            }
            set {
                this.applicationStartDateTimeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime ApplicationEndDateTime {
            get {
                return this.applicationEndDateTimeField;
            }
            set {
                this.applicationEndDateTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ApplicationEndDateTimeSpecified {
            get {
                return this.applicationEndDateTimeFieldSpecified;
            }
            set {
                this.applicationEndDateTimeFieldSpecified = value;
            }
        }
        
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
}
