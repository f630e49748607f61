namespace Alrinor.Sprout.Data.LandXml.HeXml.V19
{
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=false)]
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
        
        private double roadVerticalAlignmentSquareOffsetField;
        
        private bool roadVerticalAlignmentSquareOffsetFieldSpecified;
        
        private double roadLengthVerticalAlignmentField;
        
        private bool roadLengthVerticalAlignmentFieldSpecified;
        
        private double railMeasuredEastingLeftRailField;
        
        private bool railMeasuredEastingLeftRailFieldSpecified;
        
        private double railMeasuredNorthingLeftRailField;
        
        private bool railMeasuredNorthingLeftRailFieldSpecified;
        
        private double railMeasuredEastingRightRailField;
        
        private bool railMeasuredEastingRightRailFieldSpecified;
        
        private double railMeasuredNorthingRightRailField;
        
        private bool railMeasuredNorthingRightRailFieldSpecified;
        
        private double railMeasuredCentreAxisClOffsetField;
        
        private bool railMeasuredCentreAxisClOffsetFieldSpecified;
        
        private double railMeasuredCentreAxisEastingField;
        
        private bool railMeasuredCentreAxisEastingFieldSpecified;
        
        private double railMeasuredCentreAxisNorthingField;
        
        private bool railMeasuredCentreAxisNorthingFieldSpecified;
        
        private double railMeasuredCentreAxisHeightField;
        
        private bool railMeasuredCentreAxisHeightFieldSpecified;
        
        private double railMeasuredDirectorRailClOffsetField;
        
        private bool railMeasuredDirectorRailClOffsetFieldSpecified;
        
        private double railMeasuredDirectorRailEastingField;
        
        private bool railMeasuredDirectorRailEastingFieldSpecified;
        
        private double railMeasuredDirectorRailNorthingField;
        
        private bool railMeasuredDirectorRailNorthingFieldSpecified;
        
        private double railMeasuredDirectorRailHeightField;
        
        private bool railMeasuredDirectorRailHeightFieldSpecified;
        
        private double railDesignLeftRailClOffsetField;
        
        private bool railDesignLeftRailClOffsetFieldSpecified;
        
        private double railDesignLeftRailHeightField;
        
        private bool railDesignLeftRailHeightFieldSpecified;
        
        private double railDesignRightRailClOffsetField;
        
        private bool railDesignRightRailClOffsetFieldSpecified;
        
        private double railDesignRightRailHeightField;
        
        private bool railDesignRightRailHeightFieldSpecified;
        
        private double railDesignCentreAxisClOffsetField;
        
        private bool railDesignCentreAxisClOffsetFieldSpecified;
        
        private double railDesignCentreAxisHeightField;
        
        private bool railDesignCentreAxisHeightFieldSpecified;
        
        private double railDesignDirectorRailClOffsetField;
        
        private bool railDesignDirectorRailClOffsetFieldSpecified;
        
        private double railDesignDirectorRailHeightField;
        
        private bool railDesignDirectorRailHeightFieldSpecified;
        
        private double railCentreAxisOffsetField;
        
        private bool railCentreAxisOffsetFieldSpecified;
        
        private double railCentreAxisHeightDiffField;
        
        private bool railCentreAxisHeightDiffFieldSpecified;
        
        private double railDesignCentreLineEastingField;
        
        private bool railDesignCentreLineEastingFieldSpecified;
        
        private double railDesignCentreLineNorthingField;
        
        private bool railDesignCentreLineNorthingFieldSpecified;
        
        private double railDirectorRailField;
        
        private bool railDirectorRailFieldSpecified;
        
        private double railDirectorRailOffsetField;
        
        private bool railDirectorRailOffsetFieldSpecified;
        
        private double railDirectorRailHeightDiffField;
        
        private bool railDirectorRailHeightDiffFieldSpecified;
        
        private double railVersineDeviationField;
        
        private bool railVersineDeviationFieldSpecified;
        
        private double railVersineArcLengthField;
        
        private bool railVersineArcLengthFieldSpecified;
        
        private string railLowerRailNameField;

        [XmlAttribute()]
        public string RRRailJobName {
            get {
                return this.rRRailJobNameField;
            }
            set {
                this.rRRailJobNameField = value;
            }
        }

        [XmlAttribute()]
        public double RailCurrentCant {
            get {
                return this.railCurrentCantField;
            }
            set {
                this.railCurrentCantField = value;
            }
        }

        [XmlIgnore()]
        public bool RailCurrentCantSpecified {
            get {
                return this.railCurrentCantFieldSpecified;
            }
            set {
                this.railCurrentCantFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public double RailCurrentHeightDiffCant {
            get {
                return this.railCurrentHeightDiffCantField;
            }
            set {
                this.railCurrentHeightDiffCantField = value;
            }
        }

        [XmlIgnore()]
        public bool RailCurrentHeightDiffCantSpecified {
            get {
                return this.railCurrentHeightDiffCantFieldSpecified;
            }
            set {
                this.railCurrentHeightDiffCantFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public double RailCurrentOffsetCant {
            get {
                return this.railCurrentOffsetCantField;
            }
            set {
                this.railCurrentOffsetCantField = value;
            }
        }

        [XmlIgnore()]
        public bool RailCurrentOffsetCantSpecified {
            get {
                return this.railCurrentOffsetCantFieldSpecified;
            }
            set {
                this.railCurrentOffsetCantFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public double RailDesignCantMeasuredChainage {
            get {
                return this.railDesignCantMeasuredChainageField;
            }
            set {
                this.railDesignCantMeasuredChainageField = value;
            }
        }

        [XmlIgnore()]
        public bool RailDesignCantMeasuredChainageSpecified {
            get {
                return this.railDesignCantMeasuredChainageFieldSpecified;
            }
            set {
                this.railDesignCantMeasuredChainageFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public double RailHeightDiffSelectedRail {
            get {
                return this.railHeightDiffSelectedRailField;
            }
            set {
                this.railHeightDiffSelectedRailField = value;
            }
        }

        [XmlIgnore()]
        public bool RailHeightDiffSelectedRailSpecified {
            get {
                return this.railHeightDiffSelectedRailFieldSpecified;
            }
            set {
                this.railHeightDiffSelectedRailFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public double RailHeightDiffLeftRail {
            get {
                return this.railHeightDiffLeftRailField;
            }
            set {
                this.railHeightDiffLeftRailField = value;
            }
        }

        [XmlIgnore()]
        public bool RailHeightDiffLeftRailSpecified {
            get {
                return this.railHeightDiffLeftRailFieldSpecified;
            }
            set {
                this.railHeightDiffLeftRailFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public double RailHeightDiffLowerRail {
            get {
                return this.railHeightDiffLowerRailField;
            }
            set {
                this.railHeightDiffLowerRailField = value;
            }
        }

        [XmlIgnore()]
        public bool RailHeightDiffLowerRailSpecified {
            get {
                return this.railHeightDiffLowerRailFieldSpecified;
            }
            set {
                this.railHeightDiffLowerRailFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public double RailHeightDiffRightRail {
            get {
                return this.railHeightDiffRightRailField;
            }
            set {
                this.railHeightDiffRightRailField = value;
            }
        }

        [XmlIgnore()]
        public bool RailHeightDiffRightRailSpecified {
            get {
                return this.railHeightDiffRightRailFieldSpecified;
            }
            set {
                this.railHeightDiffRightRailFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public double RailHeightLowerRail {
            get {
                return this.railHeightLowerRailField;
            }
            set {
                this.railHeightLowerRailField = value;
            }
        }

        [XmlIgnore()]
        public bool RailHeightLowerRailSpecified {
            get {
                return this.railHeightLowerRailFieldSpecified;
            }
            set {
                this.railHeightLowerRailFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public double RailMeasuredCant {
            get {
                return this.railMeasuredCantField;
            }
            set {
                this.railMeasuredCantField = value;
            }
        }

        [XmlIgnore()]
        public bool RailMeasuredCantSpecified {
            get {
                return this.railMeasuredCantFieldSpecified;
            }
            set {
                this.railMeasuredCantFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public double RailNominalGauge {
            get {
                return this.railNominalGaugeField;
            }
            set {
                this.railNominalGaugeField = value;
            }
        }

        [XmlIgnore()]
        public bool RailNominalGaugeSpecified {
            get {
                return this.railNominalGaugeFieldSpecified;
            }
            set {
                this.railNominalGaugeFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public double RailOffsetLeftRail {
            get {
                return this.railOffsetLeftRailField;
            }
            set {
                this.railOffsetLeftRailField = value;
            }
        }

        [XmlIgnore()]
        public bool RailOffsetLeftRailSpecified {
            get {
                return this.railOffsetLeftRailFieldSpecified;
            }
            set {
                this.railOffsetLeftRailFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public double RailOffsetRightRail {
            get {
                return this.railOffsetRightRailField;
            }
            set {
                this.railOffsetRightRailField = value;
            }
        }

        [XmlIgnore()]
        public bool RailOffsetRightRailSpecified {
            get {
                return this.railOffsetRightRailFieldSpecified;
            }
            set {
                this.railOffsetRightRailFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public double RailOffsetSelectedRail {
            get {
                return this.railOffsetSelectedRailField;
            }
            set {
                this.railOffsetSelectedRailField = value;
            }
        }

        [XmlIgnore()]
        public bool RailOffsetSelectedRailSpecified {
            get {
                return this.railOffsetSelectedRailFieldSpecified;
            }
            set {
                this.railOffsetSelectedRailFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public double RailPendularAngleCurrent {
            get {
                return this.railPendularAngleCurrentField;
            }
            set {
                this.railPendularAngleCurrentField = value;
            }
        }

        [XmlIgnore()]
        public bool RailPendularAngleCurrentSpecified {
            get {
                return this.railPendularAngleCurrentFieldSpecified;
            }
            set {
                this.railPendularAngleCurrentFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public double RailPendularAngleDefined {
            get {
                return this.railPendularAngleDefinedField;
            }
            set {
                this.railPendularAngleDefinedField = value;
            }
        }

        [XmlIgnore()]
        public bool RailPendularAngleDefinedSpecified {
            get {
                return this.railPendularAngleDefinedFieldSpecified;
            }
            set {
                this.railPendularAngleDefinedFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public double RailPendularLengthDefined {
            get {
                return this.railPendularLengthDefinedField;
            }
            set {
                this.railPendularLengthDefinedField = value;
            }
        }

        [XmlIgnore()]
        public bool RailPendularLengthDefinedSpecified {
            get {
                return this.railPendularLengthDefinedFieldSpecified;
            }
            set {
                this.railPendularLengthDefinedFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public string RailTask {
            get {
                return this.railTaskField;
            }
            set {
                this.railTaskField = value;
            }
        }

        [XmlAttribute()]
        public string RailReflectorHtType {
            get {
                return this.railReflectorHtTypeField;
            }
            set {
                this.railReflectorHtTypeField = value;
            }
        }

        [XmlAttribute()]
        public string RailSelectedRail {
            get {
                return this.railSelectedRailField;
            }
            set {
                this.railSelectedRailField = value;
            }
        }

        [XmlAttribute()]
        public double RailDefSuperElvBase {
            get {
                return this.railDefSuperElvBaseField;
            }
            set {
                this.railDefSuperElvBaseField = value;
            }
        }

        [XmlIgnore()]
        public bool RailDefSuperElvBaseSpecified {
            get {
                return this.railDefSuperElvBaseFieldSpecified;
            }
            set {
                this.railDefSuperElvBaseFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public double RailActCantDesign {
            get {
                return this.railActCantDesignField;
            }
            set {
                this.railActCantDesignField = value;
            }
        }

        [XmlIgnore()]
        public bool RailActCantDesignSpecified {
            get {
                return this.railActCantDesignFieldSpecified;
            }
            set {
                this.railActCantDesignFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public double RailDefPendHos {
            get {
                return this.railDefPendHosField;
            }
            set {
                this.railDefPendHosField = value;
            }
        }

        [XmlIgnore()]
        public bool RailDefPendHosSpecified {
            get {
                return this.railDefPendHosFieldSpecified;
            }
            set {
                this.railDefPendHosFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public double RailActPendHose {
            get {
                return this.railActPendHoseField;
            }
            set {
                this.railActPendHoseField = value;
            }
        }

        [XmlIgnore()]
        public bool RailActPendHoseSpecified {
            get {
                return this.railActPendHoseFieldSpecified;
            }
            set {
                this.railActPendHoseFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public double RailActCantDiff {
            get {
                return this.railActCantDiffField;
            }
            set {
                this.railActCantDiffField = value;
            }
        }

        [XmlIgnore()]
        public bool RailActCantDiffSpecified {
            get {
                return this.railActCantDiffFieldSpecified;
            }
            set {
                this.railActCantDiffFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public string RailRefFixPoint {
            get {
                return this.railRefFixPointField;
            }
            set {
                this.railRefFixPointField = value;
            }
        }

        [XmlAttribute()]
        public string RailTrackType {
            get {
                return this.railTrackTypeField;
            }
            set {
                this.railTrackTypeField = value;
            }
        }

        [XmlAttribute()]
        public string RailTrackDef {
            get {
                return this.railTrackDefField;
            }
            set {
                this.railTrackDefField = value;
            }
        }

        [XmlAttribute()]
        public string RailLeftID {
            get {
                return this.railLeftIDField;
            }
            set {
                this.railLeftIDField = value;
            }
        }

        [XmlAttribute()]
        public string RailRightID {
            get {
                return this.railRightIDField;
            }
            set {
                this.railRightIDField = value;
            }
        }

        [XmlAttribute()]
        public string RailChainageCentreLineID {
            get {
                return this.railChainageCentreLineIDField;
            }
            set {
                this.railChainageCentreLineIDField = value;
            }
        }

        [XmlAttribute()]
        public string RailChainageCalculationMethod {
            get {
                return this.railChainageCalculationMethodField;
            }
            set {
                this.railChainageCalculationMethodField = value;
            }
        }

        [XmlAttribute()]
        public double RailMeasuredClOffsetLeftRail {
            get {
                return this.railMeasuredClOffsetLeftRailField;
            }
            set {
                this.railMeasuredClOffsetLeftRailField = value;
            }
        }

        [XmlIgnore()]
        public bool RailMeasuredClOffsetLeftRailSpecified {
            get {
                return this.railMeasuredClOffsetLeftRailFieldSpecified;
            }
            set {
                this.railMeasuredClOffsetLeftRailFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public double RailMeasuredHeightLeftRail {
            get {
                return this.railMeasuredHeightLeftRailField;
            }
            set {
                this.railMeasuredHeightLeftRailField = value;
            }
        }

        [XmlIgnore()]
        public bool RailMeasuredHeightLeftRailSpecified {
            get {
                return this.railMeasuredHeightLeftRailFieldSpecified;
            }
            set {
                this.railMeasuredHeightLeftRailFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public double RailMeasuredClOffsetRightRail {
            get {
                return this.railMeasuredClOffsetRightRailField;
            }
            set {
                this.railMeasuredClOffsetRightRailField = value;
            }
        }

        [XmlIgnore()]
        public bool RailMeasuredClOffsetRightRailSpecified {
            get {
                return this.railMeasuredClOffsetRightRailFieldSpecified;
            }
            set {
                this.railMeasuredClOffsetRightRailFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public double RailMeasuredHeightRightRail {
            get {
                return this.railMeasuredHeightRightRailField;
            }
            set {
                this.railMeasuredHeightRightRailField = value;
            }
        }

        [XmlIgnore()]
        public bool RailMeasuredHeightRightRailSpecified {
            get {
                return this.railMeasuredHeightRightRailFieldSpecified;
            }
            set {
                this.railMeasuredHeightRightRailFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public double RailMeasuredGauge {
            get {
                return this.railMeasuredGaugeField;
            }
            set {
                this.railMeasuredGaugeField = value;
            }
        }

        [XmlIgnore()]
        public bool RailMeasuredGaugeSpecified {
            get {
                return this.railMeasuredGaugeFieldSpecified;
            }
            set {
                this.railMeasuredGaugeFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public double RailGaugeDevicePoleOffset {
            get {
                return this.railGaugeDevicePoleOffsetField;
            }
            set {
                this.railGaugeDevicePoleOffsetField = value;
            }
        }

        [XmlIgnore()]
        public bool RailGaugeDevicePoleOffsetSpecified {
            get {
                return this.railGaugeDevicePoleOffsetFieldSpecified;
            }
            set {
                this.railGaugeDevicePoleOffsetFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public double RailGaugeDevicePoleHeight {
            get {
                return this.railGaugeDevicePoleHeightField;
            }
            set {
                this.railGaugeDevicePoleHeightField = value;
            }
        }

        [XmlIgnore()]
        public bool RailGaugeDevicePoleHeightSpecified {
            get {
                return this.railGaugeDevicePoleHeightFieldSpecified;
            }
            set {
                this.railGaugeDevicePoleHeightFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public double RoadVerticalAlignmentSquareOffset {
            get {
                return this.roadVerticalAlignmentSquareOffsetField;
            }
            set {
                this.roadVerticalAlignmentSquareOffsetField = value;
            }
        }

        [XmlIgnore()]
        public bool RoadVerticalAlignmentSquareOffsetSpecified {
            get {
                return this.roadVerticalAlignmentSquareOffsetFieldSpecified;
            }
            set {
                this.roadVerticalAlignmentSquareOffsetFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public double RoadLengthVerticalAlignment {
            get {
                return this.roadLengthVerticalAlignmentField;
            }
            set {
                this.roadLengthVerticalAlignmentField = value;
            }
        }

        [XmlIgnore()]
        public bool RoadLengthVerticalAlignmentSpecified {
            get {
                return this.roadLengthVerticalAlignmentFieldSpecified;
            }
            set {
                this.roadLengthVerticalAlignmentFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public double RailMeasuredEastingLeftRail {
            get {
                return this.railMeasuredEastingLeftRailField;
            }
            set {
                this.railMeasuredEastingLeftRailField = value;
            }
        }

        [XmlIgnore()]
        public bool RailMeasuredEastingLeftRailSpecified {
            get {
                return this.railMeasuredEastingLeftRailFieldSpecified;
            }
            set {
                this.railMeasuredEastingLeftRailFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public double RailMeasuredNorthingLeftRail {
            get {
                return this.railMeasuredNorthingLeftRailField;
            }
            set {
                this.railMeasuredNorthingLeftRailField = value;
            }
        }

        [XmlIgnore()]
        public bool RailMeasuredNorthingLeftRailSpecified {
            get {
                return this.railMeasuredNorthingLeftRailFieldSpecified;
            }
            set {
                this.railMeasuredNorthingLeftRailFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public double RailMeasuredEastingRightRail {
            get {
                return this.railMeasuredEastingRightRailField;
            }
            set {
                this.railMeasuredEastingRightRailField = value;
            }
        }

        [XmlIgnore()]
        public bool RailMeasuredEastingRightRailSpecified {
            get {
                return this.railMeasuredEastingRightRailFieldSpecified;
            }
            set {
                this.railMeasuredEastingRightRailFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public double RailMeasuredNorthingRightRail {
            get {
                return this.railMeasuredNorthingRightRailField;
            }
            set {
                this.railMeasuredNorthingRightRailField = value;
            }
        }

        [XmlIgnore()]
        public bool RailMeasuredNorthingRightRailSpecified {
            get {
                return this.railMeasuredNorthingRightRailFieldSpecified;
            }
            set {
                this.railMeasuredNorthingRightRailFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public double RailMeasuredCentreAxisClOffset {
            get {
                return this.railMeasuredCentreAxisClOffsetField;
            }
            set {
                this.railMeasuredCentreAxisClOffsetField = value;
            }
        }

        [XmlIgnore()]
        public bool RailMeasuredCentreAxisClOffsetSpecified {
            get {
                return this.railMeasuredCentreAxisClOffsetFieldSpecified;
            }
            set {
                this.railMeasuredCentreAxisClOffsetFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public double RailMeasuredCentreAxisEasting {
            get {
                return this.railMeasuredCentreAxisEastingField;
            }
            set {
                this.railMeasuredCentreAxisEastingField = value;
            }
        }

        [XmlIgnore()]
        public bool RailMeasuredCentreAxisEastingSpecified {
            get {
                return this.railMeasuredCentreAxisEastingFieldSpecified;
            }
            set {
                this.railMeasuredCentreAxisEastingFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public double RailMeasuredCentreAxisNorthing {
            get {
                return this.railMeasuredCentreAxisNorthingField;
            }
            set {
                this.railMeasuredCentreAxisNorthingField = value;
            }
        }

        [XmlIgnore()]
        public bool RailMeasuredCentreAxisNorthingSpecified {
            get {
                return this.railMeasuredCentreAxisNorthingFieldSpecified;
            }
            set {
                this.railMeasuredCentreAxisNorthingFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public double RailMeasuredCentreAxisHeight {
            get {
                return this.railMeasuredCentreAxisHeightField;
            }
            set {
                this.railMeasuredCentreAxisHeightField = value;
            }
        }

        [XmlIgnore()]
        public bool RailMeasuredCentreAxisHeightSpecified {
            get {
                return this.railMeasuredCentreAxisHeightFieldSpecified;
            }
            set {
                this.railMeasuredCentreAxisHeightFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public double RailMeasuredDirectorRailClOffset {
            get {
                return this.railMeasuredDirectorRailClOffsetField;
            }
            set {
                this.railMeasuredDirectorRailClOffsetField = value;
            }
        }

        [XmlIgnore()]
        public bool RailMeasuredDirectorRailClOffsetSpecified {
            get {
                return this.railMeasuredDirectorRailClOffsetFieldSpecified;
            }
            set {
                this.railMeasuredDirectorRailClOffsetFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public double RailMeasuredDirectorRailEasting {
            get {
                return this.railMeasuredDirectorRailEastingField;
            }
            set {
                this.railMeasuredDirectorRailEastingField = value;
            }
        }

        [XmlIgnore()]
        public bool RailMeasuredDirectorRailEastingSpecified {
            get {
                return this.railMeasuredDirectorRailEastingFieldSpecified;
            }
            set {
                this.railMeasuredDirectorRailEastingFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public double RailMeasuredDirectorRailNorthing {
            get {
                return this.railMeasuredDirectorRailNorthingField;
            }
            set {
                this.railMeasuredDirectorRailNorthingField = value;
            }
        }

        [XmlIgnore()]
        public bool RailMeasuredDirectorRailNorthingSpecified {
            get {
                return this.railMeasuredDirectorRailNorthingFieldSpecified;
            }
            set {
                this.railMeasuredDirectorRailNorthingFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public double RailMeasuredDirectorRailHeight {
            get {
                return this.railMeasuredDirectorRailHeightField;
            }
            set {
                this.railMeasuredDirectorRailHeightField = value;
            }
        }

        [XmlIgnore()]
        public bool RailMeasuredDirectorRailHeightSpecified {
            get {
                return this.railMeasuredDirectorRailHeightFieldSpecified;
            }
            set {
                this.railMeasuredDirectorRailHeightFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public double RailDesignLeftRailClOffset {
            get {
                return this.railDesignLeftRailClOffsetField;
            }
            set {
                this.railDesignLeftRailClOffsetField = value;
            }
        }

        [XmlIgnore()]
        public bool RailDesignLeftRailClOffsetSpecified {
            get {
                return this.railDesignLeftRailClOffsetFieldSpecified;
            }
            set {
                this.railDesignLeftRailClOffsetFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public double RailDesignLeftRailHeight {
            get {
                return this.railDesignLeftRailHeightField;
            }
            set {
                this.railDesignLeftRailHeightField = value;
            }
        }

        [XmlIgnore()]
        public bool RailDesignLeftRailHeightSpecified {
            get {
                return this.railDesignLeftRailHeightFieldSpecified;
            }
            set {
                this.railDesignLeftRailHeightFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public double RailDesignRightRailClOffset {
            get {
                return this.railDesignRightRailClOffsetField;
            }
            set {
                this.railDesignRightRailClOffsetField = value;
            }
        }

        [XmlIgnore()]
        public bool RailDesignRightRailClOffsetSpecified {
            get {
                return this.railDesignRightRailClOffsetFieldSpecified;
            }
            set {
                this.railDesignRightRailClOffsetFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public double RailDesignRightRailHeight {
            get {
                return this.railDesignRightRailHeightField;
            }
            set {
                this.railDesignRightRailHeightField = value;
            }
        }

        [XmlIgnore()]
        public bool RailDesignRightRailHeightSpecified {
            get {
                return this.railDesignRightRailHeightFieldSpecified;
            }
            set {
                this.railDesignRightRailHeightFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public double RailDesignCentreAxisClOffset {
            get {
                return this.railDesignCentreAxisClOffsetField;
            }
            set {
                this.railDesignCentreAxisClOffsetField = value;
            }
        }

        [XmlIgnore()]
        public bool RailDesignCentreAxisClOffsetSpecified {
            get {
                return this.railDesignCentreAxisClOffsetFieldSpecified;
            }
            set {
                this.railDesignCentreAxisClOffsetFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public double RailDesignCentreAxisHeight {
            get {
                return this.railDesignCentreAxisHeightField;
            }
            set {
                this.railDesignCentreAxisHeightField = value;
            }
        }

        [XmlIgnore()]
        public bool RailDesignCentreAxisHeightSpecified {
            get {
                return this.railDesignCentreAxisHeightFieldSpecified;
            }
            set {
                this.railDesignCentreAxisHeightFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public double RailDesignDirectorRailClOffset {
            get {
                return this.railDesignDirectorRailClOffsetField;
            }
            set {
                this.railDesignDirectorRailClOffsetField = value;
            }
        }

        [XmlIgnore()]
        public bool RailDesignDirectorRailClOffsetSpecified {
            get {
                return this.railDesignDirectorRailClOffsetFieldSpecified;
            }
            set {
                this.railDesignDirectorRailClOffsetFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public double RailDesignDirectorRailHeight {
            get {
                return this.railDesignDirectorRailHeightField;
            }
            set {
                this.railDesignDirectorRailHeightField = value;
            }
        }

        [XmlIgnore()]
        public bool RailDesignDirectorRailHeightSpecified {
            get {
                return this.railDesignDirectorRailHeightFieldSpecified;
            }
            set {
                this.railDesignDirectorRailHeightFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public double RailCentreAxisOffset {
            get {
                return this.railCentreAxisOffsetField;
            }
            set {
                this.railCentreAxisOffsetField = value;
            }
        }

        [XmlIgnore()]
        public bool RailCentreAxisOffsetSpecified {
            get {
                return this.railCentreAxisOffsetFieldSpecified;
            }
            set {
                this.railCentreAxisOffsetFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public double RailCentreAxisHeightDiff {
            get {
                return this.railCentreAxisHeightDiffField;
            }
            set {
                this.railCentreAxisHeightDiffField = value;
            }
        }

        [XmlIgnore()]
        public bool RailCentreAxisHeightDiffSpecified {
            get {
                return this.railCentreAxisHeightDiffFieldSpecified;
            }
            set {
                this.railCentreAxisHeightDiffFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public double RailDesignCentreLineEasting {
            get {
                return this.railDesignCentreLineEastingField;
            }
            set {
                this.railDesignCentreLineEastingField = value;
            }
        }

        [XmlIgnore()]
        public bool RailDesignCentreLineEastingSpecified {
            get {
                return this.railDesignCentreLineEastingFieldSpecified;
            }
            set {
                this.railDesignCentreLineEastingFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public double RailDesignCentreLineNorthing {
            get {
                return this.railDesignCentreLineNorthingField;
            }
            set {
                this.railDesignCentreLineNorthingField = value;
            }
        }

        [XmlIgnore()]
        public bool RailDesignCentreLineNorthingSpecified {
            get {
                return this.railDesignCentreLineNorthingFieldSpecified;
            }
            set {
                this.railDesignCentreLineNorthingFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public double RailDirectorRail {
            get {
                return this.railDirectorRailField;
            }
            set {
                this.railDirectorRailField = value;
            }
        }

        [XmlIgnore()]
        public bool RailDirectorRailSpecified {
            get {
                return this.railDirectorRailFieldSpecified;
            }
            set {
                this.railDirectorRailFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public double RailDirectorRailOffset {
            get {
                return this.railDirectorRailOffsetField;
            }
            set {
                this.railDirectorRailOffsetField = value;
            }
        }

        [XmlIgnore()]
        public bool RailDirectorRailOffsetSpecified {
            get {
                return this.railDirectorRailOffsetFieldSpecified;
            }
            set {
                this.railDirectorRailOffsetFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public double RailDirectorRailHeightDiff {
            get {
                return this.railDirectorRailHeightDiffField;
            }
            set {
                this.railDirectorRailHeightDiffField = value;
            }
        }

        [XmlIgnore()]
        public bool RailDirectorRailHeightDiffSpecified {
            get {
                return this.railDirectorRailHeightDiffFieldSpecified;
            }
            set {
                this.railDirectorRailHeightDiffFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public double RailVersineDeviation {
            get {
                return this.railVersineDeviationField;
            }
            set {
                this.railVersineDeviationField = value;
            }
        }

        [XmlIgnore()]
        public bool RailVersineDeviationSpecified {
            get {
                return this.railVersineDeviationFieldSpecified;
            }
            set {
                this.railVersineDeviationFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public double RailVersineArcLength {
            get {
                return this.railVersineArcLengthField;
            }
            set {
                this.railVersineArcLengthField = value;
            }
        }

        [XmlIgnore()]
        public bool RailVersineArcLengthSpecified {
            get {
                return this.railVersineArcLengthFieldSpecified;
            }
            set {
                this.railVersineArcLengthFieldSpecified = value;
            }
        }

        [XmlAttribute()]
        public string RailLowerRailName {
            get {
                return this.railLowerRailNameField;
            }
            set {
                this.railLowerRailNameField = value;
            }
        }
    }
}
