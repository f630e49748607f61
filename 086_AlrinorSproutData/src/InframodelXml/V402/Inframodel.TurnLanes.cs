namespace Alrinor.Sprout.Data.InframodelXml.V402 {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public class TurnLane {
        private Feature[] itemsField;
        
        private double staStartField;
        
        private bool staStartFieldSpecified;
        
        private double staEndField;
        
        private bool staEndFieldSpecified;
        
        private double beginFullWidthStaField;
        
        private bool beginFullWidthStaFieldSpecified;
        
        private double widthField;
        
        private bool widthFieldSpecified;
        
        private sideofRoadType sideofRoadField;
        
        private bool sideofRoadFieldSpecified;
        
        private turnLaneType typeField;
        
        private bool typeFieldSpecified;
        
        private laneTaperType taperTypeField;
        
        private bool taperTypeFieldSpecified;
        
        private double taperTangentLengthField;
        
        private bool taperTangentLengthFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Feature", Order=0)]
        public Feature[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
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
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool staStartSpecified {
            get {
                return this.staStartFieldSpecified;
            }
            set {
                this.staStartFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double staEnd {
            get {
                return this.staEndField;
            }
            set {
                this.staEndField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool staEndSpecified {
            get {
                return this.staEndFieldSpecified;
            }
            set {
                this.staEndFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double beginFullWidthSta {
            get {
                return this.beginFullWidthStaField;
            }
            set {
                this.beginFullWidthStaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool beginFullWidthStaSpecified {
            get {
                return this.beginFullWidthStaFieldSpecified;
            }
            set {
                this.beginFullWidthStaFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double width {
            get {
                return this.widthField;
            }
            set {
                this.widthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool widthSpecified {
            get {
                return this.widthFieldSpecified;
            }
            set {
                this.widthFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public sideofRoadType sideofRoad {
            get {
                return this.sideofRoadField;
            }
            set {
                this.sideofRoadField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sideofRoadSpecified {
            get {
                return this.sideofRoadFieldSpecified;
            }
            set {
                this.sideofRoadFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public turnLaneType type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool typeSpecified {
            get {
                return this.typeFieldSpecified;
            }
            set {
                this.typeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public laneTaperType taperType {
            get {
                return this.taperTypeField;
            }
            set {
                this.taperTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool taperTypeSpecified {
            get {
                return this.taperTypeFieldSpecified;
            }
            set {
                this.taperTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double taperTangentLength {
            get {
                return this.taperTangentLengthField;
            }
            set {
                this.taperTangentLengthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool taperTangentLengthSpecified {
            get {
                return this.taperTangentLengthFieldSpecified;
            }
            set {
                this.taperTangentLengthFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool ItemsSpecified {
            get {
                return !object.Equals(this.itemsField, null);
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public class TwoWayLeftTurnLane {
        private Feature[] itemsField;
        
        private double staStartField;
        
        private bool staStartFieldSpecified;
        
        private double staEndField;
        
        private bool staEndFieldSpecified;
        
        private double beginFullWidthStaField;
        
        private bool beginFullWidthStaFieldSpecified;
        
        private double endFullWidthStaField;
        
        private bool endFullWidthStaFieldSpecified;
        
        private double startOffsetField;
        
        private bool startOffsetFieldSpecified;
        
        private double endOffsetField;
        
        private bool endOffsetFieldSpecified;
        
        private double widthField;
        
        private bool widthFieldSpecified;
        
        private sideofRoadType sideofRoadField;
        
        private bool sideofRoadFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Feature", Order=0)]
        public Feature[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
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
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool staStartSpecified {
            get {
                return this.staStartFieldSpecified;
            }
            set {
                this.staStartFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double staEnd {
            get {
                return this.staEndField;
            }
            set {
                this.staEndField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool staEndSpecified {
            get {
                return this.staEndFieldSpecified;
            }
            set {
                this.staEndFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double beginFullWidthSta {
            get {
                return this.beginFullWidthStaField;
            }
            set {
                this.beginFullWidthStaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool beginFullWidthStaSpecified {
            get {
                return this.beginFullWidthStaFieldSpecified;
            }
            set {
                this.beginFullWidthStaFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double endFullWidthSta {
            get {
                return this.endFullWidthStaField;
            }
            set {
                this.endFullWidthStaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool endFullWidthStaSpecified {
            get {
                return this.endFullWidthStaFieldSpecified;
            }
            set {
                this.endFullWidthStaFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double startOffset {
            get {
                return this.startOffsetField;
            }
            set {
                this.startOffsetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool startOffsetSpecified {
            get {
                return this.startOffsetFieldSpecified;
            }
            set {
                this.startOffsetFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double endOffset {
            get {
                return this.endOffsetField;
            }
            set {
                this.endOffsetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool endOffsetSpecified {
            get {
                return this.endOffsetFieldSpecified;
            }
            set {
                this.endOffsetFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double width {
            get {
                return this.widthField;
            }
            set {
                this.widthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool widthSpecified {
            get {
                return this.widthFieldSpecified;
            }
            set {
                this.widthFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public sideofRoadType sideofRoad {
            get {
                return this.sideofRoadField;
            }
            set {
                this.sideofRoadField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sideofRoadSpecified {
            get {
                return this.sideofRoadFieldSpecified;
            }
            set {
                this.sideofRoadFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool ItemsSpecified {
            get {
                return !object.Equals(this.itemsField, null);
            }
        }
    }
}
