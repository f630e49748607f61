namespace Alrinor.Sprout.Data.LandXml.V10 {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.landxml.org/schema/LandXML-1.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.0", IsNullable=false)]
    public class ReducedObservation {

        private PointType targetPointField;

        private OffsetVals offsetValsField;

        private object[] itemsField;

        private purposeType purposeField;

        private bool purposeFieldSpecified;

        private string setupIDField;

        private string targetSetupIDField;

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

        private equipmentType equipmentUsedField;

        private bool equipmentUsedFieldSpecified;

        private double azimuthAccuracyField;

        private bool azimuthAccuracyFieldSpecified;

        private double distanceAccuracyField;

        private bool distanceAccuracyFieldSpecified;

        private System.DateTime dateField;

        private bool dateFieldSpecified;

        private observationType distanceTypeField;

        private bool distanceTypeFieldSpecified;

        private observationType azimuthTypeField;

        private bool azimuthTypeFieldSpecified;

        private string adoptedAzimuthSurveyField;

        private string adoptedDistancmiviLorField;

        private string distanceAccClassField;

        private string azimuthAccClassField;

        private double azimuthAdoptionFactorField;

        private bool azimuthAdoptionFactorFieldSpecified;

        private double distanceAdoptionFactorField;

        private bool distanceAdoptionFactorFieldSpecified;

        private string[] coordGeomRefsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public PointType TargetPoint {
            get {
                return this.targetPointField;
            }
            set {
                this.targetPointField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public OffsetVals OffsetVals {
            get {
                return this.offsetValsField;
            }
            set {
                this.offsetValsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("FieldNote", typeof(FieldNote))]
        [System.Xml.Serialization.XmlElementAttribute("Feature", typeof(Feature))]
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
        public purposeType purpose {
            get {
                return this.purposeField;
            }
            set {
                this.purposeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool purposeSpecified {
            get {
                return this.purposeFieldSpecified;
            }
            set {
                this.purposeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string setupID {
            get {
                return this.setupIDField;
            }
            set {
                this.setupIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string targetSetupID {
            get {
                return this.targetSetupIDField;
            }
            set {
                this.targetSetupIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string setID {
            get {
                return this.setIDField;
            }
            set {
                this.setIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double targetHeight {
            get {
                return this.targetHeightField;
            }
            set {
                this.targetHeightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool targetHeightSpecified {
            get {
                return this.targetHeightFieldSpecified;
            }
            set {
                this.targetHeightFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double azimuth {
            get {
                return this.azimuthField;
            }
            set {
                this.azimuthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool azimuthSpecified {
            get {
                return this.azimuthFieldSpecified;
            }
            set {
                this.azimuthFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double horizDistance {
            get {
                return this.horizDistanceField;
            }
            set {
                this.horizDistanceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool horizDistanceSpecified {
            get {
                return this.horizDistanceFieldSpecified;
            }
            set {
                this.horizDistanceFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double vertDistance {
            get {
                return this.vertDistanceField;
            }
            set {
                this.vertDistanceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vertDistanceSpecified {
            get {
                return this.vertDistanceFieldSpecified;
            }
            set {
                this.vertDistanceFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double horizAngle {
            get {
                return this.horizAngleField;
            }
            set {
                this.horizAngleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool horizAngleSpecified {
            get {
                return this.horizAngleFieldSpecified;
            }
            set {
                this.horizAngleFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double slopeDistance {
            get {
                return this.slopeDistanceField;
            }
            set {
                this.slopeDistanceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slopeDistanceSpecified {
            get {
                return this.slopeDistanceFieldSpecified;
            }
            set {
                this.slopeDistanceFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double zenithAngle {
            get {
                return this.zenithAngleField;
            }
            set {
                this.zenithAngleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool zenithAngleSpecified {
            get {
                return this.zenithAngleFieldSpecified;
            }
            set {
                this.zenithAngleFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public equipmentType equipmentUsed {
            get {
                return this.equipmentUsedField;
            }
            set {
                this.equipmentUsedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool equipmentUsedSpecified {
            get {
                return this.equipmentUsedFieldSpecified;
            }
            set {
                this.equipmentUsedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double azimuthAccuracy {
            get {
                return this.azimuthAccuracyField;
            }
            set {
                this.azimuthAccuracyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool azimuthAccuracySpecified {
            get {
                return this.azimuthAccuracyFieldSpecified;
            }
            set {
                this.azimuthAccuracyFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double distanceAccuracy {
            get {
                return this.distanceAccuracyField;
            }
            set {
                this.distanceAccuracyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool distanceAccuracySpecified {
            get {
                return this.distanceAccuracyFieldSpecified;
            }
            set {
                this.distanceAccuracyFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="date")]
        public System.DateTime date {
            get {
                return this.dateField;
            }
            set {
                this.dateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dateSpecified {
            get {
                return this.dateFieldSpecified;
            }
            set {
                this.dateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public observationType distanceType {
            get {
                return this.distanceTypeField;
            }
            set {
                this.distanceTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool distanceTypeSpecified {
            get {
                return this.distanceTypeFieldSpecified;
            }
            set {
                this.distanceTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public observationType azimuthType {
            get {
                return this.azimuthTypeField;
            }
            set {
                this.azimuthTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool azimuthTypeSpecified {
            get {
                return this.azimuthTypeFieldSpecified;
            }
            set {
                this.azimuthTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string adoptedAzimuthSurvey {
            get {
                return this.adoptedAzimuthSurveyField;
            }
            set {
                this.adoptedAzimuthSurveyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string adoptedDistancmiviLor {
            get {
                return this.adoptedDistancmiviLorField;
            }
            set {
                this.adoptedDistancmiviLorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string distanceAccClass {
            get {
                return this.distanceAccClassField;
            }
            set {
                this.distanceAccClassField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string azimuthAccClass {
            get {
                return this.azimuthAccClassField;
            }
            set {
                this.azimuthAccClassField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double azimuthAdoptionFactor {
            get {
                return this.azimuthAdoptionFactorField;
            }
            set {
                this.azimuthAdoptionFactorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool azimuthAdoptionFactorSpecified {
            get {
                return this.azimuthAdoptionFactorFieldSpecified;
            }
            set {
                this.azimuthAdoptionFactorFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double distanceAdoptionFactor {
            get {
                return this.distanceAdoptionFactorField;
            }
            set {
                this.distanceAdoptionFactorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool distanceAdoptionFactorSpecified {
            get {
                return this.distanceAdoptionFactorFieldSpecified;
            }
            set {
                this.distanceAdoptionFactorFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string[] coordGeomRefs {
            get {
                return this.coordGeomRefsField;
            }
            set {
                this.coordGeomRefsField = value;
            }
        }

        private bool directionSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool directionSpecified {
            get {
                return this.directionSpecifiedField;
            }
            set {
                this.directionSpecifiedField = value;
            }
        }

        private double directionField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double direction {
            get {
                return this.directionField;
            }
            set {
                this.directionField = value;
            }
        }

        private bool timeStampSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool timeStampSpecified {
            get {
                return this.timeStampSpecifiedField;
            }
            set {
                this.timeStampSpecifiedField = value;
            }
        }

        private double timeStampField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double timeStamp {
            get {
                return this.timeStampField;
            }
            set {
                this.timeStampField = value;
            }
        }

        private bool elevDiffSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool elevDiffSpecified {
            get {
                return this.elevDiffSpecifiedField;
            }
            set {
                this.elevDiffSpecifiedField = value;
            }
        }

        private double elevDiffField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double elevDiff {
            get {
                return this.elevDiffField;
            }
            set {
                this.elevDiffField = value;
            }
        }

        private string fromField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string from {
            get {
                return this.fromField;
            }
            set {
                this.fromField = value;
            }
        }
    }
}
