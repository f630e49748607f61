namespace Alrinor.Sprout.Data.InframodelXml.V402 {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public class InstrumentDetails {
        private Corrections correctionsField;
        
        private object[] itemsField;
        
        private string idField;
        
        private double edmAccuracyConstantField;
        
        private bool edmAccuracyConstantFieldSpecified;
        
        private double edmAccuracyppmField;
        
        private bool edmAccuracyppmFieldSpecified;
        
        private double edmVertOffsetField;
        
        private bool edmVertOffsetFieldSpecified;
        
        private double horizAnglePrecisionField;
        
        private bool horizAnglePrecisionFieldSpecified;
        
        private string manufacturerField;
        
        private string modelField;
        
        private string serialNumberField;
        
        private double zenithAnglePrecisionField;
        
        private bool zenithAnglePrecisionFieldSpecified;
        
        private double carrierWavelengthField;
        
        private bool carrierWavelengthFieldSpecified;
        
        private double refractiveIndexField;
        
        private bool refractiveIndexFieldSpecified;
        
        private double horizCollimationField;
        
        private bool horizCollimationFieldSpecified;
        
        private double vertCollimationField;
        
        private bool vertCollimationFieldSpecified;
        
        private double stadiaFactorField;
        
        private bool stadiaFactorFieldSpecified;
        
        /// <remarks/>
        public InstrumentDetails() {
            this.correctionsField = new Corrections();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Corrections Corrections {
            get {
                return this.correctionsField;
            }
            set {
                this.correctionsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Feature", typeof(Feature), Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("FieldNote", typeof(FieldNote), Order=1)]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="ID")]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double edmAccuracyConstant {
            get {
                return this.edmAccuracyConstantField;
            }
            set {
                this.edmAccuracyConstantField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool edmAccuracyConstantSpecified {
            get {
                return this.edmAccuracyConstantFieldSpecified;
            }
            set {
                this.edmAccuracyConstantFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double edmAccuracyppm {
            get {
                return this.edmAccuracyppmField;
            }
            set {
                this.edmAccuracyppmField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool edmAccuracyppmSpecified {
            get {
                return this.edmAccuracyppmFieldSpecified;
            }
            set {
                this.edmAccuracyppmFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double edmVertOffset {
            get {
                return this.edmVertOffsetField;
            }
            set {
                this.edmVertOffsetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool edmVertOffsetSpecified {
            get {
                return this.edmVertOffsetFieldSpecified;
            }
            set {
                this.edmVertOffsetFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double horizAnglePrecision {
            get {
                return this.horizAnglePrecisionField;
            }
            set {
                this.horizAnglePrecisionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool horizAnglePrecisionSpecified {
            get {
                return this.horizAnglePrecisionFieldSpecified;
            }
            set {
                this.horizAnglePrecisionFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string manufacturer {
            get {
                return this.manufacturerField;
            }
            set {
                this.manufacturerField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string model {
            get {
                return this.modelField;
            }
            set {
                this.modelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string serialNumber {
            get {
                return this.serialNumberField;
            }
            set {
                this.serialNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double zenithAnglePrecision {
            get {
                return this.zenithAnglePrecisionField;
            }
            set {
                this.zenithAnglePrecisionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool zenithAnglePrecisionSpecified {
            get {
                return this.zenithAnglePrecisionFieldSpecified;
            }
            set {
                this.zenithAnglePrecisionFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double carrierWavelength {
            get {
                return this.carrierWavelengthField;
            }
            set {
                this.carrierWavelengthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool carrierWavelengthSpecified {
            get {
                return this.carrierWavelengthFieldSpecified;
            }
            set {
                this.carrierWavelengthFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double refractiveIndex {
            get {
                return this.refractiveIndexField;
            }
            set {
                this.refractiveIndexField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool refractiveIndexSpecified {
            get {
                return this.refractiveIndexFieldSpecified;
            }
            set {
                this.refractiveIndexFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double horizCollimation {
            get {
                return this.horizCollimationField;
            }
            set {
                this.horizCollimationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool horizCollimationSpecified {
            get {
                return this.horizCollimationFieldSpecified;
            }
            set {
                this.horizCollimationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double vertCollimation {
            get {
                return this.vertCollimationField;
            }
            set {
                this.vertCollimationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vertCollimationSpecified {
            get {
                return this.vertCollimationFieldSpecified;
            }
            set {
                this.vertCollimationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double stadiaFactor {
            get {
                return this.stadiaFactorField;
            }
            set {
                this.stadiaFactorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stadiaFactorSpecified {
            get {
                return this.stadiaFactorFieldSpecified;
            }
            set {
                this.stadiaFactorFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool CorrectionsSpecified {
            get {
                return !object.Equals(this.correctionsField, null);
            }
        }
        
        /// <remarks/>
        public bool ItemsSpecified {
            get {
                return !object.Equals(this.itemsField, null);
            }
        }
        
        /// <remarks/>
        public bool idSpecified {
            get {
                return !object.Equals(this.idField, null);
            }
        }
        
        /// <remarks/>
        public bool manufacturerSpecified {
            get {
                return !object.Equals(this.manufacturerField, null);
            }
        }
        
        /// <remarks/>
        public bool modelSpecified {
            get {
                return !object.Equals(this.modelField, null);
            }
        }
        
        /// <remarks/>
        public bool serialNumberSpecified {
            get {
                return !object.Equals(this.serialNumberField, null);
            }
        }
    }
}
