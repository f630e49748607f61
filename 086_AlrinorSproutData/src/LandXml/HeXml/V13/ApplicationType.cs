using System.Xml.Serialization;
using System.CodeDom.Compiler;

#pragma warning disable 1591

namespace Alrinor.Sprout.Data.LandXml.HeXml.V13 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RoadRunnerCommon))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RefLineCommon))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.3")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.3", IsNullable=false)]
    public class ApplicationType {
        
        private string applicationNameField;

        private string applicationVersionNumberField;
        
        private System.DateTime? applicationStartDateTimeField;
        
        private System.DateTime? applicationEndDateTimeField;
        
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
                if (this.applicationStartDateTimeField.HasValue) {
                    return this.applicationStartDateTimeField.Value;
                } else {
                    return default(System.DateTime);
                }
            }
            set {
                this.applicationStartDateTimeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public bool ApplicationStartDateTimeSpecified {
            get {
                return this.applicationStartDateTimeField.HasValue;
            }
            set {
                if (value == false) {
                    this.applicationStartDateTimeField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime ApplicationEndDateTime {
            get {
                if (this.applicationEndDateTimeField.HasValue) {
                    return this.applicationEndDateTimeField.Value;
                } else {
                    return default(System.DateTime);
                }
            }
            set {
                this.applicationEndDateTimeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public bool ApplicationEndDateTimeSpecified {
            get {
                return this.applicationEndDateTimeField.HasValue;
            }
            set {
                if (value == false) {
                    this.applicationEndDateTimeField = null;
                }
            }
        }
    }
}
