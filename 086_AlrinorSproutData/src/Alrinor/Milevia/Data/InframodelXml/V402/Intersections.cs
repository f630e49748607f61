namespace Alrinor.Milevia.Data.InframodelXml.V402 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace = "http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class Intersections {

        private object[] itemsField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Feature", typeof(Feature), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Intersection", typeof(Intersection), Order=0)]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ItemsSpecified {
            get {
                return !object.Equals(itemsField, null);
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace = "http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public class Intersection {

        private object[] itemsField;

        private string roadwayRefField;

        private double roadwayPIField;

        private bool roadwayPIFieldSpecified;

        private string intersectingRoadwayRefField;

        private double intersectRoadwayPIField;

        private bool intersectRoadwayPIFieldSpecified;

        private intersectionConstructionType contructionTypeField;

        private bool contructionTypeFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Corner", typeof(Corner), Order = 0)]
        [System.Xml.Serialization.XmlElementAttribute("Curb", typeof(Curb), Order = 0)]
        [System.Xml.Serialization.XmlElementAttribute("Feature", typeof(Feature), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Timing", typeof(Timing), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("TrafficControl", typeof(TrafficControl), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("TurnRestriction", typeof(TurnRestriction), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("TurnSpeed", typeof(TurnSpeed), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Volume", typeof(Volume), Order=0)]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string roadwayRef {
            get {
                return this.roadwayRefField;
            }
            set {
                this.roadwayRefField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double roadwayPI {
            get {
                return this.roadwayPIField;
            }
            set {
                this.roadwayPIField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool roadwayPISpecified {
            get {
                return this.roadwayPIFieldSpecified;
            }
            set {
                this.roadwayPIFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string intersectingRoadwayRef {
            get {
                return this.intersectingRoadwayRefField;
            }
            set {
                this.intersectingRoadwayRefField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double intersectRoadwayPI {
            get {
                return this.intersectRoadwayPIField;
            }
            set {
                this.intersectRoadwayPIField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool intersectRoadwayPISpecified {
            get {
                return this.intersectRoadwayPIFieldSpecified;
            }
            set {
                this.intersectRoadwayPIFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public intersectionConstructionType contructionType {
            get {
                return this.contructionTypeField;
            }
            set {
                this.contructionTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool contructionTypeSpecified {
            get {
                return this.contructionTypeFieldSpecified;
            }
            set {
                this.contructionTypeFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ItemsSpecified {
            get {
                return !object.Equals(itemsField, null);
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool roadwayRefSpecified {
            get {
                return !object.Equals(this.roadwayRefField, null);
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool intersectingRoadwayRefSpecified {
            get {
                return !object.Equals(intersectingRoadwayRefField, null);
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace = "http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public class Corner {

        private Feature[] itemsField;

        private double staStartField;

        private bool staStartFieldSpecified;

        private double staEndField;

        private bool staEndFieldSpecified;

        private cornerType typeField;

        private bool typeFieldSpecified;
        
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
        public cornerType type {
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
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ItemsSpecified {
            get {
                return !object.Equals(itemsField, null);
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace = "http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public class Curb {

        private Feature[] itemsField;

        private double staStartField;

        private bool staStartFieldSpecified;

        private double staEndField;

        private bool staEndFieldSpecified;

        private sideofRoadType sideofRoadField;

        private bool sideofRoadFieldSpecified;

        private curbType typeField;

        private bool typeFieldSpecified;
        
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
        public curbType type {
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
        [System.Xml.Serialization.XmlIgnoreAttribute()]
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace = "http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public class Timing {

        private Feature[] itemsField;

        private double stationField;

        private bool stationFieldSpecified;

        private int legNumberField;

        private bool legNumberFieldSpecified;

        private double protectedTurnPercentField;

        private bool protectedTurnPercentFieldSpecified;

        private double unprotectedTurnPercentField;

        private bool unprotectedTurnPercentFieldSpecified;
        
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
        public double station {
            get {
                return this.stationField;
            }
            set {
                this.stationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stationSpecified {
            get {
                return this.stationFieldSpecified;
            }
            set {
                this.stationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int legNumber {
            get {
                return this.legNumberField;
            }
            set {
                this.legNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool legNumberSpecified {
            get {
                return this.legNumberFieldSpecified;
            }
            set {
                this.legNumberFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double protectedTurnPercent {
            get {
                return this.protectedTurnPercentField;
            }
            set {
                this.protectedTurnPercentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool protectedTurnPercentSpecified {
            get {
                return this.protectedTurnPercentFieldSpecified;
            }
            set {
                this.protectedTurnPercentFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double unprotectedTurnPercent {
            get {
                return this.unprotectedTurnPercentField;
            }
            set {
                this.unprotectedTurnPercentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool unprotectedTurnPercentSpecified {
            get {
                return this.unprotectedTurnPercentFieldSpecified;
            }
            set {
                this.unprotectedTurnPercentFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ItemsSpecified {
            get {
                return !object.Equals(this.itemsField, null);
            }
        }
    }
}
