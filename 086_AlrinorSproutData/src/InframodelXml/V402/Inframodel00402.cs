namespace Alrinor.Sprout.Data.InframodelXml.V402 {
    using System.Xml.Serialization;

    [System.Serializable]
    [System.Diagnostics.DebuggerStepThrough]
    [XmlRoot(Namespace = "http://www.inframodel.fi/inframodel-4.0.2", IsNullable = false)]
    [XmlType(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-4.0.2")]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.7.2117.0")]
    public class WideningLane {
        private Feature[] itemsField;
        private double staStartField;
        private bool staStartFieldSpecified;
        private double staEndField;
        private bool staEndFieldSpecified;
        private double beginFullWidthStaField;
        private bool beginFullWidthStaFieldSpecified;
        private double endFullWidthStaField;
        private bool endFullWidthStaFieldSpecified;
        private double offsetField;
        private bool offsetFieldSpecified;
        private double wideningField;
        private bool wideningFieldSpecified;
        private double widthField;
        private bool widthFieldSpecified;
        private sideofRoadType sideofRoadField;
        private bool sideofRoadFieldSpecified;

        [XmlElement("Feature", Order = 0)]
        public Feature[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }

        [XmlAttribute]
        public double staStart {
            get {
                return this.staStartField;
            }
            set {
                this.staStartField = value;
            }
        }

        [XmlIgnore()]
        public bool staStartSpecified {
            get {
                return this.staStartFieldSpecified;
            }
            set {
                this.staStartFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double staEnd {
            get {
                return this.staEndField;
            }
            set {
                this.staEndField = value;
            }
        }

        [XmlIgnore()]
        public bool staEndSpecified {
            get {
                return this.staEndFieldSpecified;
            }
            set {
                this.staEndFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double beginFullWidthSta {
            get {
                return this.beginFullWidthStaField;
            }
            set {
                this.beginFullWidthStaField = value;
            }
        }

        [XmlIgnore()]
        public bool beginFullWidthStaSpecified {
            get {
                return this.beginFullWidthStaFieldSpecified;
            }
            set {
                this.beginFullWidthStaFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double endFullWidthSta {
            get {
                return this.endFullWidthStaField;
            }
            set {
                this.endFullWidthStaField = value;
            }
        }

        [XmlIgnore()]
        public bool endFullWidthStaSpecified {
            get {
                return this.endFullWidthStaFieldSpecified;
            }
            set {
                this.endFullWidthStaFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double offset {
            get {
                return this.offsetField;
            }
            set {
                this.offsetField = value;
            }
        }

        [XmlIgnore()]
        public bool offsetSpecified {
            get {
                return this.offsetFieldSpecified;
            }
            set {
                this.offsetFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double widening {
            get {
                return this.wideningField;
            }
            set {
                this.wideningField = value;
            }
        }

        [XmlIgnore()]
        public bool wideningSpecified {
            get {
                return this.wideningFieldSpecified;
            }
            set {
                this.wideningFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double width {
            get {
                return this.widthField;
            }
            set {
                this.widthField = value;
            }
        }

        [XmlIgnore()]
        public bool widthSpecified {
            get {
                return this.widthFieldSpecified;
            }
            set {
                this.widthFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public sideofRoadType sideofRoad {
            get {
                return this.sideofRoadField;
            }
            set {
                this.sideofRoadField = value;
            }
        }

        [XmlIgnore()]
        public bool sideofRoadSpecified {
            get {
                return this.sideofRoadFieldSpecified;
            }
            set {
                this.sideofRoadFieldSpecified = value;
            }
        }

        public bool ItemsSpecified {
            get {
                return ((bool)(this.itemsField != null));
            }
        }
    }

    [System.Serializable]
    [XmlRoot(Namespace = "http://www.inframodel.fi/inframodel-4.0.2", IsNullable = false)]
    [System.Diagnostics.DebuggerStepThrough]
    [XmlType(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-4.0.2")]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.7.2117.0")]
    [System.ComponentModel.DesignerCategory("code")]
    public class NoPassingZone {
        private Feature[] itemsField;
        private double staStartField;
        private bool staStartFieldSpecified;
        private double staEndField;
        private bool staEndFieldSpecified;
        private sideofRoadType sideofRoadField;
        private bool sideofRoadFieldSpecified;

        [XmlElement("Feature", Order = 0)]
        public Feature[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }

        [XmlAttribute]
        public double staStart {
            get {
                return this.staStartField;
            }
            set {
                this.staStartField = value;
            }
        }

        [XmlIgnore()]
        public bool staStartSpecified {
            get {
                return this.staStartFieldSpecified;
            }
            set {
                this.staStartFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double staEnd {
            get {
                return this.staEndField;
            }
            set {
                this.staEndField = value;
            }
        }

        [XmlIgnore()]
        public bool staEndSpecified {
            get {
                return this.staEndFieldSpecified;
            }
            set {
                this.staEndFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public sideofRoadType sideofRoad {
            get {
                return this.sideofRoadField;
            }
            set {
                this.sideofRoadField = value;
            }
        }

        [XmlIgnore()]
        public bool sideofRoadSpecified {
            get {
                return this.sideofRoadFieldSpecified;
            }
            set {
                this.sideofRoadFieldSpecified = value;
            }
        }

        public bool ItemsSpecified {
            get {
                return !object.Equals(this.itemsField, null);
            }
        }
    }

    [System.Serializable]
    [XmlRoot(Namespace = "http://www.inframodel.fi/inframodel-4.0.2", IsNullable = false)]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.7.2117.0")]
    [XmlType(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    public class Roadside {
        private object[] itemsField;

        [XmlElement("DrivewayDensity", typeof(DrivewayDensity), Order = 0)]
        [XmlElement("Feature", typeof(Feature), Order = 0)]
        [XmlElement("RoadSign", typeof(RoadSign), Order = 0)]
        [XmlElement("ObstructionOffset", typeof(ObstructionOffset), Order = 0)]
        [XmlElement("HazardRating", typeof(HazardRating), Order = 0)]
        [XmlElement("Ditch", typeof(Ditch), Order = 0)]
        [XmlElement("BikeFacilities", typeof(BikeFacilities), Order = 0)]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }

        public bool ItemsSpecified {
            get {
                return ((bool)(this.itemsField != null));
            }
        }
    }

    [System.Serializable]
    [XmlRoot(Namespace = "http://www.inframodel.fi/inframodel-4.0.2", IsNullable = false)]
    [XmlType(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-4.0.2")]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.7.2117.0")]
    [System.Diagnostics.DebuggerStepThrough]
    public class BikeFacilities {
        private Feature[] itemsField;
        private double staStartField;
        private bool staStartFieldSpecified;
        private double staEndField;
        private bool staEndFieldSpecified;
        private double widthField;
        private bool widthFieldSpecified;
        private sideofRoadType sideofRoadField;
        private bool sideofRoadFieldSpecified;

        [XmlElement("Feature", Order = 0)]
        public Feature[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }

        [XmlAttribute]
        public double staStart {
            get {
                return this.staStartField;
            }
            set {
                this.staStartField = value;
            }
        }

        [XmlIgnore()]
        public bool staStartSpecified {
            get {
                return this.staStartFieldSpecified;
            }
            set {
                this.staStartFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double staEnd {
            get {
                return this.staEndField;
            }
            set {
                this.staEndField = value;
            }
        }

        [XmlIgnore()]
        public bool staEndSpecified {
            get {
                return this.staEndFieldSpecified;
            }
            set {
                this.staEndFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double width {
            get {
                return this.widthField;
            }
            set {
                this.widthField = value;
            }
        }

        [XmlIgnore()]
        public bool widthSpecified {
            get {
                return this.widthFieldSpecified;
            }
            set {
                this.widthFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public sideofRoadType sideofRoad {
            get {
                return this.sideofRoadField;
            }
            set {
                this.sideofRoadField = value;
            }
        }

        [XmlIgnore()]
        public bool sideofRoadSpecified {
            get {
                return this.sideofRoadFieldSpecified;
            }
            set {
                this.sideofRoadFieldSpecified = value;
            }
        }

        public bool ItemsSpecified {
            get {
                return !object.Equals(this.itemsField, null);
            }
        }
    }

    [System.Serializable]
    [XmlRoot(Namespace = "http://www.inframodel.fi/inframodel-4.0.2", IsNullable = false)]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-4.0.2")]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.7.2117.0")]
    [System.Diagnostics.DebuggerStepThrough]
    public class Ditch {
        private Feature[] itemsField;
        private double staStartField;
        private double staEndField;
        private double bottomWidthField;
        private ditchBottomShape bottomShapeField;
        private bool bottomShapeFieldSpecified;

        [XmlElement("Feature", Order = 0)]
        public Feature[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }

        [XmlAttribute]
        public double staStart {
            get {
                return this.staStartField;
            }
            set {
                this.staStartField = value;
            }
        }

        [XmlAttribute]
        public double staEnd {
            get {
                return this.staEndField;
            }
            set {
                this.staEndField = value;
            }
        }

        [XmlAttribute]
        public double bottomWidth {
            get {
                return this.bottomWidthField;
            }
            set {
                this.bottomWidthField = value;
            }
        }

        [XmlAttribute]
        public ditchBottomShape bottomShape {
            get {
                return this.bottomShapeField;
            }
            set {
                this.bottomShapeField = value;
            }
        }

        [XmlIgnore()]
        public bool bottomShapeSpecified {
            get {
                return this.bottomShapeFieldSpecified;
            }
            set {
                this.bottomShapeFieldSpecified = value;
            }
        }

        public bool ItemsSpecified {
            get {
                return !object.Equals(this.itemsField, null);
            }
        }

        public bool staStartSpecified {
            get {
                return !object.Equals(this.staStartField, null);
            }
        }

        public bool staEndSpecified {
            get {
                return !object.Equals(this.staEndField, null);
            }
        }

        public bool bottomWidthSpecified {
            get {
                return !object.Equals(this.bottomWidthField, null);
            }
        }
    }
}
