namespace Alrinor.Sprout.Data.LandXml.HeXml.V13
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.3")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.3", IsNullable=false)]
    public class HexagonLandXMLApplicationResultsApplicationRoadRunnerTunnel : RoadRunnerCommon {
        
        private string rRTunnelJobNameField;
        
        private string tunnelCrossSectionShiftField;
        
        private string tunnelShiftAppliedField;
        
        private string tunnelShiftField;
        
        private string tunnelHzShiftEndField;
        
        private string tunnelChainageBeginShiftField;
        
        private string tunnelChainageEndShiftField;
        
        private string tunnelInputMethodField;
        
        private string tunnelAppliedReflRadiusField;
        
        private string tunnelReflRadiusField;
        
        private string tunnelAppliedJumboGuidField;
        
        private string tunnelJumboLengthField;
        
        private string tunnelJumboLengthToleranceField;
        
        private string tunnelJumboDrillLengthField;
        
        private string tunnelCheckJumboPosField;
        
        private string tunnelScanTaskField;
        
        private string tunnelScanIntervalField;
        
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
        
        private System.Nullable<double> tunnelAngleStartField;
        
        private System.Nullable<double> tunnelAngleEndField;
        
        private string tunnelMeasStatusField;
        
        private string tunnelRefCentrelineField;
        
        private string tunnelAngleIncrementField;
        
        private string tunnelDistanceIncrementField;
        
        private string tunnelMeasStartPointField;
        
        private string tunnelOffsetStartPointField;
        
        private string tunnelHeightDiffStartPointField;
        
        private string tunnelMeasuredEndPointField;
        
        private string tunnelOffsetEndPointField;
        
        private string tunnelHeightDiffEndPointField;
        
        private string tunnelChainageSquareVertAlignmentField;
        
        private string tunnelDistAlongProfileField;
        
        private string tunnelScanChainLimitField;
        
        private string tunnelChainProfileField;
        
        private string tunnelJumboHzAngCorrectionField;
        
        private string tunnelVertAngCorrectionField;
        
        private string tunnelProfileOffsetField;
        
        private string tunnelActDistProfileField;
        
        private string tunnelActVosRotPntCtlField;
        
        private string tunnelActHosRotPointCtlField;
        
        private string tunnelIntervalBetweenPointsField;
        
        private string tunnelBackDistanceField;
        
        private string tunnelBackIntervalField;
        
        private string tunnelForwardDistanceField;
        
        private string tunnelForwardIntervalField;
        
        private string tunnelBailoutChainageField;
        
        private string tunnelDeltaSurfaceField;
        
        private string tunnelReflectorRadField;
        
        private string tunnelStkFacePntActField;




        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRTunnelJobName {
            get {
                return this.rRTunnelJobNameField;
            }
            set {
                this.rRTunnelJobNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string TunnelCrossSectionShift {
            get {
                return this.tunnelCrossSectionShiftField;
            }
            set {
                this.tunnelCrossSectionShiftField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string TunnelShiftApplied {
            get {
                return this.tunnelShiftAppliedField;
            }
            set {
                this.tunnelShiftAppliedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string TunnelShift {
            get {
                return this.tunnelShiftField;
            }
            set {
                this.tunnelShiftField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string TunnelHzShiftEnd {
            get {
                return this.tunnelHzShiftEndField;
            }
            set {
                this.tunnelHzShiftEndField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string TunnelChainageBeginShift {
            get {
                return this.tunnelChainageBeginShiftField;
            }
            set {
                this.tunnelChainageBeginShiftField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string TunnelChainageEndShift {
            get {
                return this.tunnelChainageEndShiftField;
            }
            set {
                this.tunnelChainageEndShiftField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TunnelInputMethod {
            get {
                return this.tunnelInputMethodField;
            }
            set {
                this.tunnelInputMethodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string TunnelAppliedReflRadius {
            get {
                return this.tunnelAppliedReflRadiusField;
            }
            set {
                this.tunnelAppliedReflRadiusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string TunnelReflRadius {
            get {
                return this.tunnelReflRadiusField;
            }
            set {
                this.tunnelReflRadiusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string TunnelAppliedJumboGuid {
            get {
                return this.tunnelAppliedJumboGuidField;
            }
            set {
                this.tunnelAppliedJumboGuidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string TunnelJumboLength {
            get {
                return this.tunnelJumboLengthField;
            }
            set {
                this.tunnelJumboLengthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string TunnelJumboLengthTolerance {
            get {
                return this.tunnelJumboLengthToleranceField;
            }
            set {
                this.tunnelJumboLengthToleranceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string TunnelJumboDrillLength {
            get {
                return this.tunnelJumboDrillLengthField;
            }
            set {
                this.tunnelJumboDrillLengthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string TunnelCheckJumboPos {
            get {
                return this.tunnelCheckJumboPosField;
            }
            set {
                this.tunnelCheckJumboPosField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TunnelScanTask {
            get {
                return this.tunnelScanTaskField;
            }
            set {
                this.tunnelScanTaskField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string TunnelScanInterval {
            get {
                return this.tunnelScanIntervalField;
            }
            set {
                this.tunnelScanIntervalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TunnelScanHandleOn {
            get {
                return this.tunnelScanHandleOnField;
            }
            set {
                this.tunnelScanHandleOnField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TunnelScanHandleT {
            get {
                return this.tunnelScanHandleTField;
            }
            set {
                this.tunnelScanHandleTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TunnelScanMode {
            get {
                return this.tunnelScanModeField;
            }
            set {
                this.tunnelScanModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TunnelSetoutType {
            get {
                return this.tunnelSetoutTypeField;
            }
            set {
                this.tunnelSetoutTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string TunnelStringLineProfBack {
            get {
                return this.tunnelStringLineProfBackField;
            }
            set {
                this.tunnelStringLineProfBackField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string TunnelStringLineProfAhead {
            get {
                return this.tunnelStringLineProfAheadField;
            }
            set {
                this.tunnelStringLineProfAheadField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TunnelTask {
            get {
                return this.tunnelTaskField;
            }
            set {
                this.tunnelTaskField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TunnelTaskName {
            get {
                return this.tunnelTaskNameField;
            }
            set {
                this.tunnelTaskNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TunnelShiftTask {
            get {
                return this.tunnelShiftTaskField;
            }
            set {
                this.tunnelShiftTaskField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TunnelLimitID {
            get {
                return this.tunnelLimitIDField;
            }
            set {
                this.tunnelLimitIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelAngleStart {
            get {
                if ((this.tunnelAngleStartField.HasValue == false)) {
                    return 0;
                }
                return this.tunnelAngleStartField.Value;
            }
            set {
                this.tunnelAngleStartField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelAngleStartSpecified {
            get {
                return this.tunnelAngleStartField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.tunnelAngleStartField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelAngleEnd {
            get {
                if ((this.tunnelAngleEndField.HasValue == false)) {
                    return 0;
                }
                return this.tunnelAngleEndField.Value;
            }
            set {
                this.tunnelAngleEndField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelAngleEndSpecified {
            get {
                return this.tunnelAngleEndField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.tunnelAngleEndField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TunnelMeasStatus {
            get {
                return this.tunnelMeasStatusField;
            }
            set {
                this.tunnelMeasStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TunnelRefCentreline {
            get {
                return this.tunnelRefCentrelineField;
            }
            set {
                this.tunnelRefCentrelineField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string TunnelAngleIncrement {
            get {
                return this.tunnelAngleIncrementField;
            }
            set {
                this.tunnelAngleIncrementField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string TunnelDistanceIncrement {
            get {
                return this.tunnelDistanceIncrementField;
            }
            set {
                this.tunnelDistanceIncrementField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string TunnelMeasStartPoint {
            get {
                return this.tunnelMeasStartPointField;
            }
            set {
                this.tunnelMeasStartPointField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string TunnelOffsetStartPoint {
            get {
                return this.tunnelOffsetStartPointField;
            }
            set {
                this.tunnelOffsetStartPointField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string TunnelHeightDiffStartPoint {
            get {
                return this.tunnelHeightDiffStartPointField;
            }
            set {
                this.tunnelHeightDiffStartPointField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string TunnelMeasuredEndPoint {
            get {
                return this.tunnelMeasuredEndPointField;
            }
            set {
                this.tunnelMeasuredEndPointField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string TunnelOffsetEndPoint {
            get {
                return this.tunnelOffsetEndPointField;
            }
            set {
                this.tunnelOffsetEndPointField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string TunnelHeightDiffEndPoint {
            get {
                return this.tunnelHeightDiffEndPointField;
            }
            set {
                this.tunnelHeightDiffEndPointField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string TunnelChainageSquareVertAlignment {
            get {
                return this.tunnelChainageSquareVertAlignmentField;
            }
            set {
                this.tunnelChainageSquareVertAlignmentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string TunnelDistAlongProfile {
            get {
                return this.tunnelDistAlongProfileField;
            }
            set {
                this.tunnelDistAlongProfileField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string TunnelScanChainLimit {
            get {
                return this.tunnelScanChainLimitField;
            }
            set {
                this.tunnelScanChainLimitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string TunnelChainProfile {
            get {
                return this.tunnelChainProfileField;
            }
            set {
                this.tunnelChainProfileField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string TunnelJumboHzAngCorrection {
            get {
                return this.tunnelJumboHzAngCorrectionField;
            }
            set {
                this.tunnelJumboHzAngCorrectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string TunnelVertAngCorrection {
            get {
                return this.tunnelVertAngCorrectionField;
            }
            set {
                this.tunnelVertAngCorrectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string TunnelProfileOffset {
            get {
                return this.tunnelProfileOffsetField;
            }
            set {
                this.tunnelProfileOffsetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string TunnelActDistProfile {
            get {
                return this.tunnelActDistProfileField;
            }
            set {
                this.tunnelActDistProfileField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string TunnelActVosRotPntCtl {
            get {
                return this.tunnelActVosRotPntCtlField;
            }
            set {
                this.tunnelActVosRotPntCtlField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string TunnelActHosRotPointCtl {
            get {
                return this.tunnelActHosRotPointCtlField;
            }
            set {
                this.tunnelActHosRotPointCtlField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string TunnelIntervalBetweenPoints {
            get {
                return this.tunnelIntervalBetweenPointsField;
            }
            set {
                this.tunnelIntervalBetweenPointsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string TunnelBackDistance {
            get {
                return this.tunnelBackDistanceField;
            }
            set {
                this.tunnelBackDistanceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string TunnelBackInterval {
            get {
                return this.tunnelBackIntervalField;
            }
            set {
                this.tunnelBackIntervalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string TunnelForwardDistance {
            get {
                return this.tunnelForwardDistanceField;
            }
            set {
                this.tunnelForwardDistanceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string TunnelForwardInterval {
            get {
                return this.tunnelForwardIntervalField;
            }
            set {
                this.tunnelForwardIntervalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string TunnelBailoutChainage {
            get {
                return this.tunnelBailoutChainageField;
            }
            set {
                this.tunnelBailoutChainageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string TunnelDeltaSurface {
            get {
                return this.tunnelDeltaSurfaceField;
            }
            set {
                this.tunnelDeltaSurfaceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string TunnelReflectorRad {
            get {
                return this.tunnelReflectorRadField;
            }
            set {
                this.tunnelReflectorRadField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string TunnelStkFacePntAct {
            get {
                return this.tunnelStkFacePntActField;
            }
            set {
                this.tunnelStkFacePntActField = value;
            }
        }
    }
}
