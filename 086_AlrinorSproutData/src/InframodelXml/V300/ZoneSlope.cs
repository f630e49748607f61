namespace Alrinor.Sprout.Data.InframodelXml.V300 {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public class ZoneSlope {
        
        private FeatureType[] itemsField;
        
        private double staStartField;
        
        private double staEndField;
        
        private double startVertValueField;
        
        private bool startVertValueFieldSpecified;
        
        private zoneVertType startVertTypeField;
        
        private bool startVertTypeFieldSpecified;
        
        private double endVertValueField;
        
        private zoneVertType endVertTypeField;
        
        private double parabolicStartStationField;
        
        private bool parabolicStartStationFieldSpecified;
        
        private double parabolicEndStationField;
        
        private bool parabolicEndStationFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute("Feature", Order=0)]
        public FeatureType[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double staStart {
            get {
                return this.staStartField;
            }
            set {
                this.staStartField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double staEnd {
            get {
                return this.staEndField;
            }
            set {
                this.staEndField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double startVertValue {
            get {
                return this.startVertValueField;
            }
            set {
                this.startVertValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool startVertValueSpecified {
            get {
                return this.startVertValueFieldSpecified;
            }
            set {
                this.startVertValueFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public zoneVertType startVertType {
            get {
                return this.startVertTypeField;
            }
            set {
                this.startVertTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool startVertTypeSpecified {
            get {
                return this.startVertTypeFieldSpecified;
            }
            set {
                this.startVertTypeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double endVertValue {
            get {
                return this.endVertValueField;
            }
            set {
                this.endVertValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public zoneVertType endVertType {
            get {
                return this.endVertTypeField;
            }
            set {
                this.endVertTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double parabolicStartStation {
            get {
                return this.parabolicStartStationField;
            }
            set {
                this.parabolicStartStationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool parabolicStartStationSpecified {
            get {
                return this.parabolicStartStationFieldSpecified;
            }
            set {
                this.parabolicStartStationFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double parabolicEndStation {
            get {
                return this.parabolicEndStationField;
            }
            set {
                this.parabolicEndStationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool parabolicEndStationSpecified {
            get {
                return this.parabolicEndStationFieldSpecified;
            }
            set {
                this.parabolicEndStationFieldSpecified = value;
            }
        }
        
        public bool ItemsSpecified {
            get {
                return !object.Equals(itemsField, null);
            }
        }
        
        public bool staStartSpecified {
            get {
                return !object.Equals(staStartField, null);
            }
        }
        
        public bool staEndSpecified {
            get {
                return !object.Equals(staEndField, null);
            }
        }
        
        public bool endVertValueSpecified {
            get {
                return !object.Equals(endVertValueField, null);
            }
        }
        
        public bool endVertTypeSpecified {
            get {
                return !object.Equals(endVertTypeField, null);
            }
        }
    }
}
