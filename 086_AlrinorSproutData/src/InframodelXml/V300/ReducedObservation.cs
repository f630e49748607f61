namespace Alrinor.Sprout.Data.InframodelXml.V300 {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public class ReducedObservation {
        
        private PointType targetPointField;
        
        private OffsetVals offsetValsField;
        
        private object[] itemsField;
        
        private purposeType purposeField;
        
        private bool purposeFieldSpecified;
        
        private string setupIDField;
        
        private string targetSetupIDField;
        
        private string targetSetup2IDField;
        
        private string setIDField;
        
        private double targetHeightField;
        
        private bool targetHeightFieldSpecified;
        
        private double azimuthField;
        
        private bool azimuthFieldSpecified;
        
        private double horizDistanceField;
        
        private bool horizDistanceFieldSpecified;
        
        private double vertDistanceField;
        
        private bool vertDistanceFieldSpecified;
        
        private double horizAngleField;
        
        private bool horizAngleFieldSpecified;
        
        private double slopeDistanceField;
        
        private bool slopeDistanceFieldSpecified;
        
        private double zenithAngleField;
        
        private bool zenithAngleFieldSpecified;
        
        private string equipmentUsedField;
        
        private double azimuthAccuracyField;
        
        private bool azimuthAccuracyFieldSpecified;
        
        private double distanceAccuracyField;
        
        private bool distanceAccuracyFieldSpecified;
        
        private double angleAccuracyField;
        
        private bool angleAccuracyFieldSpecified;
        
        private System.DateTime dateField;
        
        private bool dateFieldSpecified;
        
        private string distanceTypeField;
        
        private string azimuthTypeField;
        
        private string angleTypeField;
        
        private string adoptedAzimuthSurveyField;
        
        private string adoptedDistancmiviLorField;
        
        private string adoptedAnglmiviLorField;
        
        private string distanceAccClassField;
        
        private string azimuthAccClassField;
        
        private string angleAccClassField;
        
        private double azimuthAdoptionFactorField;
        
        private bool azimuthAdoptionFactorFieldSpecified;
        
        private double distanceAdoptionFactorField;
        
        private bool distanceAdoptionFactorFieldSpecified;
        
        private string nameField;
        
        private string descField;
        
        private stateType stateField;
        
        private bool stateFieldSpecified;
        
        private string oIDField;
        
        private string mSLDistanceField;
        
        private string spherDistanceField;
        
        private string[] coordGeomRefsField;
        
        private string alignRefField;
        
        private string alignStationNameField;

        private double alignOffsetField;

        private bool alignOffsetFieldSpecified;

        public ReducedObservation() {
            this.targetPointField = null;
            this.offsetValsField = null;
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
        public OffsetVals OffsetVals {
            get {
                return this.offsetValsField;
            }
            set {
                this.offsetValsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Feature", typeof(FeatureType), Order=2)]
        [System.Xml.Serialization.XmlElementAttribute("FieldNote", typeof(FieldNote), Order=2)]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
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
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string targetSetup2ID {
            get {
                return this.targetSetup2IDField;
            }
            set {
                this.targetSetup2IDField = value;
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
        public string equipmentUsed {
            get {
                return this.equipmentUsedField;
            }
            set {
                this.equipmentUsedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double azimuthAccuracy {
            get {
                return this.azimuthAccuracyField;
            }
            set {
                this.azimuthAccuracyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool azimuthAccuracySpecified {
            get {
                return this.azimuthAccuracyFieldSpecified;
            }
            set {
                this.azimuthAccuracyFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double distanceAccuracy {
            get {
                return this.distanceAccuracyField;
            }
            set {
                this.distanceAccuracyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool distanceAccuracySpecified {
            get {
                return this.distanceAccuracyFieldSpecified;
            }
            set {
                this.distanceAccuracyFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double angleAccuracy {
            get {
                return this.angleAccuracyField;
            }
            set {
                this.angleAccuracyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool angleAccuracySpecified {
            get {
                return this.angleAccuracyFieldSpecified;
            }
            set {
                this.angleAccuracyFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="date")]
        public System.DateTime date {
            get {
                return this.dateField;
            }
            set {
                this.dateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dateSpecified {
            get {
                return this.dateFieldSpecified;
            }
            set {
                this.dateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string distanceType {
            get {
                return this.distanceTypeField;
            }
            set {
                this.distanceTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string azimuthType {
            get {
                return this.azimuthTypeField;
            }
            set {
                this.azimuthTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string angleType {
            get {
                return this.angleTypeField;
            }
            set {
                this.angleTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string adoptedAzimuthSurvey {
            get {
                return this.adoptedAzimuthSurveyField;
            }
            set {
                this.adoptedAzimuthSurveyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string adoptedDistancmiviLor {
            get {
                return this.adoptedDistancmiviLorField;
            }
            set {
                this.adoptedDistancmiviLorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string adoptedAnglmiviLor {
            get {
                return this.adoptedAnglmiviLorField;
            }
            set {
                this.adoptedAnglmiviLorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string distanceAccClass {
            get {
                return this.distanceAccClassField;
            }
            set {
                this.distanceAccClassField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string azimuthAccClass {
            get {
                return this.azimuthAccClassField;
            }
            set {
                this.azimuthAccClassField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string angleAccClass {
            get {
                return this.angleAccClassField;
            }
            set {
                this.angleAccClassField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double azimuthAdoptionFactor {
            get {
                return this.azimuthAdoptionFactorField;
            }
            set {
                this.azimuthAdoptionFactorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool azimuthAdoptionFactorSpecified {
            get {
                return this.azimuthAdoptionFactorFieldSpecified;
            }
            set {
                this.azimuthAdoptionFactorFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double distanceAdoptionFactor {
            get {
                return this.distanceAdoptionFactorField;
            }
            set {
                this.distanceAdoptionFactorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool distanceAdoptionFactorSpecified {
            get {
                return this.distanceAdoptionFactorFieldSpecified;
            }
            set {
                this.distanceAdoptionFactorFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string desc {
            get {
                return this.descField;
            }
            set {
                this.descField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public stateType state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stateSpecified {
            get {
                return this.stateFieldSpecified;
            }
            set {
                this.stateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string oID {
            get {
                return this.oIDField;
            }
            set {
                this.oIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MSLDistance {
            get {
                return this.mSLDistanceField;
            }
            set {
                this.mSLDistanceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string spherDistance {
            get {
                return this.spherDistanceField;
            }
            set {
                this.spherDistanceField = value;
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
                return !object.Equals(this.targetPointField, null);
            }
        }
        
        public bool OffsetValsSpecified {
            get {
                return !object.Equals(this.offsetValsField, null);
            }
        }
        
        public bool ItemsSpecified {
            get {
                return !object.Equals(this.itemsField, null);
            }
        }
        
        public bool setupIDSpecified {
            get {
                return !object.Equals(this.setupIDField, null);
            }
        }
        
        public bool targetSetupIDSpecified {
            get {
                return !object.Equals(this.targetSetupIDField, null);
            }
        }
        
        public bool targetSetup2IDSpecified {
            get {
                return !object.Equals(this.targetSetup2IDField, null);
            }
        }
        
        public bool setIDSpecified {
            get {
                return !object.Equals(this.setIDField, null);
            }
        }
        
        public bool equipmentUsedSpecified {
            get {
                return !object.Equals(this.equipmentUsedField, null);
            }
        }
        
        public bool distanceTypeSpecified {
            get {
                return !object.Equals(this.distanceTypeField, null);
            }
        }
        
        public bool azimuthTypeSpecified {
            get {
                return !object.Equals(this.azimuthTypeField, null);
            }
        }
        
        public bool angleTypeSpecified {
            get {
                return !object.Equals(this.angleTypeField, null);
            }
        }
        
        public bool adoptedAzimuthSurveySpecified {
            get {
                return !object.Equals(this.adoptedAzimuthSurveyField, null);
            }
        }
        
        public bool adoptedDistancmiviLorSpecified {
            get {
                return !object.Equals(this.adoptedDistancmiviLorField, null);
            }
        }
        
        public bool adoptedAnglmiviLorSpecified {
            get {
                return !object.Equals(this.adoptedAnglmiviLorField, null);
            }
        }
        
        public bool distanceAccClassSpecified {
            get {
                return !object.Equals(this.distanceAccClassField, null);
            }
        }
        
        public bool azimuthAccClassSpecified {
            get {
                return !object.Equals(this.azimuthAccClassField, null);
            }
        }
        
        public bool angleAccClassSpecified {
            get {
                return !object.Equals(this.angleAccClassField, null);
            }
        }
        
        public bool nameSpecified {
            get {
                return !object.Equals(this.nameField, null);
            }
        }
        
        public bool descSpecified {
            get {
                return !object.Equals(this.descField, null);
            }
        }
        
        public bool oIDSpecified {
            get {
                return !object.Equals(this.oIDField, null);
            }
        }
        
        public bool MSLDistanceSpecified {
            get {
                return !object.Equals(this.mSLDistanceField, null);
            }
        }
        
        public bool spherDistanceSpecified {
            get {
                return !object.Equals(this.spherDistanceField, null);
            }
        }
        
        public bool coordGeomRefsSpecified {
            get {
                return !object.Equals(this.coordGeomRefsField, null);
            }
        }
        
        public bool alignRefSpecified {
            get {
                return !object.Equals(this.alignRefField, null);
            }
        }
        
        public bool alignStationNameSpecified {
            get {
                return !object.Equals(this.alignStationNameField, null);
            }
        }
    }
}
