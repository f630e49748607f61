using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.InframodelXml.V400 {
    /// <remarks/>
    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [XmlType(AnonymousType = true, Namespace = "http://www.inframodel.fi/inframodel-4.0.0")]
    [XmlRoot(Namespace = "http://www.inframodel.fi/inframodel-4.0.0", IsNullable = false)]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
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

        private DateTime dateField;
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

        /// <remarks/>
        public ReducedArcObservation() {
            this.targetPointField = new PointType();
            this.offsetValsField = new OffsetVals();
        }

        /// <remarks/>
        [XmlElement(Order = 0)]
        public PointType TargetPoint {
            get {
                return this.targetPointField;
            }
            set {
                this.targetPointField = value;
            }
        }

        /// <remarks/>
        [XmlElement(Order = 1)]
        public OffsetVals OffsetVals {
            get {
                return this.offsetValsField;
            }
            set {
                this.offsetValsField = value;
            }
        }

        /// <remarks/>
        [XmlElement("Feature", typeof(Feature), Order = 2)]
        [XmlElement("FieldNote", typeof(FieldNote), Order = 2)]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public purposeType purpose {
            get {
                return this.purposeField;
            }
            set {
                this.purposeField = value;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool purposeSpecified {
            get {
                return this.purposeFieldSpecified;
            }
            set {
                this.purposeFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttribute(DataType = "IDREF")]
        public string setupID {
            get {
                return this.setupIDField;
            }
            set {
                this.setupIDField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute(DataType = "IDREF")]
        public string targetSetupID {
            get {
                return this.targetSetupIDField;
            }
            set {
                this.targetSetupIDField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string setID {
            get {
                return this.setIDField;
            }
            set {
                this.setIDField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public double chordAzimuth {
            get {
                return this.chordAzimuthField;
            }
            set {
                this.chordAzimuthField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public double radius {
            get {
                return this.radiusField;
            }
            set {
                this.radiusField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public double length {
            get {
                return this.lengthField;
            }
            set {
                this.lengthField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public clockwise rot {
            get {
                return this.rotField;
            }
            set {
                this.rotField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string equipmentUsed {
            get {
                return this.equipmentUsedField;
            }
            set {
                this.equipmentUsedField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public double arcAzimuthAccuracy {
            get {
                return this.arcAzimuthAccuracyField;
            }
            set {
                this.arcAzimuthAccuracyField = value;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool arcAzimuthAccuracySpecified {
            get {
                return this.arcAzimuthAccuracyFieldSpecified;
            }
            set {
                this.arcAzimuthAccuracyFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public double arcLengthAccuracy {
            get {
                return this.arcLengthAccuracyField;
            }
            set {
                this.arcLengthAccuracyField = value;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool arcLengthAccuracySpecified {
            get {
                return this.arcLengthAccuracyFieldSpecified;
            }
            set {
                this.arcLengthAccuracyFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttribute(DataType = "date")]
        public DateTime date {
            get {
                return this.dateField;
            }
            set {
                this.dateField = value;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool dateSpecified {
            get {
                return this.dateFieldSpecified;
            }
            set {
                this.dateFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string arcType {
            get {
                return this.arcTypeField;
            }
            set {
                this.arcTypeField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string adoptedSurvey {
            get {
                return this.adoptedSurveyField;
            }
            set {
                this.adoptedSurveyField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string lengthAccClass {
            get {
                return this.lengthAccClassField;
            }
            set {
                this.lengthAccClassField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string azimuthAccClass {
            get {
                return this.azimuthAccClassField;
            }
            set {
                this.azimuthAccClassField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public double azimuthAdoptionFactor {
            get {
                return this.azimuthAdoptionFactorField;
            }
            set {
                this.azimuthAdoptionFactorField = value;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool azimuthAdoptionFactorSpecified {
            get {
                return this.azimuthAdoptionFactorFieldSpecified;
            }
            set {
                this.azimuthAdoptionFactorFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public double lengthAdoptionFactor {
            get {
                return this.lengthAdoptionFactorField;
            }
            set {
                this.lengthAdoptionFactorField = value;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool lengthAdoptionFactorSpecified {
            get {
                return this.lengthAdoptionFactorFieldSpecified;
            }
            set {
                this.lengthAdoptionFactorFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string desc {
            get {
                return this.descField;
            }
            set {
                this.descField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public stateType state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool stateSpecified {
            get {
                return this.stateFieldSpecified;
            }
            set {
                this.stateFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string oID {
            get {
                return this.oIDField;
            }
            set {
                this.oIDField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string[] coordGeomRefs {
            get {
                return this.coordGeomRefsField;
            }
            set {
                this.coordGeomRefsField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string alignRef {
            get {
                return this.alignRefField;
            }
            set {
                this.alignRefField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string alignStationName {
            get {
                return this.alignStationNameField;
            }
            set {
                this.alignStationNameField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public double alignOffset {
            get {
                return this.alignOffsetField;
            }
            set {
                this.alignOffsetField = value;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool alignOffsetSpecified {
            get {
                return this.alignOffsetFieldSpecified;
            }
            set {
                this.alignOffsetFieldSpecified = value;
            }
        }

        #region XmlSpecified

        /// <remarks/>
        public bool TargetPointSpecified {
            get => this.targetPointField != null;
        }

        /// <remarks/>
        public bool OffsetValsSpecified {
            get => this.offsetValsField != null;
        }

        /// <remarks/>
        public bool ItemsSpecified {
            get => this.itemsField != null;
        }

        /// <remarks/>
        public bool setupIDSpecified {
            get => this.setupIDField != null;
        }

        /// <remarks/>
        public bool targetSetupIDSpecified {
            get => this.targetSetupIDField != null;
        }

        /// <remarks/>
        public bool setIDSpecified {
            get => this.setIDField != null;
        }

        /// <remarks/>
        public bool chordAzimuthSpecified {
            get => this.chordAzimuthField != null;
        }

        /// <remarks/>
        public bool radiusSpecified {
            get => this.radiusField != null;
        }

        /// <remarks/>
        public bool lengthSpecified {
            get => this.lengthField != null;
        }

        /// <remarks/>
        public bool rotSpecified {
            get => this.rotField != null;
        }

        /// <remarks/>
        public bool equipmentUsedSpecified {
            get => this.equipmentUsedField != null;
        }

        /// <remarks/>
        public bool arcTypeSpecified {
            get => this.arcTypeField != null;
        }

        /// <remarks/>
        public bool adoptedSurveySpecified {
            get => this.adoptedSurveyField != null;
        }

        /// <remarks/>
        public bool lengthAccClassSpecified {
            get => this.lengthAccClassField != null;
        }

        /// <remarks/>
        public bool azimuthAccClassSpecified {
            get => this.azimuthAccClassField != null;
        }

        /// <remarks/>
        public bool nameSpecified {
            get => this.nameField != null;
        }

        /// <remarks/>
        public bool descSpecified {
            get => this.descField != null;
        }

        /// <remarks/>
        public bool oIDSpecified {
            get => this.oIDField != null;
        }

        /// <remarks/>
        public bool coordGeomRefsSpecified {
            get => this.coordGeomRefsField != null;
        }

        /// <remarks/>
        public bool alignRefSpecified {
            get => this.alignRefField != null;
        }

        /// <remarks/>
        public bool alignStationNameSpecified {
            get => this.alignStationNameField != null;
        }
        #endregion
    }
}
