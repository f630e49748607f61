namespace Alrinor.Sprout.Data.InframodelXml.V402 {
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    public class Spiral {
        
        private PointType[] itemsField;
        
        private ItemsChoiceType1[] itemsElementNameField;
        
        private Feature[] featureField;
        
        private double lengthField;
        
        private double radiusEndField;
        
        private double radiusStartField;
        
        private clockwise rotField;
        
        private spiralType spiTypeField;
        
        private double chordField;

        private bool chordFieldSpecified;
        
        private double constantField;
        
        private string descField;
        
        private double dirEndField;

        private bool dirEndFieldSpecified;
        
        private double dirStartField;

        private bool dirStartFieldSpecified;
        
        private string nameField;
        
        private double thetaField;

        private bool thetaFieldSpecified;
        
        private double totalYField;

        private bool totalYFieldSpecified;
        
        private double totalXField;

        private bool totalXFieldSpecified;
        
        private double staStartField;
        
        private stateType stateField;

        private bool stateFieldSpecified;
        
        private double tanLongField;

        private bool tanLongFieldSpecified;
        
        private double tanShortField;

        private bool tanShortFieldSpecified;
        
        private string oIDField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("End", typeof(PointType), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("PI", typeof(PointType), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Start", typeof(PointType), Order=0)]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
        public PointType[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ItemsElementName", Order=1)]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemsChoiceType1[] ItemsElementName {
            get {
                return this.itemsElementNameField;
            }
            set {
                this.itemsElementNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Feature", Order=2)]
        public Feature[] Feature {
            get {
                return this.featureField;
            }
            set {
                this.featureField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double length {
            get {
                return this.lengthField;
            }
            set {
                this.lengthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double radiusEnd {
            get {
                return this.radiusEndField;
            }
            set {
                this.radiusEndField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double radiusStart {
            get {
                return this.radiusStartField;
            }
            set {
                this.radiusStartField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public clockwise rot {
            get {
                return this.rotField;
            }
            set {
                this.rotField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public spiralType spiType {
            get {
                return this.spiTypeField;
            }
            set {
                this.spiTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double chord {
            get {
                return this.chordField;
            }
            set {
                this.chordField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool chordSpecified {
            get {
                return this.chordFieldSpecified;
            }
            set {
                this.chordFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double constant {
            get {
                return this.constantField;
            }
            set {
                this.constantField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string desc {
            get {
                return this.descField;
            }
            set {
                this.descField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double dirEnd {
            get {
                return this.dirEndField;
            }
            set {
                this.dirEndField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dirEndSpecified {
            get {
                return this.dirEndFieldSpecified;
            }
            set {
                this.dirEndFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double dirStart {
            get {
                return this.dirStartField;
            }
            set {
                this.dirStartField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dirStartSpecified {
            get {
                return this.dirStartFieldSpecified;
            }
            set {
                this.dirStartFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double theta {
            get {
                return this.thetaField;
            }
            set {
                this.thetaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool thetaSpecified {
            get {
                return this.thetaFieldSpecified;
            }
            set {
                this.thetaFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double totalY {
            get {
                return this.totalYField;
            }
            set {
                this.totalYField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool totalYSpecified {
            get {
                return this.totalYFieldSpecified;
            }
            set {
                this.totalYFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double totalX {
            get {
                return this.totalXField;
            }
            set {
                this.totalXField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool totalXSpecified {
            get {
                return this.totalXFieldSpecified;
            }
            set {
                this.totalXFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double staStart {
            get {
                return this.staStartField;
            }
            set {
                this.staStartField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public stateType state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stateSpecified {
            get {
                return this.stateFieldSpecified;
            }
            set {
                this.stateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double tanLong {
            get {
                return this.tanLongField;
            }
            set {
                this.tanLongField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool tanLongSpecified {
            get {
                return this.tanLongFieldSpecified;
            }
            set {
                this.tanLongFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double tanShort {
            get {
                return this.tanShortField;
            }
            set {
                this.tanShortField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool tanShortSpecified {
            get {
                return this.tanShortFieldSpecified;
            }
            set {
                this.tanShortFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string oID {
            get {
                return this.oIDField;
            }
            set {
                this.oIDField = value;
            }
        }
        
        /// <remarks/>
        public bool ItemsSpecified {
            get {
                return  !System.Object.Equals(this.itemsField, null);
            }
        }
        
        /// <remarks/>
        public bool ItemsElementNameSpecified {
            get {
                return  !System.Object.Equals(this.itemsElementNameField, null);
            }
        }
        
        /// <remarks/>
        public bool FeatureSpecified {
            get {
                return  !System.Object.Equals(this.featureField, null);
            }
        }
        
        /// <remarks/>
        public bool lengthSpecified {
            get {
                return  !System.Object.Equals(this.lengthField, null);
            }
        }
        
        /// <remarks/>
        public bool radiusEndSpecified {
            get {
                return  !System.Object.Equals(this.radiusEndField, null);
            }
        }
        
        /// <remarks/>
        public bool radiusStartSpecified {
            get {
                return  !System.Object.Equals(this.radiusStartField, null);
            }
        }
        
        /// <remarks/>
        public bool rotSpecified {
            get {
                return  !System.Object.Equals(this.rotField, null);
            }
        }
        
        /// <remarks/>
        public bool spiTypeSpecified {
            get {
                return  !System.Object.Equals(this.spiTypeField, null);
            }
        }
        
        /// <remarks/>
        public bool constantSpecified {
            get {
                return  !System.Object.Equals(this.constantField, null);
            }
        }
        
        /// <remarks/>
        public bool descSpecified {
            get {
                return  !System.Object.Equals(this.descField, null);
            }
        }
        
        /// <remarks/>
        public bool nameSpecified {
            get {
                return  !System.Object.Equals(this.nameField, null);
            }
        }
        
        /// <remarks/>
        public bool staStartSpecified {
            get {
                return  !System.Object.Equals(this.staStartField, null);
            }
        }
        
        /// <remarks/>
        public bool oIDSpecified {
            get {
                return  !System.Object.Equals(this.oIDField, null);
            }
        }
    }
}
