namespace Alrinor.Sprout.Data.LandXml.HeXml.V16
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
    public class HexagonLandXMLApplicationResultsApplicationRoadRunnerRail : RoadRunnerCommon {
        
        private string rRRailJobNameField;
        
        private double railCurrentCantField;
        
        private bool railCurrentCantFieldSpecified;
        
        private double railCurrentHeightDiffCantField;
        
        private bool railCurrentHeightDiffCantFieldSpecified;
        
        private double railCurrentOffsetCantField;
        
        private bool railCurrentOffsetCantFieldSpecified;
        
        private double railDesignCantMeasuredChainageField;
        
        private bool railDesignCantMeasuredChainageFieldSpecified;
        
        private double railHeightDiffSelectedRailField;
        
        private bool railHeightDiffSelectedRailFieldSpecified;
        
        private double railHeightDiffLeftRailField;
        
        private bool railHeightDiffLeftRailFieldSpecified;
        
        private double railHeightDiffLowerRailField;
        
        private bool railHeightDiffLowerRailFieldSpecified;
        
        private double railHeightDiffRightRailField;
        
        private bool railHeightDiffRightRailFieldSpecified;
        
        private double railHeightLowerRailField;
        
        private bool railHeightLowerRailFieldSpecified;
        
        private double railMeasuredCantField;
        
        private bool railMeasuredCantFieldSpecified;
        
        private double railNominalGaugeField;
        
        private bool railNominalGaugeFieldSpecified;
        
        private double railOffsetLeftRailField;
        
        private bool railOffsetLeftRailFieldSpecified;
        
        private double railOffsetRightRailField;
        
        private bool railOffsetRightRailFieldSpecified;
        
        private double railOffsetSelectedRailField;
        
        private bool railOffsetSelectedRailFieldSpecified;
        
        private double railPendularAngleCurrentField;
        
        private bool railPendularAngleCurrentFieldSpecified;
        
        private double railPendularAngleDefinedField;
        
        private bool railPendularAngleDefinedFieldSpecified;
        
        private double railPendularLengthDefinedField;
        
        private bool railPendularLengthDefinedFieldSpecified;
        
        private string railTaskField;
        
        private string railReflectorHtTypeField;
        
        private string railSelectedRailField;
        
        private double railDefSuperElvBaseField;
        
        private bool railDefSuperElvBaseFieldSpecified;
        
        private double railActCantDesignField;
        
        private bool railActCantDesignFieldSpecified;
        
        private double railDefPendHosField;
        
        private bool railDefPendHosFieldSpecified;
        
        private double railActPendHoseField;
        
        private bool railActPendHoseFieldSpecified;
        
        private double railActCantDiffField;
        
        private bool railActCantDiffFieldSpecified;
        
        private string railRefFixPointField;
        
        private string railTrackTypeField;
        
        private string railTrackDefField;
        
        private string railLeftIDField;
        
        private string railRightIDField;
        
        private string railChainageCentreLineIDField;
        
        private string railChainageCalculationMethodField;
        
        private double railMeasuredClOffsetLeftRailField;
        
        private bool railMeasuredClOffsetLeftRailFieldSpecified;
        
        private double railMeasuredHeightLeftRailField;
        
        private bool railMeasuredHeightLeftRailFieldSpecified;
        
        private double railMeasuredClOffsetRightRailField;
        
        private bool railMeasuredClOffsetRightRailFieldSpecified;
        
        private double railMeasuredHeightRightRailField;
        
        private bool railMeasuredHeightRightRailFieldSpecified;
        
        private double railMeasuredGaugeField;
        
        private bool railMeasuredGaugeFieldSpecified;
        
        private double railGaugeDevicePoleOffsetField;
        
        private bool railGaugeDevicePoleOffsetFieldSpecified;
        
        private double railGaugeDevicePoleHeightField;
        
        private bool railGaugeDevicePoleHeightFieldSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRRailJobName {
            get {
                return this.rRRailJobNameField;
            }
            set {
                this.rRRailJobNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RailCurrentCant {
            get {
                return this.railCurrentCantField;
            }
            set {
                this.railCurrentCantField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RailCurrentCantSpecified {
            get {
                return this.railCurrentCantFieldSpecified;
            }
            set {
                this.railCurrentCantFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RailCurrentHeightDiffCant {
            get {
                return this.railCurrentHeightDiffCantField;
            }
            set {
                this.railCurrentHeightDiffCantField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RailCurrentHeightDiffCantSpecified {
            get {
                return this.railCurrentHeightDiffCantFieldSpecified;
            }
            set {
                this.railCurrentHeightDiffCantFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RailCurrentOffsetCant {
            get {
                return this.railCurrentOffsetCantField;
            }
            set {
                this.railCurrentOffsetCantField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RailCurrentOffsetCantSpecified {
            get {
                return this.railCurrentOffsetCantFieldSpecified;
            }
            set {
                this.railCurrentOffsetCantFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RailDesignCantMeasuredChainage {
            get {
                return this.railDesignCantMeasuredChainageField;
            }
            set {
                this.railDesignCantMeasuredChainageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RailDesignCantMeasuredChainageSpecified {
            get {
                return this.railDesignCantMeasuredChainageFieldSpecified;
            }
            set {
                this.railDesignCantMeasuredChainageFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RailHeightDiffSelectedRail {
            get {
                return this.railHeightDiffSelectedRailField;
            }
            set {
                this.railHeightDiffSelectedRailField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RailHeightDiffSelectedRailSpecified {
            get {
                return this.railHeightDiffSelectedRailFieldSpecified;
            }
            set {
                this.railHeightDiffSelectedRailFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RailHeightDiffLeftRail {
            get {
                return this.railHeightDiffLeftRailField;
            }
            set {
                this.railHeightDiffLeftRailField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RailHeightDiffLeftRailSpecified {
            get {
                return this.railHeightDiffLeftRailFieldSpecified;
            }
            set {
                this.railHeightDiffLeftRailFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RailHeightDiffLowerRail {
            get {
                return this.railHeightDiffLowerRailField;
            }
            set {
                this.railHeightDiffLowerRailField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RailHeightDiffLowerRailSpecified {
            get {
                return this.railHeightDiffLowerRailFieldSpecified;
            }
            set {
                this.railHeightDiffLowerRailFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RailHeightDiffRightRail {
            get {
                return this.railHeightDiffRightRailField;
            }
            set {
                this.railHeightDiffRightRailField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RailHeightDiffRightRailSpecified {
            get {
                return this.railHeightDiffRightRailFieldSpecified;
            }
            set {
                this.railHeightDiffRightRailFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RailHeightLowerRail {
            get {
                return this.railHeightLowerRailField;
            }
            set {
                this.railHeightLowerRailField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RailHeightLowerRailSpecified {
            get {
                return this.railHeightLowerRailFieldSpecified;
            }
            set {
                this.railHeightLowerRailFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RailMeasuredCant {
            get {
                return this.railMeasuredCantField;
            }
            set {
                this.railMeasuredCantField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RailMeasuredCantSpecified {
            get {
                return this.railMeasuredCantFieldSpecified;
            }
            set {
                this.railMeasuredCantFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RailNominalGauge {
            get {
                return this.railNominalGaugeField;
            }
            set {
                this.railNominalGaugeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RailNominalGaugeSpecified {
            get {
                return this.railNominalGaugeFieldSpecified;
            }
            set {
                this.railNominalGaugeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RailOffsetLeftRail {
            get {
                return this.railOffsetLeftRailField;
            }
            set {
                this.railOffsetLeftRailField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RailOffsetLeftRailSpecified {
            get {
                return this.railOffsetLeftRailFieldSpecified;
            }
            set {
                this.railOffsetLeftRailFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RailOffsetRightRail {
            get {
                return this.railOffsetRightRailField;
            }
            set {
                this.railOffsetRightRailField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RailOffsetRightRailSpecified {
            get {
                return this.railOffsetRightRailFieldSpecified;
            }
            set {
                this.railOffsetRightRailFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RailOffsetSelectedRail {
            get {
                return this.railOffsetSelectedRailField;
            }
            set {
                this.railOffsetSelectedRailField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RailOffsetSelectedRailSpecified {
            get {
                return this.railOffsetSelectedRailFieldSpecified;
            }
            set {
                this.railOffsetSelectedRailFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RailPendularAngleCurrent {
            get {
                return this.railPendularAngleCurrentField;
            }
            set {
                this.railPendularAngleCurrentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RailPendularAngleCurrentSpecified {
            get {
                return this.railPendularAngleCurrentFieldSpecified;
            }
            set {
                this.railPendularAngleCurrentFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RailPendularAngleDefined {
            get {
                return this.railPendularAngleDefinedField;
            }
            set {
                this.railPendularAngleDefinedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RailPendularAngleDefinedSpecified {
            get {
                return this.railPendularAngleDefinedFieldSpecified;
            }
            set {
                this.railPendularAngleDefinedFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RailPendularLengthDefined {
            get {
                return this.railPendularLengthDefinedField;
            }
            set {
                this.railPendularLengthDefinedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RailPendularLengthDefinedSpecified {
            get {
                return this.railPendularLengthDefinedFieldSpecified;
            }
            set {
                this.railPendularLengthDefinedFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RailTask {
            get {
                return this.railTaskField;
            }
            set {
                this.railTaskField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RailReflectorHtType {
            get {
                return this.railReflectorHtTypeField;
            }
            set {
                this.railReflectorHtTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RailSelectedRail {
            get {
                return this.railSelectedRailField;
            }
            set {
                this.railSelectedRailField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RailDefSuperElvBase {
            get {
                return this.railDefSuperElvBaseField;
            }
            set {
                this.railDefSuperElvBaseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RailDefSuperElvBaseSpecified {
            get {
                return this.railDefSuperElvBaseFieldSpecified;
            }
            set {
                this.railDefSuperElvBaseFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RailActCantDesign {
            get {
                return this.railActCantDesignField;
            }
            set {
                this.railActCantDesignField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RailActCantDesignSpecified {
            get {
                return this.railActCantDesignFieldSpecified;
            }
            set {
                this.railActCantDesignFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RailDefPendHos {
            get {
                return this.railDefPendHosField;
            }
            set {
                this.railDefPendHosField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RailDefPendHosSpecified {
            get {
                return this.railDefPendHosFieldSpecified;
            }
            set {
                this.railDefPendHosFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RailActPendHose {
            get {
                return this.railActPendHoseField;
            }
            set {
                this.railActPendHoseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RailActPendHoseSpecified {
            get {
                return this.railActPendHoseFieldSpecified;
            }
            set {
                this.railActPendHoseFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RailActCantDiff {
            get {
                return this.railActCantDiffField;
            }
            set {
                this.railActCantDiffField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RailActCantDiffSpecified {
            get {
                return this.railActCantDiffFieldSpecified;
            }
            set {
                this.railActCantDiffFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RailRefFixPoint {
            get {
                return this.railRefFixPointField;
            }
            set {
                this.railRefFixPointField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RailTrackType {
            get {
                return this.railTrackTypeField;
            }
            set {
                this.railTrackTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RailTrackDef {
            get {
                return this.railTrackDefField;
            }
            set {
                this.railTrackDefField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RailLeftID {
            get {
                return this.railLeftIDField;
            }
            set {
                this.railLeftIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RailRightID {
            get {
                return this.railRightIDField;
            }
            set {
                this.railRightIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RailChainageCentreLineID {
            get {
                return this.railChainageCentreLineIDField;
            }
            set {
                this.railChainageCentreLineIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RailChainageCalculationMethod {
            get {
                return this.railChainageCalculationMethodField;
            }
            set {
                this.railChainageCalculationMethodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RailMeasuredClOffsetLeftRail {
            get {
                return this.railMeasuredClOffsetLeftRailField;
            }
            set {
                this.railMeasuredClOffsetLeftRailField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RailMeasuredClOffsetLeftRailSpecified {
            get {
                return this.railMeasuredClOffsetLeftRailFieldSpecified;
            }
            set {
                this.railMeasuredClOffsetLeftRailFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RailMeasuredHeightLeftRail {
            get {
                return this.railMeasuredHeightLeftRailField;
            }
            set {
                this.railMeasuredHeightLeftRailField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RailMeasuredHeightLeftRailSpecified {
            get {
                return this.railMeasuredHeightLeftRailFieldSpecified;
            }
            set {
                this.railMeasuredHeightLeftRailFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RailMeasuredClOffsetRightRail {
            get {
                return this.railMeasuredClOffsetRightRailField;
            }
            set {
                this.railMeasuredClOffsetRightRailField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RailMeasuredClOffsetRightRailSpecified {
            get {
                return this.railMeasuredClOffsetRightRailFieldSpecified;
            }
            set {
                this.railMeasuredClOffsetRightRailFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RailMeasuredHeightRightRail {
            get {
                return this.railMeasuredHeightRightRailField;
            }
            set {
                this.railMeasuredHeightRightRailField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RailMeasuredHeightRightRailSpecified {
            get {
                return this.railMeasuredHeightRightRailFieldSpecified;
            }
            set {
                this.railMeasuredHeightRightRailFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RailMeasuredGauge {
            get {
                return this.railMeasuredGaugeField;
            }
            set {
                this.railMeasuredGaugeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RailMeasuredGaugeSpecified {
            get {
                return this.railMeasuredGaugeFieldSpecified;
            }
            set {
                this.railMeasuredGaugeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RailGaugeDevicePoleOffset {
            get {
                return this.railGaugeDevicePoleOffsetField;
            }
            set {
                this.railGaugeDevicePoleOffsetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RailGaugeDevicePoleOffsetSpecified {
            get {
                return this.railGaugeDevicePoleOffsetFieldSpecified;
            }
            set {
                this.railGaugeDevicePoleOffsetFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RailGaugeDevicePoleHeight {
            get {
                return this.railGaugeDevicePoleHeightField;
            }
            set {
                this.railGaugeDevicePoleHeightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RailGaugeDevicePoleHeightSpecified {
            get {
                return this.railGaugeDevicePoleHeightFieldSpecified;
            }
            set {
                this.railGaugeDevicePoleHeightFieldSpecified = value;
            }
        }
    }
}
