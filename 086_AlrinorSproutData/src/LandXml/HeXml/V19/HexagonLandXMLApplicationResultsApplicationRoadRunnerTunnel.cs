namespace Alrinor.Sprout.Data.LandXml.HeXml.V19 {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HexagonLandXMLApplicationResultsApplicationRoadRunnerTunnel : RoadRunnerCommon {
        
        private string rRTunnelJobNameField;
        
        private double tunnelCrossSectionShiftField;
        
        private bool tunnelCrossSectionShiftFieldSpecified;
        
        private double tunnelShiftAppliedField;
        
        private bool tunnelShiftAppliedFieldSpecified;
        
        private double tunnelShiftField;
        
        private bool tunnelShiftFieldSpecified;
        
        private double tunnelHzShiftEndField;
        
        private bool tunnelHzShiftEndFieldSpecified;
        
        private double tunnelChainageBeginShiftField;
        
        private bool tunnelChainageBeginShiftFieldSpecified;
        
        private double tunnelChainageEndShiftField;
        
        private bool tunnelChainageEndShiftFieldSpecified;
        
        private string tunnelInputMethodField;
        
        private double tunnelAppliedReflRadiusField;
        
        private bool tunnelAppliedReflRadiusFieldSpecified;
        
        private double tunnelReflRadiusField;
        
        private bool tunnelReflRadiusFieldSpecified;
        
        private double tunnelAppliedJumboGuidField;
        
        private bool tunnelAppliedJumboGuidFieldSpecified;
        
        private double tunnelJumboLengthField;
        
        private bool tunnelJumboLengthFieldSpecified;
        
        private double tunnelJumboLengthToleranceField;
        
        private bool tunnelJumboLengthToleranceFieldSpecified;
        
        private double tunnelJumboDrillLengthField;
        
        private bool tunnelJumboDrillLengthFieldSpecified;
        
        private double tunnelCheckJumboPosField;
        
        private bool tunnelCheckJumboPosFieldSpecified;
        
        private string tunnelScanTaskField;
        
        private double tunnelScanIntervalField;
        
        private bool tunnelScanIntervalFieldSpecified;
        
        private string tunnelScanHandleOnField;
        
        private string tunnelScanHandleTField;
        
        private string tunnelScanModeField;
        
        private string tunnelSetoutTypeField;
        
        private string tunnelStringLineProfBackField;
        
        private string tunnelStringLineProfAheadField;
        
        private string tunnelTaskField;
        
        private string tunnelTaskNameField;
        
        private string tunnelShiftTaskField;
        
        private string tunnelLimitIDField;
        
        private double tunnelAngleStartField;
        
        private bool tunnelAngleStartFieldSpecified;
        
        private double tunnelAngleEndField;
        
        private bool tunnelAngleEndFieldSpecified;
        
        private string tunnelMeasStatusField;
        
        private string tunnelRefCentrelineField;
        
        private double tunnelAngleIncrementField;
        
        private bool tunnelAngleIncrementFieldSpecified;
        
        private double tunnelDistanceIncrementField;
        
        private bool tunnelDistanceIncrementFieldSpecified;
        
        private double tunnelMeasStartPointField;
        
        private bool tunnelMeasStartPointFieldSpecified;
        
        private double tunnelOffsetStartPointField;
        
        private bool tunnelOffsetStartPointFieldSpecified;
        
        private double tunnelHeightDiffStartPointField;
        
        private bool tunnelHeightDiffStartPointFieldSpecified;
        
        private double tunnelMeasuredEndPointField;
        
        private bool tunnelMeasuredEndPointFieldSpecified;
        
        private double tunnelOffsetEndPointField;
        
        private bool tunnelOffsetEndPointFieldSpecified;
        
        private double tunnelHeightDiffEndPointField;
        
        private bool tunnelHeightDiffEndPointFieldSpecified;
        
        private double tunnelChainageSquareVertAlignmentField;
        
        private bool tunnelChainageSquareVertAlignmentFieldSpecified;
        
        private double tunnelDistAlongProfileField;
        
        private bool tunnelDistAlongProfileFieldSpecified;
        
        private double tunnelScanChainLimitField;
        
        private bool tunnelScanChainLimitFieldSpecified;
        
        private double tunnelChainProfileField;
        
        private bool tunnelChainProfileFieldSpecified;
        
        private double tunnelJumboHzAngCorrectionField;
        
        private bool tunnelJumboHzAngCorrectionFieldSpecified;
        
        private double tunnelVertAngCorrectionField;
        
        private bool tunnelVertAngCorrectionFieldSpecified;
        
        private double tunnelProfileOffsetField;
        
        private bool tunnelProfileOffsetFieldSpecified;
        
        private double tunnelActDistProfileField;
        
        private bool tunnelActDistProfileFieldSpecified;
        
        private double tunnelActVosRotPntCtlField;
        
        private bool tunnelActVosRotPntCtlFieldSpecified;
        
        private double tunnelActHosRotPointCtlField;
        
        private bool tunnelActHosRotPointCtlFieldSpecified;
        
        private double tunnelIntervalBetweenPointsField;
        
        private bool tunnelIntervalBetweenPointsFieldSpecified;
        
        private double tunnelBackDistanceField;
        
        private bool tunnelBackDistanceFieldSpecified;
        
        private double tunnelBackIntervalField;
        
        private bool tunnelBackIntervalFieldSpecified;
        
        private double tunnelForwardDistanceField;
        
        private bool tunnelForwardDistanceFieldSpecified;
        
        private double tunnelForwardIntervalField;
        
        private bool tunnelForwardIntervalFieldSpecified;
        
        private double tunnelBailoutChainageField;
        
        private bool tunnelBailoutChainageFieldSpecified;
        
        private double tunnelDeltaSurfaceField;
        
        private bool tunnelDeltaSurfaceFieldSpecified;
        
        private double tunnelReflectorRadField;
        
        private bool tunnelReflectorRadFieldSpecified;
        
        private double tunnelStkFacePntActField;
        
        private bool tunnelStkFacePntActFieldSpecified;
        
        private double roadVerticalAlignmentSquareOffsetField;
        
        private bool roadVerticalAlignmentSquareOffsetFieldSpecified;
        
        private double roadLengthVerticalAlignmentField;
        
        private bool roadLengthVerticalAlignmentFieldSpecified;
        
        private double tunnelChainageVerticalField;
        
        private bool tunnelChainageVerticalFieldSpecified;
        
        private double tunnelChainageTiltedField;
        
        private bool tunnelChainageTiltedFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRTunnelJobName {
            get {
                return this.rRTunnelJobNameField;
            }
            set {
                this.rRTunnelJobNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelCrossSectionShift {
            get {
                return this.tunnelCrossSectionShiftField;
            }
            set {
                this.tunnelCrossSectionShiftField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelCrossSectionShiftSpecified {
            get {
                return this.tunnelCrossSectionShiftFieldSpecified;
            }
            set {
                this.tunnelCrossSectionShiftFieldSpecified = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelShiftApplied {
            get {
                return this.tunnelShiftAppliedField;
            }
            set {
                this.tunnelShiftAppliedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelShiftAppliedSpecified {
            get {
                return this.tunnelShiftAppliedFieldSpecified;
            }
            set {
                this.tunnelShiftAppliedFieldSpecified = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelShift {
            get {
                return this.tunnelShiftField;
            }
            set {
                this.tunnelShiftField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelShiftSpecified {
            get {
                return this.tunnelShiftFieldSpecified;
            }
            set {
                this.tunnelShiftFieldSpecified = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelHzShiftEnd {
            get {
                return this.tunnelHzShiftEndField;
            }
            set {
                this.tunnelHzShiftEndField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelHzShiftEndSpecified {
            get {
                return this.tunnelHzShiftEndFieldSpecified;
            }
            set {
                this.tunnelHzShiftEndFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelChainageBeginShift {
            get {
                return this.tunnelChainageBeginShiftField;
            }
            set {
                this.tunnelChainageBeginShiftField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelChainageBeginShiftSpecified {
            get {
                return this.tunnelChainageBeginShiftFieldSpecified;
            }
            set {
                this.tunnelChainageBeginShiftFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelChainageEndShift {
            get {
                return this.tunnelChainageEndShiftField;
            }
            set {
                this.tunnelChainageEndShiftField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelChainageEndShiftSpecified {
            get {
                return this.tunnelChainageEndShiftFieldSpecified;
            }
            set {
                this.tunnelChainageEndShiftFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TunnelInputMethod {
            get {
                return this.tunnelInputMethodField;
            }
            set {
                this.tunnelInputMethodField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelAppliedReflRadius {
            get {
                return this.tunnelAppliedReflRadiusField;
            }
            set {
                this.tunnelAppliedReflRadiusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelAppliedReflRadiusSpecified {
            get {
                return this.tunnelAppliedReflRadiusFieldSpecified;
            }
            set {
                this.tunnelAppliedReflRadiusFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelReflRadius {
            get {
                return this.tunnelReflRadiusField;
            }
            set {
                this.tunnelReflRadiusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelReflRadiusSpecified {
            get {
                return this.tunnelReflRadiusFieldSpecified;
            }
            set {
                this.tunnelReflRadiusFieldSpecified = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelAppliedJumboGuid {
            get {
                return this.tunnelAppliedJumboGuidField;
            }
            set {
                this.tunnelAppliedJumboGuidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelAppliedJumboGuidSpecified {
            get {
                return this.tunnelAppliedJumboGuidFieldSpecified;
            }
            set {
                this.tunnelAppliedJumboGuidFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelJumboLength {
            get {
                return this.tunnelJumboLengthField;
            }
            set {
                this.tunnelJumboLengthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelJumboLengthSpecified {
            get {
                return this.tunnelJumboLengthFieldSpecified;
            }
            set {
                this.tunnelJumboLengthFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelJumboLengthTolerance {
            get {
                return this.tunnelJumboLengthToleranceField;
            }
            set {
                this.tunnelJumboLengthToleranceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelJumboLengthToleranceSpecified {
            get {
                return this.tunnelJumboLengthToleranceFieldSpecified;
            }
            set {
                this.tunnelJumboLengthToleranceFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelJumboDrillLength {
            get {
                return this.tunnelJumboDrillLengthField;
            }
            set {
                this.tunnelJumboDrillLengthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelJumboDrillLengthSpecified {
            get {
                return this.tunnelJumboDrillLengthFieldSpecified;
            }
            set {
                this.tunnelJumboDrillLengthFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelCheckJumboPos {
            get {
                return this.tunnelCheckJumboPosField;
            }
            set {
                this.tunnelCheckJumboPosField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelCheckJumboPosSpecified {
            get {
                return this.tunnelCheckJumboPosFieldSpecified;
            }
            set {
                this.tunnelCheckJumboPosFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TunnelScanTask {
            get {
                return this.tunnelScanTaskField;
            }
            set {
                this.tunnelScanTaskField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelScanInterval {
            get {
                return this.tunnelScanIntervalField;
            }
            set {
                this.tunnelScanIntervalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelScanIntervalSpecified {
            get {
                return this.tunnelScanIntervalFieldSpecified;
            }
            set {
                this.tunnelScanIntervalFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TunnelScanHandleOn {
            get {
                return this.tunnelScanHandleOnField;
            }
            set {
                this.tunnelScanHandleOnField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TunnelScanHandleT {
            get {
                return this.tunnelScanHandleTField;
            }
            set {
                this.tunnelScanHandleTField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TunnelScanMode {
            get {
                return this.tunnelScanModeField;
            }
            set {
                this.tunnelScanModeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TunnelSetoutType {
            get {
                return this.tunnelSetoutTypeField;
            }
            set {
                this.tunnelSetoutTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TunnelStringLineProfBack {
            get {
                return this.tunnelStringLineProfBackField;
            }
            set {
                this.tunnelStringLineProfBackField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TunnelStringLineProfAhead {
            get {
                return this.tunnelStringLineProfAheadField;
            }
            set {
                this.tunnelStringLineProfAheadField = value;
            }
        }
        
         /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TunnelTask {
            get {
                return this.tunnelTaskField;
            }
            set {
                this.tunnelTaskField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TunnelTaskName {
            get {
                return this.tunnelTaskNameField;
            }
            set {
                this.tunnelTaskNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TunnelShiftTask {
            get {
                return this.tunnelShiftTaskField;
            }
            set {
                this.tunnelShiftTaskField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TunnelLimitID {
            get {
                return this.tunnelLimitIDField;
            }
            set {
                this.tunnelLimitIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelAngleStart {
            get {
                return this.tunnelAngleStartField;
            }
            set {
                this.tunnelAngleStartField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelAngleStartSpecified {
            get {
                return this.tunnelAngleStartFieldSpecified;
            }
            set {
                this.tunnelAngleStartFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelAngleEnd {
            get {
                return this.tunnelAngleEndField;
            }
            set {
                this.tunnelAngleEndField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelAngleEndSpecified {
            get {
                return this.tunnelAngleEndFieldSpecified;
            }
            set {
                this.tunnelAngleEndFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TunnelMeasStatus {
            get {
                return this.tunnelMeasStatusField;
            }
            set {
                this.tunnelMeasStatusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TunnelRefCentreline {
            get {
                return this.tunnelRefCentrelineField;
            }
            set {
                this.tunnelRefCentrelineField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelAngleIncrement {
            get {
                return this.tunnelAngleIncrementField;
            }
            set {
                this.tunnelAngleIncrementField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelAngleIncrementSpecified {
            get {
                return this.tunnelAngleIncrementFieldSpecified;
            }
            set {
                this.tunnelAngleIncrementFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelDistanceIncrement {
            get {
                return this.tunnelDistanceIncrementField;
            }
            set {
                this.tunnelDistanceIncrementField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelDistanceIncrementSpecified {
            get {
                return this.tunnelDistanceIncrementFieldSpecified;
            }
            set {
                this.tunnelDistanceIncrementFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelMeasStartPoint {
            get {
                return this.tunnelMeasStartPointField;
            }
            set {
                this.tunnelMeasStartPointField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelMeasStartPointSpecified {
            get {
                return this.tunnelMeasStartPointFieldSpecified;
            }
            set {
                this.tunnelMeasStartPointFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelOffsetStartPoint {
            get {
                return this.tunnelOffsetStartPointField;
            }
            set {
                this.tunnelOffsetStartPointField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelOffsetStartPointSpecified {
            get {
                return this.tunnelOffsetStartPointFieldSpecified;
            }
            set {
                this.tunnelOffsetStartPointFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelHeightDiffStartPoint {
            get {
                return this.tunnelHeightDiffStartPointField;
            }
            set {
                this.tunnelHeightDiffStartPointField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelHeightDiffStartPointSpecified {
            get {
                return this.tunnelHeightDiffStartPointFieldSpecified;
            }
            set {
                this.tunnelHeightDiffStartPointFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelMeasuredEndPoint {
            get {
                return this.tunnelMeasuredEndPointField;
            }
            set {
                this.tunnelMeasuredEndPointField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelMeasuredEndPointSpecified {
            get {
                return this.tunnelMeasuredEndPointFieldSpecified;
            }
            set {
                this.tunnelMeasuredEndPointFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelOffsetEndPoint {
            get {
                return this.tunnelOffsetEndPointField;
            }
            set {
                this.tunnelOffsetEndPointField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelOffsetEndPointSpecified {
            get {
                return this.tunnelOffsetEndPointFieldSpecified;
            }
            set {
                this.tunnelOffsetEndPointFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelHeightDiffEndPoint {
            get {
                return this.tunnelHeightDiffEndPointField;
            }
            set {
                this.tunnelHeightDiffEndPointField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelHeightDiffEndPointSpecified {
            get {
                return this.tunnelHeightDiffEndPointFieldSpecified;
            }
            set {
                this.tunnelHeightDiffEndPointFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelChainageSquareVertAlignment {
            get {
                return this.tunnelChainageSquareVertAlignmentField;
            }
            set {
                this.tunnelChainageSquareVertAlignmentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelChainageSquareVertAlignmentSpecified {
            get {
                return this.tunnelChainageSquareVertAlignmentFieldSpecified;
            }
            set {
                this.tunnelChainageSquareVertAlignmentFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelDistAlongProfile {
            get {
                return this.tunnelDistAlongProfileField;
            }
            set {
                this.tunnelDistAlongProfileField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelDistAlongProfileSpecified {
            get {
                return this.tunnelDistAlongProfileFieldSpecified;
            }
            set {
                this.tunnelDistAlongProfileFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelScanChainLimit {
            get {
                return this.tunnelScanChainLimitField;
            }
            set {
                this.tunnelScanChainLimitField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelScanChainLimitSpecified {
            get {
                return this.tunnelScanChainLimitFieldSpecified;
            }
            set {
                this.tunnelScanChainLimitFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelChainProfile {
            get {
                return this.tunnelChainProfileField;
            }
            set {
                this.tunnelChainProfileField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelChainProfileSpecified {
            get {
                return this.tunnelChainProfileFieldSpecified;
            }
            set {
                this.tunnelChainProfileFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelJumboHzAngCorrection {
            get {
                return this.tunnelJumboHzAngCorrectionField;
            }
            set {
                this.tunnelJumboHzAngCorrectionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelJumboHzAngCorrectionSpecified {
            get {
                return this.tunnelJumboHzAngCorrectionFieldSpecified;
            }
            set {
                this.tunnelJumboHzAngCorrectionFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelVertAngCorrection {
            get {
                return this.tunnelVertAngCorrectionField;
            }
            set {
                this.tunnelVertAngCorrectionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelVertAngCorrectionSpecified {
            get {
                return this.tunnelVertAngCorrectionFieldSpecified;
            }
            set {
                this.tunnelVertAngCorrectionFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelProfileOffset {
            get {
                return this.tunnelProfileOffsetField;
            }
            set {
                this.tunnelProfileOffsetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelProfileOffsetSpecified {
            get {
                return this.tunnelProfileOffsetFieldSpecified;
            }
            set {
                this.tunnelProfileOffsetFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelActDistProfile {
            get {
                return this.tunnelActDistProfileField;
            }
            set {
                this.tunnelActDistProfileField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelActDistProfileSpecified {
            get {
                return this.tunnelActDistProfileFieldSpecified;
            }
            set {
                this.tunnelActDistProfileFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelActVosRotPntCtl {
            get {
                return this.tunnelActVosRotPntCtlField;
            }
            set {
                this.tunnelActVosRotPntCtlField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelActVosRotPntCtlSpecified {
            get {
                return this.tunnelActVosRotPntCtlFieldSpecified;
            }
            set {
                this.tunnelActVosRotPntCtlFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelActHosRotPointCtl {
            get {
                return this.tunnelActHosRotPointCtlField;
            }
            set {
                this.tunnelActHosRotPointCtlField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelActHosRotPointCtlSpecified {
            get {
                return this.tunnelActHosRotPointCtlFieldSpecified;
            }
            set {
                this.tunnelActHosRotPointCtlFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelIntervalBetweenPoints {
            get {
                return this.tunnelIntervalBetweenPointsField;
            }
            set {
                this.tunnelIntervalBetweenPointsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelIntervalBetweenPointsSpecified {
            get {
                return this.tunnelIntervalBetweenPointsFieldSpecified;
            }
            set {
                this.tunnelIntervalBetweenPointsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelBackDistance {
            get {
                return this.tunnelBackDistanceField;
            }
            set {
                this.tunnelBackDistanceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelBackDistanceSpecified {
            get {
                return this.tunnelBackDistanceFieldSpecified;
            }
            set {
                this.tunnelBackDistanceFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelBackInterval {
            get {
                return this.tunnelBackIntervalField;
            }
            set {
                this.tunnelBackIntervalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelBackIntervalSpecified {
            get {
                return this.tunnelBackIntervalFieldSpecified;
            }
            set {
                this.tunnelBackIntervalFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelForwardDistance {
            get {
                return this.tunnelForwardDistanceField;
            }
            set {
                this.tunnelForwardDistanceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelForwardDistanceSpecified {
            get {
                return this.tunnelForwardDistanceFieldSpecified;
            }
            set {
                this.tunnelForwardDistanceFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelForwardInterval {
            get {
                return this.tunnelForwardIntervalField;
            }
            set {
                this.tunnelForwardIntervalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelForwardIntervalSpecified {
            get {
                return this.tunnelForwardIntervalFieldSpecified;
            }
            set {
                this.tunnelForwardIntervalFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelBailoutChainage {
            get {
                return this.tunnelBailoutChainageField;
            }
            set {
                this.tunnelBailoutChainageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelBailoutChainageSpecified {
            get {
                return this.tunnelBailoutChainageFieldSpecified;
            }
            set {
                this.tunnelBailoutChainageFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelDeltaSurface {
            get {
                return this.tunnelDeltaSurfaceField;
            }
            set {
                this.tunnelDeltaSurfaceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelDeltaSurfaceSpecified {
            get {
                return this.tunnelDeltaSurfaceFieldSpecified;
            }
            set {
                this.tunnelDeltaSurfaceFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelReflectorRad {
            get {
                return this.tunnelReflectorRadField;
            }
            set {
                this.tunnelReflectorRadField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelReflectorRadSpecified {
            get {
                return this.tunnelReflectorRadFieldSpecified;
            }
            set {
                this.tunnelReflectorRadFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelStkFacePntAct {
            get {
                return this.tunnelStkFacePntActField;
            }
            set {
                this.tunnelStkFacePntActField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelStkFacePntActSpecified {
            get {
                return this.tunnelStkFacePntActFieldSpecified;
            }
            set {
                this.tunnelStkFacePntActFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadVerticalAlignmentSquareOffset {
            get {
                return this.roadVerticalAlignmentSquareOffsetField;
            }
            set {
                this.roadVerticalAlignmentSquareOffsetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadVerticalAlignmentSquareOffsetSpecified {
            get {
                return this.roadVerticalAlignmentSquareOffsetFieldSpecified;
            }
            set {
                this.roadVerticalAlignmentSquareOffsetFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadLengthVerticalAlignment {
            get {
                return this.roadLengthVerticalAlignmentField;
            }
            set {
                this.roadLengthVerticalAlignmentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadLengthVerticalAlignmentSpecified {
            get {
                return this.roadLengthVerticalAlignmentFieldSpecified;
            }
            set {
                this.roadLengthVerticalAlignmentFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelChainageVertical {
            get {
                return this.tunnelChainageVerticalField;
            }
            set {
                this.tunnelChainageVerticalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelChainageVerticalSpecified {
            get {
                return this.tunnelChainageVerticalFieldSpecified;
            }
            set {
                this.tunnelChainageVerticalFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelChainageTilted {
            get {
                return this.tunnelChainageTiltedField;
            }
            set {
                this.tunnelChainageTiltedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelChainageTiltedSpecified {
            get {
                return this.tunnelChainageTiltedFieldSpecified;
            }
            set {
                this.tunnelChainageTiltedFieldSpecified = value;
            }
        }
    }
}
