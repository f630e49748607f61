namespace Alrinor.Sprout.Data.LandXml.HeXml.V19 {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=false)]
    public partial class HexagonLandXMLApplicationResultsApplicationTraverse : ApplicationType {
        
        private string travIDField;
        
        private string travDescField;
        
        private string travObserverField;
        
        private string travStatusField;
        
        private bool travClosedField;
        
        private bool travClosedFieldSpecified;
        
        private bool travEndedField;
        
        private bool travEndedFieldSpecified;
        
        private bool travAdjustedField;
        
        private bool travAdjustedFieldSpecified;
        
        private bool travMeasCompletedField;
        
        private bool travMeasCompletedFieldSpecified;
        
        private string travPointIDField;
        
        private string travPointRoleField;
        
        private string travNumberSetsField;
        
        private double travAllSetsMeanAzimuthField;
        
        private bool travAllSetsMeanAzimuthFieldSpecified;
        
        private double travAllSetsMeanDistField;
        
        private bool travAllSetsMeanDistFieldSpecified;
        
        private double travAllSetsMeanHzField;
        
        private bool travAllSetsMeanHzFieldSpecified;
        
        private double travAllSetsMeanVertField;
        
        private bool travAllSetsMeanVertFieldSpecified;
        
        private string travClosed1DAccField;
        
        private string travClosed2DAccField;
        
        private double travClosedAngMiscField;
        
        private bool travClosedAngMiscFieldSpecified;
        
        private double travClosedEastErrorField;
        
        private bool travClosedEastErrorFieldSpecified;
        
        private double travClosedNorthErrorField;
        
        private bool travClosedNorthErrorFieldSpecified;
        
        private double travClosedHeightErrorField;
        
        private bool travClosedHeightErrorFieldSpecified;
        
        private double travClosedDircErrorField;
        
        private bool travClosedDircErrorFieldSpecified;
        
        private double travClosedLengthErrorField;
        
        private bool travClosedLengthErrorFieldSpecified;
        
        private double travClosedTotalDistField;
        
        private bool travClosedTotalDistFieldSpecified;
        
        private string travDataJobNameField;
        
        private string travSetupsNumberField;
        
        private string travTPSSetupIDField;
        
        private string travStartStationIDField;
        
        private string travEndStationIDField;
        
        private double travStartAzimuthField;
        
        private bool travStartAzimuthFieldSpecified;
        
        private double travEndAzimuthField;
        
        private bool travEndAzimuthFieldSpecified;
        
        private string travHzAdjustMethodField;
        
        private string travVertAdjustMethodField;
        
        private string travAnglAdjustMethodField;
        
        private string travStartAzimuthPointIDField;
        
        private string travEndAzimuthPointIDField;
        
        private double travUnadjustedEastField;
        
        private bool travUnadjustedEastFieldSpecified;
        
        private double travUnadjustedNorthField;
        
        private bool travUnadjustedNorthFieldSpecified;
        
        private double travUnadjustedHtField;
        
        private bool travUnadjustedHtFieldSpecified;
        
        private double travUnadjustedDistField;
        
        private bool travUnadjustedDistFieldSpecified;
        
        private string travUnadjust1DAccField;
        
        private string travUnadjust2DAccField;
        
        private double travUnadjustAngMiscField;
        
        private bool travUnadjustAngMiscFieldSpecified;
        
        private double travUnadjustEastErrorField;
        
        private bool travUnadjustEastErrorFieldSpecified;
        
        private double travUnadjustNorthErrorField;
        
        private bool travUnadjustNorthErrorFieldSpecified;
        
        private double travUnadjustHgtErrorField;
        
        private bool travUnadjustHgtErrorFieldSpecified;
        
        private double travUnadjustDircErrorField;
        
        private bool travUnadjustDircErrorFieldSpecified;
        
        private double travUnadjustLgthErrorField;
        
        private bool travUnadjustLgthErrorFieldSpecified;
        
        private double travUnadjustedHzArcField;
        
        private bool travUnadjustedHzArcFieldSpecified;
        
        private double travUnadjustedAzField;
        
        private bool travUnadjustedAzFieldSpecified;
        
        private double travBalancedEastField;
        
        private bool travBalancedEastFieldSpecified;
        
        private double travBalancedNorthField;
        
        private bool travBalancedNorthFieldSpecified;
        
        private string travBalanced2DAccField;
        
        private double travBalancedAngMiscField;
        
        private bool travBalancedAngMiscFieldSpecified;
        
        private double travBalancedEastErrorField;
        
        private bool travBalancedEastErrorFieldSpecified;
        
        private double travBalancedDircErrorField;
        
        private bool travBalancedDircErrorFieldSpecified;
        
        private double travBalancedLengthErrorField;
        
        private bool travBalancedLengthErrorFieldSpecified;
        
        private double travBalancedAzField;
        
        private bool travBalancedAzFieldSpecified;
        
        private double travBalancedHzArcField;
        
        private bool travBalancedHzArcFieldSpecified;
        
        private double travAdjustedEastField;
        
        private bool travAdjustedEastFieldSpecified;
        
        private double travAdjustedNorthField;
        
        private bool travAdjustedNorthFieldSpecified;
        
        private double travAdjustedHeightField;
        
        private bool travAdjustedHeightFieldSpecified;
        
        private double travAdjustedDistField;
        
        private bool travAdjustedDistFieldSpecified;
        
        private string travAdjusted1DAccField;
        
        private string travAdjusted2DAccField;
        
        private double travAdjustedAngMiscField;
        
        private bool travAdjustedAngMiscFieldSpecified;
        
        private double travAdjustedEastErrorField;
        
        private bool travAdjustedEastErrorFieldSpecified;
        
        private double travAdjustedNorthErrorField;
        
        private bool travAdjustedNorthErrorFieldSpecified;
        
        private double travAdjustedHgtErrorField;
        
        private bool travAdjustedHgtErrorFieldSpecified;
        
        private double travAdjustedDirectErrorField;
        
        private bool travAdjustedDirectErrorFieldSpecified;
        
        private double travAdjustedLengthErrorField;
        
        private bool travAdjustedLengthErrorFieldSpecified;
        
        private double travAdjustedHzArcField;
        
        private bool travAdjustedHzArcFieldSpecified;
        
        private double trav2DHlmrtScaleFactField;
        
        private bool trav2DHlmrtScaleFactFieldSpecified;
        
        private double trav2DHlmrtRotAngleField;
        
        private bool trav2DHlmrtRotAngleFieldSpecified;
        
        private double trav2DHlmrtEastShftField;
        
        private bool trav2DHlmrtEastShftFieldSpecified;
        
        private double trav2DHlmrtNorthShftField;
        
        private bool trav2DHlmrtNorthShftFieldSpecified;
        
        private double trav2DHlmrtHgtShiftField;
        
        private bool trav2DHlmrtHgtShiftFieldSpecified;
        
        private double travAdjustedAzField;
        
        private bool travAdjustedAzFieldSpecified;
        
        private double travUnadjustedHtDiffField;
        
        private bool travUnadjustedHtDiffFieldSpecified;
        
        private double travAdjustedHtDiffField;
        
        private bool travAdjustedHtDiffFieldSpecified;
        
        private double travHzArcAverageField;
        
        private bool travHzArcAverageFieldSpecified;
        
        private double travHzArcStdDevField;
        
        private bool travHzArcStdDevFieldSpecified;
        
        private double travHzSpreadField;
        
        private bool travHzSpreadFieldSpecified;
        
        private double travVStdDevField;
        
        private bool travVStdDevFieldSpecified;
        
        private double travVSpreadField;
        
        private bool travVSpreadFieldSpecified;
        
        private double travDistStdDevField;
        
        private bool travDistStdDevFieldSpecified;
        
        private double travDistSpreadField;
        
        private bool travDistSpreadFieldSpecified;
        
        private double travHzArcField;
        
        private bool travHzArcFieldSpecified;
        
        private string travFSTypeField;
        
        private string travFixPointIDField;
        
        private string travFace2IDField;
        
        private double travFSAzimuthField;
        
        private bool travFSAzimuthFieldSpecified;
        
        private bool travMainLegField;
        
        private bool travMainLegFieldSpecified;
        
        private string travStatsUsedField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravID {
            get {
                return this.travIDField;
            }
            set {
                this.travIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravDesc {
            get {
                return this.travDescField;
            }
            set {
                this.travDescField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravObserver {
            get {
                return this.travObserverField;
            }
            set {
                this.travObserverField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravStatus {
            get {
                return this.travStatusField;
            }
            set {
                this.travStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool TravClosed {
            get {
                return this.travClosedField;
            }
            set {
                this.travClosedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravClosedSpecified {
            get {
                return this.travClosedFieldSpecified;
            }
            set {
                this.travClosedFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool TravEnded {
            get {
                return this.travEndedField;
            }
            set {
                this.travEndedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravEndedSpecified {
            get {
                return this.travEndedFieldSpecified;
            }
            set {
                this.travEndedFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool TravAdjusted {
            get {
                return this.travAdjustedField;
            }
            set {
                this.travAdjustedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravAdjustedSpecified {
            get {
                return this.travAdjustedFieldSpecified;
            }
            set {
                this.travAdjustedFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool TravMeasCompleted {
            get {
                return this.travMeasCompletedField;
            }
            set {
                this.travMeasCompletedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravMeasCompletedSpecified {
            get {
                return this.travMeasCompletedFieldSpecified;
            }
            set {
                this.travMeasCompletedFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravPointID {
            get {
                return this.travPointIDField;
            }
            set {
                this.travPointIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravPointRole {
            get {
                return this.travPointRoleField;
            }
            set {
                this.travPointRoleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string TravNumberSets {
            get {
                return this.travNumberSetsField;
            }
            set {
                this.travNumberSetsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAllSetsMeanAzimuth {
            get {
                return this.travAllSetsMeanAzimuthField;
            }
            set {
                this.travAllSetsMeanAzimuthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravAllSetsMeanAzimuthSpecified {
            get {
                return this.travAllSetsMeanAzimuthFieldSpecified;
            }
            set {
                this.travAllSetsMeanAzimuthFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAllSetsMeanDist {
            get {
                return this.travAllSetsMeanDistField;
            }
            set {
                this.travAllSetsMeanDistField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravAllSetsMeanDistSpecified {
            get {
                return this.travAllSetsMeanDistFieldSpecified;
            }
            set {
                this.travAllSetsMeanDistFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAllSetsMeanHz {
            get {
                return this.travAllSetsMeanHzField;
            }
            set {
                this.travAllSetsMeanHzField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravAllSetsMeanHzSpecified {
            get {
                return this.travAllSetsMeanHzFieldSpecified;
            }
            set {
                this.travAllSetsMeanHzFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAllSetsMeanVert {
            get {
                return this.travAllSetsMeanVertField;
            }
            set {
                this.travAllSetsMeanVertField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravAllSetsMeanVertSpecified {
            get {
                return this.travAllSetsMeanVertFieldSpecified;
            }
            set {
                this.travAllSetsMeanVertFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravClosed1DAcc {
            get {
                return this.travClosed1DAccField;
            }
            set {
                this.travClosed1DAccField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravClosed2DAcc {
            get {
                return this.travClosed2DAccField;
            }
            set {
                this.travClosed2DAccField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravClosedAngMisc {
            get {
                return this.travClosedAngMiscField;
            }
            set {
                this.travClosedAngMiscField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravClosedAngMiscSpecified {
            get {
                return this.travClosedAngMiscFieldSpecified;
            }
            set {
                this.travClosedAngMiscFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravClosedEastError {
            get {
                return this.travClosedEastErrorField;
            }
            set {
                this.travClosedEastErrorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravClosedEastErrorSpecified {
            get {
                return this.travClosedEastErrorFieldSpecified;
            }
            set {
                this.travClosedEastErrorFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravClosedNorthError {
            get {
                return this.travClosedNorthErrorField;
            }
            set {
                this.travClosedNorthErrorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravClosedNorthErrorSpecified {
            get {
                return this.travClosedNorthErrorFieldSpecified;
            }
            set {
                this.travClosedNorthErrorFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravClosedHeightError {
            get {
                return this.travClosedHeightErrorField;
            }
            set {
                this.travClosedHeightErrorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravClosedHeightErrorSpecified {
            get {
                return this.travClosedHeightErrorFieldSpecified;
            }
            set {
                this.travClosedHeightErrorFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravClosedDircError {
            get {
                return this.travClosedDircErrorField;
            }
            set {
                this.travClosedDircErrorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravClosedDircErrorSpecified {
            get {
                return this.travClosedDircErrorFieldSpecified;
            }
            set {
                this.travClosedDircErrorFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravClosedLengthError {
            get {
                return this.travClosedLengthErrorField;
            }
            set {
                this.travClosedLengthErrorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravClosedLengthErrorSpecified {
            get {
                return this.travClosedLengthErrorFieldSpecified;
            }
            set {
                this.travClosedLengthErrorFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravClosedTotalDist {
            get {
                return this.travClosedTotalDistField;
            }
            set {
                this.travClosedTotalDistField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravClosedTotalDistSpecified {
            get {
                return this.travClosedTotalDistFieldSpecified;
            }
            set {
                this.travClosedTotalDistFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravDataJobName {
            get {
                return this.travDataJobNameField;
            }
            set {
                this.travDataJobNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string TravSetupsNumber {
            get {
                return this.travSetupsNumberField;
            }
            set {
                this.travSetupsNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravTPSSetupID {
            get {
                return this.travTPSSetupIDField;
            }
            set {
                this.travTPSSetupIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravStartStationID {
            get {
                return this.travStartStationIDField;
            }
            set {
                this.travStartStationIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravEndStationID {
            get {
                return this.travEndStationIDField;
            }
            set {
                this.travEndStationIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravStartAzimuth {
            get {
                return this.travStartAzimuthField;
            }
            set {
                this.travStartAzimuthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravStartAzimuthSpecified {
            get {
                return this.travStartAzimuthFieldSpecified;
            }
            set {
                this.travStartAzimuthFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravEndAzimuth {
            get {
                return this.travEndAzimuthField;
            }
            set {
                this.travEndAzimuthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravEndAzimuthSpecified {
            get {
                return this.travEndAzimuthFieldSpecified;
            }
            set {
                this.travEndAzimuthFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravHzAdjustMethod {
            get {
                return this.travHzAdjustMethodField;
            }
            set {
                this.travHzAdjustMethodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravVertAdjustMethod {
            get {
                return this.travVertAdjustMethodField;
            }
            set {
                this.travVertAdjustMethodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravAnglAdjustMethod {
            get {
                return this.travAnglAdjustMethodField;
            }
            set {
                this.travAnglAdjustMethodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravStartAzimuthPointID {
            get {
                return this.travStartAzimuthPointIDField;
            }
            set {
                this.travStartAzimuthPointIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravEndAzimuthPointID {
            get {
                return this.travEndAzimuthPointIDField;
            }
            set {
                this.travEndAzimuthPointIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravUnadjustedEast {
            get {
                return this.travUnadjustedEastField;
            }
            set {
                this.travUnadjustedEastField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravUnadjustedEastSpecified {
            get {
                return this.travUnadjustedEastFieldSpecified;
            }
            set {
                this.travUnadjustedEastFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravUnadjustedNorth {
            get {
                return this.travUnadjustedNorthField;
            }
            set {
                this.travUnadjustedNorthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravUnadjustedNorthSpecified {
            get {
                return this.travUnadjustedNorthFieldSpecified;
            }
            set {
                this.travUnadjustedNorthFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravUnadjustedHt {
            get {
                return this.travUnadjustedHtField;
            }
            set {
                this.travUnadjustedHtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravUnadjustedHtSpecified {
            get {
                return this.travUnadjustedHtFieldSpecified;
            }
            set {
                this.travUnadjustedHtFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravUnadjustedDist {
            get {
                return this.travUnadjustedDistField;
            }
            set {
                this.travUnadjustedDistField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravUnadjustedDistSpecified {
            get {
                return this.travUnadjustedDistFieldSpecified;
            }
            set {
                this.travUnadjustedDistFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravUnadjust1DAcc {
            get {
                return this.travUnadjust1DAccField;
            }
            set {
                this.travUnadjust1DAccField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravUnadjust2DAcc {
            get {
                return this.travUnadjust2DAccField;
            }
            set {
                this.travUnadjust2DAccField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravUnadjustAngMisc {
            get {
                return this.travUnadjustAngMiscField;
            }
            set {
                this.travUnadjustAngMiscField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravUnadjustAngMiscSpecified {
            get {
                return this.travUnadjustAngMiscFieldSpecified;
            }
            set {
                this.travUnadjustAngMiscFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravUnadjustEastError {
            get {
                return this.travUnadjustEastErrorField;
            }
            set {
                this.travUnadjustEastErrorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravUnadjustEastErrorSpecified {
            get {
                return this.travUnadjustEastErrorFieldSpecified;
            }
            set {
                this.travUnadjustEastErrorFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravUnadjustNorthError {
            get {
                return this.travUnadjustNorthErrorField;
            }
            set {
                this.travUnadjustNorthErrorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravUnadjustNorthErrorSpecified {
            get {
                return this.travUnadjustNorthErrorFieldSpecified;
            }
            set {
                this.travUnadjustNorthErrorFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravUnadjustHgtError {
            get {
                return this.travUnadjustHgtErrorField;
            }
            set {
                this.travUnadjustHgtErrorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravUnadjustHgtErrorSpecified {
            get {
                return this.travUnadjustHgtErrorFieldSpecified;
            }
            set {
                this.travUnadjustHgtErrorFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravUnadjustDircError {
            get {
                return this.travUnadjustDircErrorField;
            }
            set {
                this.travUnadjustDircErrorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravUnadjustDircErrorSpecified {
            get {
                return this.travUnadjustDircErrorFieldSpecified;
            }
            set {
                this.travUnadjustDircErrorFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravUnadjustLgthError {
            get {
                return this.travUnadjustLgthErrorField;
            }
            set {
                this.travUnadjustLgthErrorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravUnadjustLgthErrorSpecified {
            get {
                return this.travUnadjustLgthErrorFieldSpecified;
            }
            set {
                this.travUnadjustLgthErrorFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravUnadjustedHzArc {
            get {
                return this.travUnadjustedHzArcField;
            }
            set {
                this.travUnadjustedHzArcField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravUnadjustedHzArcSpecified {
            get {
                return this.travUnadjustedHzArcFieldSpecified;
            }
            set {
                this.travUnadjustedHzArcFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravUnadjustedAz {
            get {
                return this.travUnadjustedAzField;
            }
            set {
                this.travUnadjustedAzField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravUnadjustedAzSpecified {
            get {
                return this.travUnadjustedAzFieldSpecified;
            }
            set {
                this.travUnadjustedAzFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravBalancedEast {
            get {
                return this.travBalancedEastField;
            }
            set {
                this.travBalancedEastField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravBalancedEastSpecified {
            get {
                return this.travBalancedEastFieldSpecified;
            }
            set {
                this.travBalancedEastFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravBalancedNorth {
            get {
                return this.travBalancedNorthField;
            }
            set {
                this.travBalancedNorthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravBalancedNorthSpecified {
            get {
                return this.travBalancedNorthFieldSpecified;
            }
            set {
                this.travBalancedNorthFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravBalanced2DAcc {
            get {
                return this.travBalanced2DAccField;
            }
            set {
                this.travBalanced2DAccField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravBalancedAngMisc {
            get {
                return this.travBalancedAngMiscField;
            }
            set {
                this.travBalancedAngMiscField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravBalancedAngMiscSpecified {
            get {
                return this.travBalancedAngMiscFieldSpecified;
            }
            set {
                this.travBalancedAngMiscFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravBalancedEastError {
            get {
                return this.travBalancedEastErrorField;
            }
            set {
                this.travBalancedEastErrorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravBalancedEastErrorSpecified {
            get {
                return this.travBalancedEastErrorFieldSpecified;
            }
            set {
                this.travBalancedEastErrorFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravBalancedDircError {
            get {
                return this.travBalancedDircErrorField;
            }
            set {
                this.travBalancedDircErrorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravBalancedDircErrorSpecified {
            get {
                return this.travBalancedDircErrorFieldSpecified;
            }
            set {
                this.travBalancedDircErrorFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravBalancedLengthError {
            get {
                return this.travBalancedLengthErrorField;
            }
            set {
                this.travBalancedLengthErrorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravBalancedLengthErrorSpecified {
            get {
                return this.travBalancedLengthErrorFieldSpecified;
            }
            set {
                this.travBalancedLengthErrorFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravBalancedAz {
            get {
                return this.travBalancedAzField;
            }
            set {
                this.travBalancedAzField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravBalancedAzSpecified {
            get {
                return this.travBalancedAzFieldSpecified;
            }
            set {
                this.travBalancedAzFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravBalancedHzArc {
            get {
                return this.travBalancedHzArcField;
            }
            set {
                this.travBalancedHzArcField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravBalancedHzArcSpecified {
            get {
                return this.travBalancedHzArcFieldSpecified;
            }
            set {
                this.travBalancedHzArcFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAdjustedEast {
            get {
                return this.travAdjustedEastField;
            }
            set {
                this.travAdjustedEastField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravAdjustedEastSpecified {
            get {
                return this.travAdjustedEastFieldSpecified;
            }
            set {
                this.travAdjustedEastFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAdjustedNorth {
            get {
                return this.travAdjustedNorthField;
            }
            set {
                this.travAdjustedNorthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravAdjustedNorthSpecified {
            get {
                return this.travAdjustedNorthFieldSpecified;
            }
            set {
                this.travAdjustedNorthFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAdjustedHeight {
            get {
                return this.travAdjustedHeightField;
            }
            set {
                this.travAdjustedHeightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravAdjustedHeightSpecified {
            get {
                return this.travAdjustedHeightFieldSpecified;
            }
            set {
                this.travAdjustedHeightFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAdjustedDist {
            get {
                return this.travAdjustedDistField;
            }
            set {
                this.travAdjustedDistField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravAdjustedDistSpecified {
            get {
                return this.travAdjustedDistFieldSpecified;
            }
            set {
                this.travAdjustedDistFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravAdjusted1DAcc {
            get {
                return this.travAdjusted1DAccField;
            }
            set {
                this.travAdjusted1DAccField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravAdjusted2DAcc {
            get {
                return this.travAdjusted2DAccField;
            }
            set {
                this.travAdjusted2DAccField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAdjustedAngMisc {
            get {
                return this.travAdjustedAngMiscField;
            }
            set {
                this.travAdjustedAngMiscField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravAdjustedAngMiscSpecified {
            get {
                return this.travAdjustedAngMiscFieldSpecified;
            }
            set {
                this.travAdjustedAngMiscFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAdjustedEastError {
            get {
                return this.travAdjustedEastErrorField;
            }
            set {
                this.travAdjustedEastErrorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravAdjustedEastErrorSpecified {
            get {
                return this.travAdjustedEastErrorFieldSpecified;
            }
            set {
                this.travAdjustedEastErrorFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAdjustedNorthError {
            get {
                return this.travAdjustedNorthErrorField;
            }
            set {
                this.travAdjustedNorthErrorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravAdjustedNorthErrorSpecified {
            get {
                return this.travAdjustedNorthErrorFieldSpecified;
            }
            set {
                this.travAdjustedNorthErrorFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAdjustedHgtError {
            get {
                return this.travAdjustedHgtErrorField;
            }
            set {
                this.travAdjustedHgtErrorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravAdjustedHgtErrorSpecified {
            get {
                return this.travAdjustedHgtErrorFieldSpecified;
            }
            set {
                this.travAdjustedHgtErrorFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAdjustedDirectError {
            get {
                return this.travAdjustedDirectErrorField;
            }
            set {
                this.travAdjustedDirectErrorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravAdjustedDirectErrorSpecified {
            get {
                return this.travAdjustedDirectErrorFieldSpecified;
            }
            set {
                this.travAdjustedDirectErrorFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAdjustedLengthError {
            get {
                return this.travAdjustedLengthErrorField;
            }
            set {
                this.travAdjustedLengthErrorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravAdjustedLengthErrorSpecified {
            get {
                return this.travAdjustedLengthErrorFieldSpecified;
            }
            set {
                this.travAdjustedLengthErrorFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAdjustedHzArc {
            get {
                return this.travAdjustedHzArcField;
            }
            set {
                this.travAdjustedHzArcField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravAdjustedHzArcSpecified {
            get {
                return this.travAdjustedHzArcFieldSpecified;
            }
            set {
                this.travAdjustedHzArcFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Trav2DHlmrtScaleFact {
            get {
                return this.trav2DHlmrtScaleFactField;
            }
            set {
                this.trav2DHlmrtScaleFactField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Trav2DHlmrtScaleFactSpecified {
            get {
                return this.trav2DHlmrtScaleFactFieldSpecified;
            }
            set {
                this.trav2DHlmrtScaleFactFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Trav2DHlmrtRotAngle {
            get {
                return this.trav2DHlmrtRotAngleField;
            }
            set {
                this.trav2DHlmrtRotAngleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Trav2DHlmrtRotAngleSpecified {
            get {
                return this.trav2DHlmrtRotAngleFieldSpecified;
            }
            set {
                this.trav2DHlmrtRotAngleFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Trav2DHlmrtEastShft {
            get {
                return this.trav2DHlmrtEastShftField;
            }
            set {
                this.trav2DHlmrtEastShftField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Trav2DHlmrtEastShftSpecified {
            get {
                return this.trav2DHlmrtEastShftFieldSpecified;
            }
            set {
                this.trav2DHlmrtEastShftFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Trav2DHlmrtNorthShft {
            get {
                return this.trav2DHlmrtNorthShftField;
            }
            set {
                this.trav2DHlmrtNorthShftField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Trav2DHlmrtNorthShftSpecified {
            get {
                return this.trav2DHlmrtNorthShftFieldSpecified;
            }
            set {
                this.trav2DHlmrtNorthShftFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Trav2DHlmrtHgtShift {
            get {
                return this.trav2DHlmrtHgtShiftField;
            }
            set {
                this.trav2DHlmrtHgtShiftField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Trav2DHlmrtHgtShiftSpecified {
            get {
                return this.trav2DHlmrtHgtShiftFieldSpecified;
            }
            set {
                this.trav2DHlmrtHgtShiftFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAdjustedAz {
            get {
                return this.travAdjustedAzField;
            }
            set {
                this.travAdjustedAzField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravAdjustedAzSpecified {
            get {
                return this.travAdjustedAzFieldSpecified;
            }
            set {
                this.travAdjustedAzFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravUnadjustedHtDiff {
            get {
                return this.travUnadjustedHtDiffField;
            }
            set {
                this.travUnadjustedHtDiffField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravUnadjustedHtDiffSpecified {
            get {
                return this.travUnadjustedHtDiffFieldSpecified;
            }
            set {
                this.travUnadjustedHtDiffFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAdjustedHtDiff {
            get {
                return this.travAdjustedHtDiffField;
            }
            set {
                this.travAdjustedHtDiffField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravAdjustedHtDiffSpecified {
            get {
                return this.travAdjustedHtDiffFieldSpecified;
            }
            set {
                this.travAdjustedHtDiffFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravHzArcAverage {
            get {
                return this.travHzArcAverageField;
            }
            set {
                this.travHzArcAverageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravHzArcAverageSpecified {
            get {
                return this.travHzArcAverageFieldSpecified;
            }
            set {
                this.travHzArcAverageFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravHzArcStdDev {
            get {
                return this.travHzArcStdDevField;
            }
            set {
                this.travHzArcStdDevField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravHzArcStdDevSpecified {
            get {
                return this.travHzArcStdDevFieldSpecified;
            }
            set {
                this.travHzArcStdDevFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravHzSpread {
            get {
                return this.travHzSpreadField;
            }
            set {
                this.travHzSpreadField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravHzSpreadSpecified {
            get {
                return this.travHzSpreadFieldSpecified;
            }
            set {
                this.travHzSpreadFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravVStdDev {
            get {
                return this.travVStdDevField;
            }
            set {
                this.travVStdDevField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravVStdDevSpecified {
            get {
                return this.travVStdDevFieldSpecified;
            }
            set {
                this.travVStdDevFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravVSpread {
            get {
                return this.travVSpreadField;
            }
            set {
                this.travVSpreadField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravVSpreadSpecified {
            get {
                return this.travVSpreadFieldSpecified;
            }
            set {
                this.travVSpreadFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravDistStdDev {
            get {
                return this.travDistStdDevField;
            }
            set {
                this.travDistStdDevField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravDistStdDevSpecified {
            get {
                return this.travDistStdDevFieldSpecified;
            }
            set {
                this.travDistStdDevFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravDistSpread {
            get {
                return this.travDistSpreadField;
            }
            set {
                this.travDistSpreadField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravDistSpreadSpecified {
            get {
                return this.travDistSpreadFieldSpecified;
            }
            set {
                this.travDistSpreadFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravHzArc {
            get {
                return this.travHzArcField;
            }
            set {
                this.travHzArcField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravHzArcSpecified {
            get {
                return this.travHzArcFieldSpecified;
            }
            set {
                this.travHzArcFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravFSType {
            get {
                return this.travFSTypeField;
            }
            set {
                this.travFSTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravFixPointID {
            get {
                return this.travFixPointIDField;
            }
            set {
                this.travFixPointIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravFace2ID {
            get {
                return this.travFace2IDField;
            }
            set {
                this.travFace2IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravFSAzimuth {
            get {
                return this.travFSAzimuthField;
            }
            set {
                this.travFSAzimuthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravFSAzimuthSpecified {
            get {
                return this.travFSAzimuthFieldSpecified;
            }
            set {
                this.travFSAzimuthFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool TravMainLeg {
            get {
                return this.travMainLegField;
            }
            set {
                this.travMainLegField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravMainLegSpecified {
            get {
                return this.travMainLegFieldSpecified;
            }
            set {
                this.travMainLegFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravStatsUsed {
            get {
                return this.travStatsUsedField;
            }
            set {
                this.travStatsUsedField = value;
            }
        }
    }
}
