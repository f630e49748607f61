namespace Alrinor.Sprout.Data.InframodelXml.V402 {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public class Monument {
        
        private string nameField;
        
        private string pntRefField;
        
        private string featureRefField;
        
        private string descField;
        
        private string stateField;
        
        private string typeField;
        
        private string conditionField;
        
        private monumentCategory categoryField;

        private bool categoryFieldSpecified;

        private beaconType beaconField;

        private bool beaconFieldSpecified;

        private beaconProtectionType beaconProtectionField;

        private bool beaconProtectionFieldSpecified;
        
        private string oIDField;
        
        private string referenceField;
        
        private string originSurveyField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public bool nameSpecified {
            get {
                return !object.Equals(this.nameField, null);
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string pntRef {
            get {
                return this.pntRefField;
            }
            set {
                this.pntRefField = value;
            }
        }
        
        public bool pntRefSpecified {
            get {
                return !object.Equals(this.pntRefField, null);
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string featureRef {
            get {
                return this.featureRefField;
            }
            set {
                this.featureRefField = value;
            }
        }
        
        public bool featureRefSpecified {
            get {
                return !object.Equals(this.featureRefField, null);
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string desc {
            get {
                return this.descField;
            }
            set {
                this.descField = value;
            }
        }
        
        public bool descSpecified {
            get {
                return !object.Equals(this.descField, null);
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
        
        public bool stateSpecified {
            get {
                return !object.Equals(this.stateField, null);
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        public bool typeSpecified {
            get {
                return !object.Equals(this.typeField, null);
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string condition {
            get {
                return this.conditionField;
            }
            set {
                this.conditionField = value;
            }
        }
        
        public bool conditionSpecified {
            get {
                return !object.Equals(this.conditionField, null);
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public monumentCategory category {
            get {
                return this.categoryField;
            }
            set {
                this.categoryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool categorySpecified {
            get {
                return this.categoryFieldSpecified;
            }
            set {
                this.categoryFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public beaconType beacon {
            get {
                return this.beaconField;
            }
            set {
                this.beaconField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool beaconSpecified {
            get {
                return this.beaconFieldSpecified;
            }
            set {
                this.beaconFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public beaconProtectionType beaconProtection {
            get {
                return this.beaconProtectionField;
            }
            set {
                this.beaconProtectionField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool beaconProtectionSpecified {
            get {
                return this.beaconProtectionFieldSpecified;
            }
            set {
                this.beaconProtectionFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string oID {
            get {
                return this.oIDField;
            }
            set {
                this.oIDField = value;
            }
        }
        
        public bool oIDSpecified {
            get {
                return !object.Equals(this.oIDField, null);
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string reference {
            get {
                return this.referenceField;
            }
            set {
                this.referenceField = value;
            }
        }
        
        public bool referenceSpecified {
            get {
                return !object.Equals(this.referenceField, null);
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string originSurvey {
            get {
                return this.originSurveyField;
            }
            set {
                this.originSurveyField = value;
            }
        }
        
        public bool originSurveySpecified {
            get {
                return !object.Equals(this.originSurveyField, null);
            }
        }
    }
}
