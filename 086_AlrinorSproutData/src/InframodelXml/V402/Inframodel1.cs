namespace Alrinor.Sprout.Data.InframodelXml.V402 {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public partial class ControlChecks {
        
        private object[] itemsField;
        
        [System.Xml.Serialization.XmlElementAttribute("ObservationGroup", typeof(ObservationGroup), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("PointResults", typeof(PointResults), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("FieldNote", typeof(FieldNote), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("TestObservation", typeof(TestObservation), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Feature", typeof(Feature), Order=0)]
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
                return this.itemsField != null;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public partial class ObservationGroup {

        private PointType targetPointField;
        
        private object[] itemsField;
        
        private string idField;
        
        private purposeType purposeField;
        
        private bool purposeFieldSpecified;
        
        private string setupIDField;
        
        private string targetSetupIDField;
        
        private string setIDField;
        
        private string[] coordGeomRefsField;
        
        private string alignRefField;
        
        private string alignStationNameField;
        
        private double alignOffsetField;
        
        private bool alignOffsetFieldSpecified;

        public ObservationGroup() {
            this.targetPointField = new PointType();
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public PointType TargetPoint {
            get {
                return this.targetPointField;
            }
            set {
                this.targetPointField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("RedVerticalObservation", typeof(RedVerticalObservation), Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("RedHorizontalPosition", typeof(RedHorizontalPosition), Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("ReducedObservation", typeof(ReducedObservation), Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("ReducedArcObservation", typeof(ReducedArcObservation), Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("RawObservation", typeof(RawObservation), Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("Backsight", typeof(Backsight), Order=1)]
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
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="ID")]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public purposeType purpose {
            get {
                return this.purposeField;
            }
            set {
                this.purposeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool purposeSpecified {
            get {
                return this.purposeFieldSpecified;
            }
            set {
                this.purposeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string setupID {
            get {
                return this.setupIDField;
            }
            set {
                this.setupIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string targetSetupID {
            get {
                return this.targetSetupIDField;
            }
            set {
                this.targetSetupIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string setID {
            get {
                return this.setIDField;
            }
            set {
                this.setIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string[] coordGeomRefs {
            get {
                return this.coordGeomRefsField;
            }
            set {
                this.coordGeomRefsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string alignRef {
            get {
                return this.alignRefField;
            }
            set {
                this.alignRefField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string alignStationName {
            get {
                return this.alignStationNameField;
            }
            set {
                this.alignStationNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double alignOffset {
            get {
                return this.alignOffsetField;
            }
            set {
                this.alignOffsetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool alignOffsetSpecified {
            get {
                return this.alignOffsetFieldSpecified;
            }
            set {
                this.alignOffsetFieldSpecified = value;
            }
        }
        
        public bool TargetPointSpecified {
            get {
                return this.targetPointField != null;
            }
        }
        
        public bool ItemsSpecified {
            get {
                return this.itemsField != null;
            }
        }
        
        public bool idSpecified {
            get {
                return this.idField != null;
            }
        }
        
        public bool setupIDSpecified {
            get {
                return this.setupIDField != null;
            }
        }
        
        public bool targetSetupIDSpecified {
            get {
                return this.targetSetupIDField != null;
            }
        }
        
        public bool setIDSpecified {
            get {
                return this.setIDField != null;
            }
        }
        
        public bool coordGeomRefsSpecified {
            get {
                return this.coordGeomRefsField != null;
            }
        }

        public bool alignRefSpecified {
            get {
                return this.alignRefField != null;
            }
        }
        
        public bool alignStationNameSpecified {
            get {
                return this.alignStationNameField != null;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.2", IsNullable=false)]
    public partial class Backsight {

        private PointType backsightPointField;

        private object[] itemsField;

        private string idField;

        private double azimuthField;

        private bool azimuthFieldSpecified;

        private double targetHeightField;

        private bool targetHeightFieldSpecified;

        private double circleField;

        private bool circleFieldSpecified;

        private string setupIDField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public PointType BacksightPoint {
            get {
                return this.backsightPointField;
            }
            set {
                this.backsightPointField = value;
            }
        }
        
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
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="ID")]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double azimuth {
            get {
                return this.azimuthField;
            }
            set {
                this.azimuthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool azimuthSpecified {
            get {
                return this.azimuthFieldSpecified;
            }
            set {
                this.azimuthFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double targetHeight {
            get {
                return this.targetHeightField;
            }
            set {
                this.targetHeightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool targetHeightSpecified {
            get {
                return this.targetHeightFieldSpecified;
            }
            set {
                this.targetHeightFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double circle {
            get {
                return this.circleField;
            }
            set {
                this.circleField = value;
                this.circleFieldSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string setupID {
            get {
                return this.setupIDField;
            }
            set {
                this.setupIDField = value;
            }
        }
        
        public bool BacksightPointSpecified {
            get {
                return this.backsightPointField != null;
            }
        }
        
        public bool ItemsSpecified {
            get {
                return this.itemsField != null;
            }
        }
        
        public bool idSpecified {
            get {
                return this.idField != null;
            }
        }
        
        public bool circleSpecified {
            get {
                return this.circleFieldSpecified;
            }
        }
        
        public bool setupIDSpecified {
            get {
                return this.setupIDField != null;
            }
        }
    }
}
