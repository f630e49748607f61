namespace Alrinor.Sprout.Data.InframodelXml.V400 {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public class TargetSetup {
        
        private object[] itemsField;
        
        private string idField;
        
        private double targetHeightField;
        
        private bool targetHeightFieldSpecified;
        
        private double edmTargetVertOffsetField;
        
        private bool edmTargetVertOffsetFieldSpecified;
        
        private double prismConstantField;
        
        private bool prismConstantFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("Feature", typeof(Feature), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("FieldNote", typeof(FieldNote), Order=0)]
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
        public double edmTargetVertOffset {
            get {
                return this.edmTargetVertOffsetField;
            }
            set {
                this.edmTargetVertOffsetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool edmTargetVertOffsetSpecified {
            get {
                return this.edmTargetVertOffsetFieldSpecified;
            }
            set {
                this.edmTargetVertOffsetFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double prismConstant {
            get {
                return this.prismConstantField;
            }
            set {
                this.prismConstantField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool prismConstantSpecified {
            get {
                return this.prismConstantFieldSpecified;
            }
            set {
                this.prismConstantFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ItemsSpecified {
            get {
                return ((object.Equals(this.itemsField, null) != true));
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool idSpecified {
            get {
                return ((object.Equals(this.idField, null) != true));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public class GPSVector {
        
        private PointType targetPointField;
        
        private GPSQCInfoLevel1 gPSQCInfoLevel1Field;
        
        private GPSQCInfoLevel2 gPSQCInfoLevel2Field;
        
        private object[] itemsField;
        
        private double dxField;
        
        private double dyField;
        
        private double dzField;
        
        private string setupID_AField;
        
        private string setupID_BField;
        
        private System.DateTime startTimeField;
        
        private bool startTimeFieldSpecified;
        
        private System.DateTime endTimeField;
        
        private bool endTimeFieldSpecified;
        
        private double horizontalPrecisionField;
        
        private bool horizontalPrecisionFieldSpecified;
        
        private double verticalPrecisionField;
        
        private bool verticalPrecisionFieldSpecified;
        
        private purposeType purposeField;
        
        private bool purposeFieldSpecified;
        
        private string setIDField;
        
        private string solutionDataLinkField;
        
        private string[] coordGeomRefsField;
        
        public GPSVector() {
            this.gPSQCInfoLevel2Field = new GPSQCInfoLevel2();
            this.gPSQCInfoLevel1Field = new GPSQCInfoLevel1();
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public GPSQCInfoLevel1 GPSQCInfoLevel1 {
            get {
                return this.gPSQCInfoLevel1Field;
            }
            set {
                this.gPSQCInfoLevel1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public GPSQCInfoLevel2 GPSQCInfoLevel2 {
            get {
                return this.gPSQCInfoLevel2Field;
            }
            set {
                this.gPSQCInfoLevel2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Feature", typeof(Feature), Order=3)]
        [System.Xml.Serialization.XmlElementAttribute("FieldNote", typeof(FieldNote), Order=3)]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double dX {
            get {
                return this.dxField;
            }
            set {
                this.dxField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double dY {
            get {
                return this.dyField;
            }
            set {
                this.dyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double dZ {
            get {
                return this.dzField;
            }
            set {
                this.dzField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string setupID_A {
            get {
                return this.setupID_AField;
            }
            set {
                this.setupID_AField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string setupID_B {
            get {
                return this.setupID_BField;
            }
            set {
                this.setupID_BField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime startTime {
            get {
                return this.startTimeField;
            }
            set {
                this.startTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool startTimeSpecified {
            get {
                return this.startTimeFieldSpecified;
            }
            set {
                this.startTimeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime endTime {
            get {
                return this.endTimeField;
            }
            set {
                this.endTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool endTimeSpecified {
            get {
                return this.endTimeFieldSpecified;
            }
            set {
                this.endTimeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double horizontalPrecision {
            get {
                return this.horizontalPrecisionField;
            }
            set {
                this.horizontalPrecisionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool horizontalPrecisionSpecified {
            get {
                return this.horizontalPrecisionFieldSpecified;
            }
            set {
                this.horizontalPrecisionFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double verticalPrecision {
            get {
                return this.verticalPrecisionField;
            }
            set {
                this.verticalPrecisionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool verticalPrecisionSpecified {
            get {
                return this.verticalPrecisionFieldSpecified;
            }
            set {
                this.verticalPrecisionFieldSpecified = value;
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
        public string solutionDataLink {
            get {
                return this.solutionDataLinkField;
            }
            set {
                this.solutionDataLinkField = value;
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
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TargetPointSpecified {
            get {
                return ((object.Equals(this.targetPointField, null) != true));
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSQCInfoLevel1Specified {
            get {
                return ((object.Equals(this.gPSQCInfoLevel1Field, null) != true));
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSQCInfoLevel2Specified {
            get {
                return ((object.Equals(this.gPSQCInfoLevel2Field, null) != true));
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ItemsSpecified {
            get {
                return ((object.Equals(this.itemsField, null) != true));
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool setupID_ASpecified {
            get {
                return ((object.Equals(this.setupID_AField, null) != true));
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool setupID_BSpecified {
            get {
                return ((object.Equals(this.setupID_BField, null) != true));
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool setIDSpecified {
            get {
                return ((object.Equals(this.setIDField, null) != true));
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool solutionDataLinkSpecified {
            get {
                return ((object.Equals(this.solutionDataLinkField, null) != true));
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool coordGeomRefsSpecified {
            get {
                return ((object.Equals(this.coordGeomRefsField, null) != true));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public class InstrumentSetup {
        
        private object[] itemsField;
        
        private string idField;
        
        private string instrumentDetailsIDField;
        
        private string stationNameField;
        
        private double instrumentHeightField;
        
        private double orientationAzimuthField;
        
        private bool orientationAzimuthFieldSpecified;
        
        private double circleAzimuthField;
        
        private bool circleAzimuthFieldSpecified;
        
        private observationStatusType statusField;
        
        private bool statusFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("Backsight", typeof(Backsight), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Feature", typeof(Feature), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("InstrumentPoint", typeof(PointType), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("ObservationGroup", typeof(ObservationGroup), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("RawObservation", typeof(RawObservation), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("TargetSetup", typeof(TargetSetup), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("ControlChecks", typeof(ControlChecks), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("FieldNote", typeof(FieldNote), Order=0)]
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
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string instrumentDetailsID {
            get {
                return this.instrumentDetailsIDField;
            }
            set {
                this.instrumentDetailsIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string stationName {
            get {
                return this.stationNameField;
            }
            set {
                this.stationNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double instrumentHeight {
            get {
                return this.instrumentHeightField;
            }
            set {
                this.instrumentHeightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double orientationAzimuth {
            get {
                return this.orientationAzimuthField;
            }
            set {
                this.orientationAzimuthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool orientationAzimuthSpecified {
            get {
                return this.orientationAzimuthFieldSpecified;
            }
            set {
                this.orientationAzimuthFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double circleAzimuth {
            get {
                return this.circleAzimuthField;
            }
            set {
                this.circleAzimuthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool circleAzimuthSpecified {
            get {
                return this.circleAzimuthFieldSpecified;
            }
            set {
                this.circleAzimuthFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public observationStatusType status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool statusSpecified {
            get {
                return this.statusFieldSpecified;
            }
            set {
                this.statusFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ItemsSpecified {
            get {
                return ((object.Equals(this.itemsField, null) != true));
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool idSpecified {
            get {
                return ((object.Equals(this.idField, null) != true));
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool instrumentDetailsIDSpecified {
            get {
                return ((object.Equals(this.instrumentDetailsIDField, null) != true));
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stationNameSpecified {
            get {
                return ((object.Equals(this.stationNameField, null) != true));
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool instrumentHeightSpecified {
            get {
                return ((object.Equals(this.instrumentHeightField, null) != true));
            }
        }
    }
}
