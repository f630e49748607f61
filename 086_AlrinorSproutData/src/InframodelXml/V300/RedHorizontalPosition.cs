namespace Alrinor.Sprout.Data.InframodelXml.V300
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;

    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [XmlRoot(Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public class RedHorizontalPosition {
        private object[] itemsField;
        private string descField;
        private string nameField;
        private string stateField;
        private string oIDField;
        private purposeType purposeField;
        private bool purposeFieldSpecified;
        private string setupIDField;
        private System.DateTime dateField;
        private bool dateFieldSpecified;
        private string equipmentUsedField;
        private string horizontalDatumField;
        private string horizontalAdjustmentField;
        private string latitudeField;
        private string longitudeField;
        private string horizontalFixField;
        private string currencyDateField;
        private double localUncertainityField;
        private bool localUncertainityFieldSpecified;
        private string classField;
        private string orderField;
        private double positionalUncertainityField;
        private bool positionalUncertainityFieldSpecified;
        
        public RedHorizontalPosition() {
        }

        [XmlElement("FieldNote", typeof(FieldNote), Order=0)]
        [XmlElement("Feature", typeof(FeatureType), Order=0)]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        [XmlAttribute()]
        public string desc {
            get {
                return this.descField;
            }
            set {
                this.descField = value;
            }
        }
        
        [XmlAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [XmlAttribute()]
        public string state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
        
        [XmlAttribute()]
        public string oID {
            get {
                return this.oIDField;
            }
            set {
                this.oIDField = value;
            }
        }
        
        [XmlAttribute()]
        public purposeType purpose {
            get {
                return this.purposeField;
            }
            set {
                this.purposeField = value;
            }
        }
        
        [XmlIgnore()]
        public bool purposeSpecified {
            get {
                return this.purposeFieldSpecified;
            }
            set {
                this.purposeFieldSpecified = value;
            }
        }
        
        [XmlAttribute(DataType="IDREF")]
        public string setupID {
            get {
                return this.setupIDField;
            }
            set {
                this.setupIDField = value;
            }
        }
        
        [XmlAttribute(DataType="date")]
        public System.DateTime date {
            get {
                return this.dateField;
            }
            set {
                this.dateField = value;
            }
        }
        
        [XmlIgnore()]
        public bool dateSpecified {
            get {
                return this.dateFieldSpecified;
            }
            set {
                this.dateFieldSpecified = value;
            }
        }
        
        [XmlAttribute()]
        public string equipmentUsed {
            get {
                return this.equipmentUsedField;
            }
            set {
                this.equipmentUsedField = value;
            }
        }
        
        [XmlAttribute()]
        public string horizontalDatum {
            get {
                return this.horizontalDatumField;
            }
            set {
                this.horizontalDatumField = value;
            }
        }
        
        [XmlAttribute()]
        public string horizontalAdjustment {
            get {
                return this.horizontalAdjustmentField;
            }
            set {
                this.horizontalAdjustmentField = value;
            }
        }
        
        [XmlAttribute()]
        public string latitude {
            get {
                return this.latitudeField;
            }
            set {
                this.latitudeField = value;
            }
        }
        
        [XmlAttribute()]
        public string longitude {
            get {
                return this.longitudeField;
            }
            set {
                this.longitudeField = value;
            }
        }
        
        [XmlAttribute()]
        public string horizontalFix {
            get {
                return this.horizontalFixField;
            }
            set {
                this.horizontalFixField = value;
            }
        }
        
        [XmlAttribute()]
        public string currencyDate {
            get {
                return this.currencyDateField;
            }
            set {
                this.currencyDateField = value;
            }
        }
        
        [XmlAttribute()]
        public double localUncertainity {
            get {
                return this.localUncertainityField;
            }
            set {
                this.localUncertainityField = value;
            }
        }
        
        [XmlIgnore()]
        public bool localUncertainitySpecified {
            get {
                return this.localUncertainityFieldSpecified;
            }
            set {
                this.localUncertainityFieldSpecified = value;
            }
        }
        
        [XmlAttribute()]
        public string @class {
            get {
                return this.classField;
            }
            set {
                this.classField = value;
            }
        }
        
        [XmlAttribute()]
        public string order {
            get {
                return this.orderField;
            }
            set {
                this.orderField = value;
            }
        }
        
        [XmlAttribute()]
        public double positionalUncertainity {
            get {
                return this.positionalUncertainityField;
            }
            set {
                this.positionalUncertainityField = value;
            }
        }
        
        [XmlIgnore()]
        public bool positionalUncertainitySpecified {
            get {
                return this.positionalUncertainityFieldSpecified;
            }
            set {
                this.positionalUncertainityFieldSpecified = value;
            }
        }
        
        public bool ItemsSpecified {
            get {
                return (!object.Equals(this.itemsField, null));
            }
        }
        
        public bool descSpecified {
            get {
                return (!object.Equals(this.descField, null));
            }
        }
        
        public bool nameSpecified {
            get {
                return (!object.Equals(this.nameField, null));
            }
        }
        
        public bool stateSpecified {
            get {
                return (!object.Equals(this.stateField, null));
            }
        }
        
        public bool oIDSpecified {
            get {
                return (!object.Equals(this.oIDField, null));
            }
        }
        
        public bool setupIDSpecified {
            get {
                return (!object.Equals(this.setupIDField, null));
            }
        }
        
        public bool equipmentUsedSpecified {
            get {
                return (!object.Equals(this.equipmentUsedField, null));
            }
        }
        
        public bool horizontalDatumSpecified {
            get {
                return (!object.Equals(this.horizontalDatumField, null));
            }
        }
        
        public bool horizontalAdjustmentSpecified {
            get {
                return (!object.Equals(this.horizontalAdjustmentField, null));
            }
        }
        
        public bool latitudeSpecified {
            get {
                return (!object.Equals(this.latitudeField, null));
            }
        }
        
        public bool longitudeSpecified {
            get {
                return (!object.Equals(this.longitudeField, null));
            }
        }
        
        public bool horizontalFixSpecified {
            get {
                return (!object.Equals(this.horizontalFixField, null));
            }
        }
        
        public bool currencyDateSpecified {
            get {
                return (!object.Equals(this.currencyDateField, null));
            }
        }
        
        public bool classSpecified {
            get {
                return (!object.Equals(this.classField, null));
            }
        }
        
        public bool orderSpecified {
            get {
                return (!object.Equals(this.orderField, null));
            }
        }
    }
}
