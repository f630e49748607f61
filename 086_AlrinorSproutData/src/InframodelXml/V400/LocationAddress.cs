namespace Alrinor.Sprout.Data.InframodelXml.V400 {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public class LocationAddress {
        
        private ComplexName[] complexNameField;
        
        private RoadName[] roadNameField;
        
        private AdministrativeArea[] administrativeAreaField;
        
        private AddressPoint[] addressPointField;
        
        private string addressTypeField;
        
        private string flatTypeField;
        
        private string flatNumberField;
        
        private string floorLevelTypeField;
        
        private string floorLevelNumberField;
        
        private int numberFirstField;
        
        private bool numberFirstFieldSpecified;
        
        private string numberSuffixFirstField;
        
        private int numberLastField;
        
        private bool numberLastFieldSpecified;
        
        private string numberSuffixLastField;
        
        [System.Xml.Serialization.XmlElementAttribute("ComplexName", Order=0)]
        public ComplexName[] ComplexName {
            get {
                return this.complexNameField;
            }
            set {
                this.complexNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("RoadName", Order=1)]
        public RoadName[] RoadName {
            get {
                return this.roadNameField;
            }
            set {
                this.roadNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("AdministrativeArea", Order=2)]
        public AdministrativeArea[] AdministrativeArea {
            get {
                return this.administrativeAreaField;
            }
            set {
                this.administrativeAreaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("AddressPoint", Order=3)]
        public AddressPoint[] AddressPoint {
            get {
                return this.addressPointField;
            }
            set {
                this.addressPointField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string addressType {
            get {
                return this.addressTypeField;
            }
            set {
                this.addressTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string flatType {
            get {
                return this.flatTypeField;
            }
            set {
                this.flatTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string flatNumber {
            get {
                return this.flatNumberField;
            }
            set {
                this.flatNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string floorLevelType {
            get {
                return this.floorLevelTypeField;
            }
            set {
                this.floorLevelTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string floorLevelNumber {
            get {
                return this.floorLevelNumberField;
            }
            set {
                this.floorLevelNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int numberFirst {
            get {
                return this.numberFirstField;
            }
            set {
                this.numberFirstField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numberFirstSpecified {
            get {
                return this.numberFirstFieldSpecified;
            }
            set {
                this.numberFirstFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string numberSuffixFirst {
            get {
                return this.numberSuffixFirstField;
            }
            set {
                this.numberSuffixFirstField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int numberLast {
            get {
                return this.numberLastField;
            }
            set {
                this.numberLastField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numberLastSpecified {
            get {
                return this.numberLastFieldSpecified;
            }
            set {
                this.numberLastFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string numberSuffixLast {
            get {
                return this.numberSuffixLastField;
            }
            set {
                this.numberSuffixLastField = value;
            }
        }
        
        public bool ComplexNameSpecified {
            get {
                return !object.Equals(this.complexNameField, null);
            }
        }
        
        public bool RoadNameSpecified {
            get {
                return !object.Equals(this.roadNameField, null);
            }
        }
        
        public bool AdministrativeAreaSpecified {
            get {
                return !object.Equals(this.administrativeAreaField, null);
            }
        }
        
        public bool AddressPointSpecified {
            get {
                return !object.Equals(this.addressPointField, null);
            }
        }
        
        public bool addressTypeSpecified {
            get {
                return !object.Equals(this.addressTypeField, null);
            }
        }
        
        public bool flatTypeSpecified {
            get {
                return !object.Equals(this.flatTypeField, null);
            }
        }
        
        public bool flatNumberSpecified {
            get {
                return !object.Equals(this.flatNumberField, null);
            }
        }
        
        public bool floorLevelTypeSpecified {
            get {
                return !object.Equals(this.floorLevelTypeField, null);
            }
        }
        
        public bool floorLevelNumberSpecified {
            get {
                return !object.Equals(this.floorLevelNumberField, null);
            }
        }
        
        public bool numberSuffixFirstSpecified {
            get {
                return !object.Equals(this.numberSuffixFirstField, null);
            }
        }
        
        public bool numberSuffixLastSpecified {
            get {
                return !object.Equals(this.numberSuffixLastField, null);
            }
        }
    }
}
