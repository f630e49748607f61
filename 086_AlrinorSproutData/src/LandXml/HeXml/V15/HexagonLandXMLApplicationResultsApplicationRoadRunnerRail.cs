namespace Alrinor.Sprout.Data.LandXml.HeXml.V15 {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HexagonLandXMLApplicationResultsApplicationRoadRunnerRail : RoadRunnerCommon {
        
        private string rRRailJobNameField;
        
        private double? railCurrentCantField;

        private double? railCurrentHeightDiffCantField;

        private double? railCurrentOffsetCantField;

        private double? railDesignCantMeasuredChainageField;

        private double? railHeightDiffSelectedRailField;

        private double? railHeightDiffLeftRailField;

        private double? railHeightDiffLowerRailField;

        private double? railHeightDiffRightRailField;

        private double? railHeightLowerRailField;

        private double? railMeasuredCantField;

        private double? railNominalGaugeField;

        private double? railOffsetLeftRailField;

        private double? railOffsetRightRailField;

        private double? railOffsetSelectedRailField;

        private double? railPendularAngleCurrentField;

        private double? railPendularAngleDefinedField;

        private double? railPendularLengthDefinedField;

        private string railTaskField;

        private string railReflectorHtTypeField;

        private string railSelectedRailField;

        private double? railDefSuperElvBaseField;

        private double? railActCantDesignField;

        private double? railDefPendHosField;

        private double? railActPendHoseField;

        private double? railActCantDiffField;

        private string railRefFixPointField;

        private string railTrackTypeField;

        private string railTrackDefField;

        private string railLeftIDField;

        private string railRightIDField;

        private string railChainageCentreLineIDField;

        private string railChainageCalculationMethodField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRRailJobName {
            get {
                return this.rRRailJobNameField;
            }
            set {
                this.rRRailJobNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RailCurrentCant {
            get {
                if (this.railCurrentCantField.HasValue) {
                    return this.railCurrentCantField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.railCurrentCantField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RailCurrentCantSpecified {
            get {
                return this.railCurrentCantField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.railCurrentCantField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RailCurrentHeightDiffCant {
            get {
                if (this.railCurrentHeightDiffCantField.HasValue) {
                    return this.railCurrentHeightDiffCantField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.railCurrentHeightDiffCantField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RailCurrentHeightDiffCantSpecified {
            get {
                return this.railCurrentHeightDiffCantField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.railCurrentHeightDiffCantField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RailCurrentOffsetCant {
            get {
                if (this.railCurrentOffsetCantField.HasValue) {
                    return this.railCurrentOffsetCantField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.railCurrentOffsetCantField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RailCurrentOffsetCantSpecified {
            get {
                return this.railCurrentOffsetCantField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.railCurrentOffsetCantField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RailDesignCantMeasuredChainage {
            get {
                if (this.railDesignCantMeasuredChainageField.HasValue) {
                    return this.railDesignCantMeasuredChainageField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.railDesignCantMeasuredChainageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RailDesignCantMeasuredChainageSpecified {
            get {
                return this.railDesignCantMeasuredChainageField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.railDesignCantMeasuredChainageField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RailHeightDiffSelectedRail {
            get {
                if (this.railHeightDiffSelectedRailField.HasValue) {
                    return this.railHeightDiffSelectedRailField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.railHeightDiffSelectedRailField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RailHeightDiffSelectedRailSpecified {
            get {
                return this.railHeightDiffSelectedRailField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.railHeightDiffSelectedRailField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RailHeightDiffLeftRail {
            get {
                if (this.railHeightDiffLeftRailField.HasValue) {
                    return this.railHeightDiffLeftRailField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.railHeightDiffLeftRailField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RailHeightDiffLeftRailSpecified {
            get {
                return this.railHeightDiffLeftRailField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.railHeightDiffLeftRailField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RailHeightDiffLowerRail {
            get {
                if (this.railHeightDiffLowerRailField.HasValue) {
                    return this.railHeightDiffLowerRailField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.railHeightDiffLowerRailField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RailHeightDiffLowerRailSpecified {
            get {
                return this.railHeightDiffLowerRailField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.railHeightDiffLowerRailField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RailHeightDiffRightRail {
            get {
                if (this.railHeightDiffRightRailField.HasValue) {
                    return this.railHeightDiffRightRailField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.railHeightDiffRightRailField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RailHeightDiffRightRailSpecified {
            get {
                return this.railHeightDiffRightRailField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.railHeightDiffRightRailField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RailHeightLowerRail {
            get {
                if (this.railHeightLowerRailField.HasValue) {
                    return this.railHeightLowerRailField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.railHeightLowerRailField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RailHeightLowerRailSpecified {
            get {
                return this.railHeightLowerRailField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.railHeightLowerRailField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RailMeasuredCant {
            get {
                if (this.railMeasuredCantField.HasValue) {
                    return this.railMeasuredCantField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.railMeasuredCantField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RailMeasuredCantSpecified {
            get {
                return this.railMeasuredCantField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.railMeasuredCantField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RailNominalGauge {
            get {
                if (this.railNominalGaugeField.HasValue) {
                    return this.railNominalGaugeField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.railNominalGaugeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RailNominalGaugeSpecified {
            get {
                return this.railNominalGaugeField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.railNominalGaugeField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RailOffsetLeftRail {
            get {
                if (this.railOffsetLeftRailField.HasValue) {
                    return this.railOffsetLeftRailField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.railOffsetLeftRailField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RailOffsetLeftRailSpecified {
            get {
                return this.railOffsetLeftRailField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.railOffsetLeftRailField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RailOffsetRightRail {
            get {
                if (this.railOffsetRightRailField.HasValue) {
                    return this.railOffsetRightRailField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.railOffsetRightRailField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RailOffsetRightRailSpecified {
            get {
                return this.railOffsetRightRailField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.railOffsetRightRailField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RailOffsetSelectedRail {
            get {
                if (this.railOffsetSelectedRailField.HasValue) {
                    return this.railOffsetSelectedRailField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.railOffsetSelectedRailField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RailOffsetSelectedRailSpecified {
            get {
                return this.railOffsetSelectedRailField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.railOffsetSelectedRailField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RailPendularAngleCurrent {
            get {
                if (this.railPendularAngleCurrentField.HasValue) {
                    return this.railPendularAngleCurrentField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.railPendularAngleCurrentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RailPendularAngleCurrentSpecified {
            get {
                return this.railPendularAngleCurrentField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.railPendularAngleCurrentField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RailPendularAngleDefined {
            get {
                if (this.railPendularAngleDefinedField.HasValue) {
                    return this.railPendularAngleDefinedField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.railPendularAngleDefinedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RailPendularAngleDefinedSpecified {
            get {
                return this.railPendularAngleDefinedField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.railPendularAngleDefinedField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RailPendularLengthDefined {
            get {
                if (this.railPendularLengthDefinedField.HasValue) {
                    return this.railPendularLengthDefinedField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.railPendularLengthDefinedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RailPendularLengthDefinedSpecified {
            get {
                return this.railPendularLengthDefinedField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.railPendularLengthDefinedField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RailTask {
            get {
                return this.railTaskField;
            }
            set {
                this.railTaskField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RailReflectorHtType {
            get {
                return this.railReflectorHtTypeField;
            }
            set {
                this.railReflectorHtTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RailSelectedRail {
            get {
                return this.railSelectedRailField;
            }
            set {
                this.railSelectedRailField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RailDefSuperElvBase {
            get {
                if (this.railDefSuperElvBaseField.HasValue) {
                    return this.railDefSuperElvBaseField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.railDefSuperElvBaseField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RailDefSuperElvBaseSpecified {
            get {
                return this.railDefSuperElvBaseField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.railDefSuperElvBaseField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RailActCantDesign {
            get {
                if (this.railActCantDesignField.HasValue) {
                    return this.railActCantDesignField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.railActCantDesignField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RailActCantDesignSpecified {
            get {
                return this.railActCantDesignField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.railActCantDesignField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RailDefPendHos {
            get {
                if (this.railDefPendHosField.HasValue) {
                    return this.railDefPendHosField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.railDefPendHosField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RailDefPendHosSpecified {
            get {
                return this.railDefPendHosField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.railDefPendHosField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RailActPendHose {
            get {
                if (this.railActPendHoseField.HasValue) {
                    return this.railActPendHoseField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.railActPendHoseField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RailActPendHoseSpecified {
            get {
                return this.railActPendHoseField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.railActPendHoseField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RailActCantDiff {
            get {
                if (this.railActCantDiffField.HasValue) {
                    return this.railActCantDiffField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.railActCantDiffField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RailActCantDiffSpecified {
            get {
                return this.railActCantDiffField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.railActCantDiffField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RailRefFixPoint {
            get {
                return this.railRefFixPointField;
            }
            set {
                this.railRefFixPointField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RailTrackType {
            get {
                return this.railTrackTypeField;
            }
            set {
                this.railTrackTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RailTrackDef {
            get {
                return this.railTrackDefField;
            }
            set {
                this.railTrackDefField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RailLeftID {
            get {
                return this.railLeftIDField;
            }
            set {
                this.railLeftIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RailRightID {
            get {
                return this.railRightIDField;
            }
            set {
                this.railRightIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RailChainageCentreLineID {
            get {
                return this.railChainageCentreLineIDField;
            }
            set {
                this.railChainageCentreLineIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RailChainageCalculationMethod {
            get {
                return this.railChainageCalculationMethodField;
            }
            set {
                this.railChainageCalculationMethodField = value;
            }
        }
    }
}
