namespace Alrinor.Sprout.Data.InframodelXml.V300 {
    #pragma warning disable 1591

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-3.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-3.0.0", IsNullable=false)]
    public class ReducedArcObservation {
        
        private PointType targetPointField;
        
        private OffsetVals offsetValsField;
        
        private object[] itemsField;
        
        private purposeType purposeField;
        
        private bool purposeFieldSpecified;
        
        private string setupIDField;
        
        private string targetSetupIDField;
        
        private string setIDField;
        
        private double chordAzimuthField;
        
        private double radiusField;
        
        private double lengthField;
        
        private clockwise rotField;
        
        private string equipmentUsedField;
        
        private double arcAzimuthAccuracyField;
        
        private bool arcAzimuthAccuracyFieldSpecified;
        
        private double arcLengthAccuracyField;
        
        private bool arcLengthAccuracyFieldSpecified;
        
        private System.DateTime dateField;
        
        private bool dateFieldSpecified;
        
        private string arcTypeField;
        
        private string adoptedSurveyField;
        
        private string lengthAccClassField;
        
        private string azimuthAccClassField;
        
        private double azimuthAdoptionFactorField;
        
        private bool azimuthAdoptionFactorFieldSpecified;
        
        private double lengthAdoptionFactorField;
        
        private bool lengthAdoptionFactorFieldSpecified;
        
        private string nameField;
        
        private string descField;
        
        private stateType stateField;
        
        private bool stateFieldSpecified;
        
        private string oIDField;
        
        private string[] coordGeomRefsField;
        
        private string alignRefField;
        
        private string alignStationNameField;
        
        private double alignOffsetField;
        
        private bool alignOffsetFieldSpecified;
        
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
        public double chordAzimuth {
            get {
                return this.chordAzimuthField;
            }
            set {
                this.chordAzimuthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double radius {
            get {
                return this.radiusField;
            }
            set {
                this.radiusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double length {
            get {
                return this.lengthField;
            }
            set {
                this.lengthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public clockwise rot {
            get {
                return this.rotField;
            }
            set {
                this.rotField = value;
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
        public double arcAzimuthAccuracy {
            get {
                return this.arcAzimuthAccuracyField;
            }
            set {
                this.arcAzimuthAccuracyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool arcAzimuthAccuracySpecified {
            get {
                return this.arcAzimuthAccuracyFieldSpecified;
            }
            set {
                this.arcAzimuthAccuracyFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double arcLengthAccuracy {
            get {
                return this.arcLengthAccuracyField;
            }
            set {
                this.arcLengthAccuracyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool arcLengthAccuracySpecified {
            get {
                return this.arcLengthAccuracyFieldSpecified;
            }
            set {
                this.arcLengthAccuracyFieldSpecified = value;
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
        public string arcType {
            get {
                return this.arcTypeField;
            }
            set {
                this.arcTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string adoptedSurvey {
            get {
                return this.adoptedSurveyField;
            }
            set {
                this.adoptedSurveyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string lengthAccClass {
            get {
                return this.lengthAccClassField;
            }
            set {
                this.lengthAccClassField = value;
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
        public double lengthAdoptionFactor {
            get {
                return this.lengthAdoptionFactorField;
            }
            set {
                this.lengthAdoptionFactorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lengthAdoptionFactorSpecified {
            get {
                return this.lengthAdoptionFactorFieldSpecified;
            }
            set {
                this.lengthAdoptionFactorFieldSpecified = value;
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

        public bool TargetPointSpecified
        {
            get { return Equals(this.targetPointField, default(PointType)) == false; }
        }

        public bool OffsetValsSpecified
        {
            get { return Equals(this.offsetValsField, default(OffsetVals)) == false; }
        }

        public bool ItemsSpecified
        {
            get { return Equals(this.itemsField, default(object)) == false; }
        }

        public bool setupIDSpecified
        {
            get { return Equals(this.setupIDField, default(string)) == false; }
        }

        public bool targetSetupIDSpecified
        {
            get { return Equals(this.targetSetupIDField, default(string)) == false; }
        }

        public bool setIDSpecified
        {
            get { return Equals(this.setIDField, default(string)) == false; }
        }

        public bool chordAzimuthSpecified
        {
            get { return Equals(this.chordAzimuthField, null) == false; }
        }

        public bool radiusSpecified
        {
            get { return Equals(this.radiusField, null) == false; }
        }

        public bool lengthSpecified
        {
            get { return Equals(this.lengthField, null) == false; }
        }

        public bool rotSpecified
        {
            get { return Equals(this.rotField, null) == false; }
        }

        public bool equipmentUsedSpecified
        {
            get { return Equals(this.equipmentUsedField, default(string)) == false; }
        }

        public bool arcTypeSpecified
        {
            get { return Equals(this.arcTypeField, default(string)) == false; }
        }

        public bool adoptedSurveySpecified
        {
            get { return Equals(this.adoptedSurveyField, default(string)) == false; }
        }

        public bool lengthAccClassSpecified
        {
            get { return Equals(this.lengthAccClassField, default(string)) == false; }
        }

        public bool azimuthAccClassSpecified
        {
            get { return Equals(this.azimuthAccClassField, default(string)) == false; }
        }

        public bool nameSpecified
        {
            get { return Equals(this.nameField, default(string)) == false; }
        }

        public bool descSpecified
        {
            get { return Equals(this.descField, default(string)) == false; }
        }

        public bool oIDSpecified
        {
            get { return Equals(this.oIDField, default(string)) == false; }
        }

        public bool coordGeomRefsSpecified
        {
            get { return Equals(this.coordGeomRefsField, default(string[])) == false; }
        }

        public bool alignRefSpecified
        {
            get { return Equals(this.alignRefField, default(string)) == false; }
        }

        public bool alignStationNameSpecified
        {
            get { return Equals(this.alignStationNameField, default(string)) == false; }
        }
    }
    #pragma warning restore 1591
}
