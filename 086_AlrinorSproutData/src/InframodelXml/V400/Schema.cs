namespace Alrinor.Sprout.Data.InframodelXml.V400
{
    using System.Xml.Serialization;
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public class RawObservationType {
        
        private PointType targetPointField;
        
        private OffsetVals offsetValsField;
        
        private object[] itemsField;
        
        private string setupIDField;
        
        private string targetSetupIDField;
        
        private string setIDField;
        
        private purposeType purposeField;

        private bool purposeFieldSpecified;

        private double targetHeightField;

        private bool targetHeightFieldSpecified;

        private double horizAngleField;

        private bool horizAngleFieldSpecified;

        private double slopeDistanceField;

        private bool slopeDistanceFieldSpecified;

        private double zenithAngleField;

        private bool zenithAngleFieldSpecified;

        private double horizDistanceField;

        private bool horizDistanceFieldSpecified;

        private double vertDistanceField;

        private bool vertDistanceFieldSpecified;

        private double azimuthField;

        private bool azimuthFieldSpecified;

        private bool unusedField;

        private bool unusedFieldSpecified;

        private bool directFaceField;

        private bool directFaceFieldSpecified;

        private string[] coordGeomRefsField;

        private System.DateTime timeStampField;

        private bool timeStampFieldSpecified;

        private string alignRefField;

        private string alignStationNameField;

        private double alignOffsetField;

        private bool alignOffsetFieldSpecified;

        private double upperStadiaField;

        private bool upperStadiaFieldSpecified;

        private double rodField;

        private bool rodFieldSpecified;

        private double lowerStadiaField;

        private bool lowerStadiaFieldSpecified;

        private double circlePositionSetField;

        private bool circlePositionSetFieldSpecified;
        
        private observationStatusType statusField;

        private bool statusFieldSpecified;
        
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
        public OffsetVals OffsetVals {
            get {
                return this.offsetValsField;
            }
            set {
                this.offsetValsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("FieldNote", typeof(FieldNote), Order=2)]
        [System.Xml.Serialization.XmlElementAttribute("Feature", typeof(Feature), Order=2)]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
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
        public double horizAngle {
            get {
                return this.horizAngleField;
            }
            set {
                this.horizAngleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool horizAngleSpecified {
            get {
                return this.horizAngleFieldSpecified;
            }
            set {
                this.horizAngleFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double slopeDistance {
            get {
                return this.slopeDistanceField;
            }
            set {
                this.slopeDistanceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slopeDistanceSpecified {
            get {
                return this.slopeDistanceFieldSpecified;
            }
            set {
                this.slopeDistanceFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double zenithAngle {
            get {
                return this.zenithAngleField;
            }
            set {
                this.zenithAngleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool zenithAngleSpecified {
            get {
                return this.zenithAngleFieldSpecified;
            }
            set {
                this.zenithAngleFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double horizDistance {
            get {
                return this.horizDistanceField;
            }
            set {
                this.horizDistanceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool horizDistanceSpecified {
            get {
                return this.horizDistanceFieldSpecified;
            }
            set {
                this.horizDistanceFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double vertDistance {
            get {
                return this.vertDistanceField;
            }
            set {
                this.vertDistanceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vertDistanceSpecified {
            get {
                return this.vertDistanceFieldSpecified;
            }
            set {
                this.vertDistanceFieldSpecified = value;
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
        public bool unused {
            get {
                return this.unusedField;
            }
            set {
                this.unusedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool unusedSpecified {
            get {
                return this.unusedFieldSpecified;
            }
            set {
                this.unusedFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool directFace {
            get {
                return this.directFaceField;
            }
            set {
                this.directFaceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool directFaceSpecified {
            get {
                return this.directFaceFieldSpecified;
            }
            set {
                this.directFaceFieldSpecified = value;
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
        public System.DateTime timeStamp {
            get {
                return this.timeStampField;
            }
            set {
                this.timeStampField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool timeStampSpecified {
            get {
                return this.timeStampFieldSpecified;
            }
            set {
                this.timeStampFieldSpecified = value;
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double upperStadia {
            get {
                return this.upperStadiaField;
            }
            set {
                this.upperStadiaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool upperStadiaSpecified {
            get {
                return this.upperStadiaFieldSpecified;
            }
            set {
                this.upperStadiaFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double rod {
            get {
                return this.rodField;
            }
            set {
                this.rodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rodSpecified {
            get {
                return this.rodFieldSpecified;
            }
            set {
                this.rodFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double lowerStadia {
            get {
                return this.lowerStadiaField;
            }
            set {
                this.lowerStadiaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lowerStadiaSpecified {
            get {
                return this.lowerStadiaFieldSpecified;
            }
            set {
                this.lowerStadiaFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double circlePositionSet {
            get {
                return this.circlePositionSetField;
            }
            set {
                this.circlePositionSetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool circlePositionSetSpecified {
            get {
                return this.circlePositionSetFieldSpecified;
            }
            set {
                this.circlePositionSetFieldSpecified = value;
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

        public bool TargetPointSpecified
        {
            get
            {
                return !(this.targetPointField as System.Object == null);
            }
        }

        public bool OffsetValsSpecified
        {
            get
            {
                return !(this.offsetValsField as System.Object == null);
            }
        }

        public bool ItemsSpecified
        {
            get
            {
                return !(this.itemsField as System.Object == null);
            }
        }

        public bool setupIDSpecified
        {
            get
            {
                return !(this.setupIDField as System.Object == null);
            }
        }

        public bool targetSetupIDSpecified
        {
            get
            {
                return !(this.targetSetupIDField as System.Object == null);
            }
        }

        public bool setIDSpecified
        {
            get
            {
                return !object.Equals((object)this.setIDField, (object)null);
            }
        }

        public bool coordGeomRefsSpecified
        {
            get
            {
                return !object.Equals((object)this.coordGeomRefsField, (object)null);
            }
        }

        public bool alignRefSpecified
        {
            get
            {
                return !(this.alignRefField as System.Object == null);
            }
        }

        public bool alignStationNameSpecified
        {
            get
            {
                return !(this.alignStationNameField as System.Object == null);
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public class OffsetVals {
        
        private double offsetInOutField;

        private bool offsetInOutFieldSpecified;

        private double offsetLeftRightField;

        private bool offsetLeftRightFieldSpecified;

        private double offsetUpDownField;

        private bool offsetUpDownFieldSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double offsetInOut {
            get {
                return this.offsetInOutField;
            }
            set {
                this.offsetInOutField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool offsetInOutSpecified {
            get {
                return this.offsetInOutFieldSpecified;
            }
            set {
                this.offsetInOutFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double offsetLeftRight {
            get {
                return this.offsetLeftRightField;
            }
            set {
                this.offsetLeftRightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool offsetLeftRightSpecified {
            get {
                return this.offsetLeftRightFieldSpecified;
            }
            set {
                this.offsetLeftRightFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double offsetUpDown {
            get {
                return this.offsetUpDownField;
            }
            set {
                this.offsetUpDownField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool offsetUpDownSpecified {
            get {
                return this.offsetUpDownFieldSpecified;
            }
            set {
                this.offsetUpDownFieldSpecified = value;
            }
        }
    }
}
