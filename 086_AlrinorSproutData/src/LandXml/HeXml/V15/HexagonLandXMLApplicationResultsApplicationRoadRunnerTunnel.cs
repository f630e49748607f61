namespace Alrinor.Sprout.Data.LandXml.HeXml.V15
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HexagonLandXMLApplicationResultsApplicationRoadRunnerTunnel : RoadRunnerCommon {
        
        private string rRTunnelJobNameField;
        
        private System.Nullable<double> tunnelCrossSectionShiftField;
        
        private System.Nullable<double> tunnelShiftAppliedField;
        
        private System.Nullable<double> tunnelShiftField;
        
        private System.Nullable<double> tunnelHzShiftEndField;
        
        private System.Nullable<double> tunnelChainageBeginShiftField;
        
        private System.Nullable<double> tunnelChainageEndShiftField;
        
        private string tunnelInputMethodField;
        
        private System.Nullable<double> tunnelAppliedReflRadiusField;
        
        private System.Nullable<double> tunnelReflRadiusField;
        
        private System.Nullable<double> tunnelAppliedJumboGuidField;
        
        private System.Nullable<double> tunnelJumboLengthField;
        
        private System.Nullable<double> tunnelJumboLengthToleranceField;
        
        private System.Nullable<double> tunnelJumboDrillLengthField;
        
        private System.Nullable<double> tunnelCheckJumboPosField;
        
        private string tunnelScanTaskField;
        
        private System.Nullable<double> tunnelScanIntervalField;
        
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
        
        private System.Nullable<double> tunnelAngleIncrementField;
        
        private System.Nullable<double> tunnelDistanceIncrementField;
        
        private System.Nullable<double> tunnelMeasStartPointField;
        
        private System.Nullable<double> tunnelOffsetStartPointField;
        
        private System.Nullable<double> tunnelHeightDiffStartPointField;
        
        private System.Nullable<double> tunnelMeasuredEndPointField;
        
        private System.Nullable<double> tunnelOffsetEndPointField;
        
        private System.Nullable<double> tunnelHeightDiffEndPointField;
        
        private System.Nullable<double> tunnelChainageSquareVertAlignmentField;
        
        private System.Nullable<double> tunnelDistAlongProfileField;
        
        private System.Nullable<double> tunnelScanChainLimitField;
        
        private System.Nullable<double> tunnelChainProfileField;
        
        private System.Nullable<double> tunnelJumboHzAngCorrectionField;
        
        private System.Nullable<double> tunnelVertAngCorrectionField;
        
        private System.Nullable<double> tunnelProfileOffsetField;
        
        private System.Nullable<double> tunnelActDistProfileField;
        
        private System.Nullable<double> tunnelActVosRotPntCtlField;
        
        private System.Nullable<double> tunnelActHosRotPointCtlField;
        
        private System.Nullable<double> tunnelIntervalBetweenPointsField;
        
        private System.Nullable<double> tunnelBackDistanceField;
        
        private System.Nullable<double> tunnelBackIntervalField;
        
        private System.Nullable<double> tunnelForwardDistanceField;
        
        private System.Nullable<double> tunnelForwardIntervalField;
        
        private System.Nullable<double> tunnelBailoutChainageField;
        
        private System.Nullable<double> tunnelDeltaSurfaceField;
        
        private System.Nullable<double> tunnelReflectorRadField;
        
        private System.Nullable<double> tunnelStkFacePntActField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRTunnelJobName {
            get {
                return this.rRTunnelJobNameField;
            }
            set {
                this.rRTunnelJobNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelCrossSectionShift {
            get {
                if ((this.tunnelCrossSectionShiftField.HasValue == true)) {
                    return this.tunnelCrossSectionShiftField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.tunnelCrossSectionShiftField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelCrossSectionShiftSpecified {
            get {
                return this.tunnelCrossSectionShiftField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.tunnelCrossSectionShiftField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelShiftApplied {
            get {
                if ((this.tunnelShiftAppliedField.HasValue == true)) {
                    return this.tunnelShiftAppliedField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.tunnelShiftAppliedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelShiftAppliedSpecified {
            get {
                return this.tunnelShiftAppliedField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.tunnelShiftAppliedField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelShift {
            get {
                if ((this.tunnelShiftField.HasValue == true)) {
                    return this.tunnelShiftField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.tunnelShiftField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelShiftSpecified {
            get {
                return this.tunnelShiftField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.tunnelShiftField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelHzShiftEnd {
            get {
                if ((this.tunnelHzShiftEndField.HasValue == true)) {
                    return this.tunnelHzShiftEndField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.tunnelHzShiftEndField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelHzShiftEndSpecified {
            get {
                return this.tunnelHzShiftEndField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.tunnelHzShiftEndField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelChainageBeginShift {
            get {
                if ((this.tunnelChainageBeginShiftField.HasValue == true)) {
                    return this.tunnelChainageBeginShiftField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.tunnelChainageBeginShiftField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelChainageBeginShiftSpecified {
            get {
                return this.tunnelChainageBeginShiftField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.tunnelChainageBeginShiftField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelChainageEndShift {
            get {
                if ((this.tunnelChainageEndShiftField.HasValue == true)) {
                    return this.tunnelChainageEndShiftField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.tunnelChainageEndShiftField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelChainageEndShiftSpecified {
            get {
                return this.tunnelChainageEndShiftField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.tunnelChainageEndShiftField = new System.Nullable<double>();
                }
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelAppliedReflRadius {
            get {
                if ((this.tunnelAppliedReflRadiusField.HasValue == true)) {
                    return this.tunnelAppliedReflRadiusField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.tunnelAppliedReflRadiusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelAppliedReflRadiusSpecified {
            get {
                return this.tunnelAppliedReflRadiusField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.tunnelAppliedReflRadiusField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelReflRadius {
            get {
                if ((this.tunnelReflRadiusField.HasValue == true)) {
                    return this.tunnelReflRadiusField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.tunnelReflRadiusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelReflRadiusSpecified {
            get {
                return this.tunnelReflRadiusField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.tunnelReflRadiusField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelAppliedJumboGuid {
            get {
                if ((this.tunnelAppliedJumboGuidField.HasValue == true)) {
                    return this.tunnelAppliedJumboGuidField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.tunnelAppliedJumboGuidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelAppliedJumboGuidSpecified {
            get {
                return this.tunnelAppliedJumboGuidField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.tunnelAppliedJumboGuidField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelJumboLength {
            get {
                if ((this.tunnelJumboLengthField.HasValue == true)) {
                    return this.tunnelJumboLengthField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.tunnelJumboLengthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelJumboLengthSpecified {
            get {
                return this.tunnelJumboLengthField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.tunnelJumboLengthField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelJumboLengthTolerance {
            get {
                if ((this.tunnelJumboLengthToleranceField.HasValue == true)) {
                    return this.tunnelJumboLengthToleranceField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.tunnelJumboLengthToleranceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelJumboLengthToleranceSpecified {
            get {
                return this.tunnelJumboLengthToleranceField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.tunnelJumboLengthToleranceField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelJumboDrillLength {
            get {
                if ((this.tunnelJumboDrillLengthField.HasValue == true)) {
                    return this.tunnelJumboDrillLengthField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.tunnelJumboDrillLengthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelJumboDrillLengthSpecified {
            get {
                return this.tunnelJumboDrillLengthField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.tunnelJumboDrillLengthField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelCheckJumboPos {
            get {
                if ((this.tunnelCheckJumboPosField.HasValue == true)) {
                    return this.tunnelCheckJumboPosField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.tunnelCheckJumboPosField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelCheckJumboPosSpecified {
            get {
                return this.tunnelCheckJumboPosField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.tunnelCheckJumboPosField = new System.Nullable<double>();
                }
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelScanInterval {
            get {
                if ((this.tunnelScanIntervalField.HasValue == true)) {
                    return this.tunnelScanIntervalField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.tunnelScanIntervalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelScanIntervalSpecified {
            get {
                return this.tunnelScanIntervalField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.tunnelScanIntervalField = new System.Nullable<double>();
                }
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TunnelStringLineProfBack {
            get {
                return this.tunnelStringLineProfBackField;
            }
            set {
                this.tunnelStringLineProfBackField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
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
                if ((this.tunnelAngleStartField.HasValue == true)) {
                    return this.tunnelAngleStartField.Value;
                }
                else {
                    return 0;
                }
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
                if ((this.tunnelAngleEndField.HasValue == true)) {
                    return this.tunnelAngleEndField.Value;
                }
                else {
                    return 0;
                }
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelAngleIncrement {
            get {
                if ((this.tunnelAngleIncrementField.HasValue == true)) {
                    return this.tunnelAngleIncrementField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.tunnelAngleIncrementField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelAngleIncrementSpecified {
            get {
                return this.tunnelAngleIncrementField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.tunnelAngleIncrementField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelDistanceIncrement {
            get {
                if ((this.tunnelDistanceIncrementField.HasValue == true)) {
                    return this.tunnelDistanceIncrementField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.tunnelDistanceIncrementField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelDistanceIncrementSpecified {
            get {
                return this.tunnelDistanceIncrementField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.tunnelDistanceIncrementField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelMeasStartPoint {
            get {
                if ((this.tunnelMeasStartPointField.HasValue == true)) {
                    return this.tunnelMeasStartPointField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.tunnelMeasStartPointField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelMeasStartPointSpecified {
            get {
                return this.tunnelMeasStartPointField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.tunnelMeasStartPointField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelOffsetStartPoint {
            get {
                if ((this.tunnelOffsetStartPointField.HasValue == true)) {
                    return this.tunnelOffsetStartPointField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.tunnelOffsetStartPointField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelOffsetStartPointSpecified {
            get {
                return this.tunnelOffsetStartPointField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.tunnelOffsetStartPointField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelHeightDiffStartPoint {
            get {
                if ((this.tunnelHeightDiffStartPointField.HasValue == true)) {
                    return this.tunnelHeightDiffStartPointField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.tunnelHeightDiffStartPointField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelHeightDiffStartPointSpecified {
            get {
                return this.tunnelHeightDiffStartPointField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.tunnelHeightDiffStartPointField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelMeasuredEndPoint {
            get {
                if ((this.tunnelMeasuredEndPointField.HasValue == true)) {
                    return this.tunnelMeasuredEndPointField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.tunnelMeasuredEndPointField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelMeasuredEndPointSpecified {
            get {
                return this.tunnelMeasuredEndPointField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.tunnelMeasuredEndPointField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelOffsetEndPoint {
            get {
                if ((this.tunnelOffsetEndPointField.HasValue == true)) {
                    return this.tunnelOffsetEndPointField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.tunnelOffsetEndPointField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelOffsetEndPointSpecified {
            get {
                return this.tunnelOffsetEndPointField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.tunnelOffsetEndPointField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelHeightDiffEndPoint {
            get {
                if ((this.tunnelHeightDiffEndPointField.HasValue == true)) {
                    return this.tunnelHeightDiffEndPointField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.tunnelHeightDiffEndPointField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelHeightDiffEndPointSpecified {
            get {
                return this.tunnelHeightDiffEndPointField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.tunnelHeightDiffEndPointField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelChainageSquareVertAlignment {
            get {
                if ((this.tunnelChainageSquareVertAlignmentField.HasValue == true)) {
                    return this.tunnelChainageSquareVertAlignmentField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.tunnelChainageSquareVertAlignmentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelChainageSquareVertAlignmentSpecified {
            get {
                return this.tunnelChainageSquareVertAlignmentField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.tunnelChainageSquareVertAlignmentField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelDistAlongProfile {
            get {
                if ((this.tunnelDistAlongProfileField.HasValue == true)) {
                    return this.tunnelDistAlongProfileField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.tunnelDistAlongProfileField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelDistAlongProfileSpecified {
            get {
                return this.tunnelDistAlongProfileField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.tunnelDistAlongProfileField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelScanChainLimit {
            get {
                if ((this.tunnelScanChainLimitField.HasValue == true)) {
                    return this.tunnelScanChainLimitField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.tunnelScanChainLimitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelScanChainLimitSpecified {
            get {
                return this.tunnelScanChainLimitField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.tunnelScanChainLimitField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelChainProfile {
            get {
                if ((this.tunnelChainProfileField.HasValue == true)) {
                    return this.tunnelChainProfileField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.tunnelChainProfileField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelChainProfileSpecified {
            get {
                return this.tunnelChainProfileField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.tunnelChainProfileField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelJumboHzAngCorrection {
            get {
                if ((this.tunnelJumboHzAngCorrectionField.HasValue == true)) {
                    return this.tunnelJumboHzAngCorrectionField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.tunnelJumboHzAngCorrectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelJumboHzAngCorrectionSpecified {
            get {
                return this.tunnelJumboHzAngCorrectionField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.tunnelJumboHzAngCorrectionField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelVertAngCorrection {
            get {
                if ((this.tunnelVertAngCorrectionField.HasValue == true)) {
                    return this.tunnelVertAngCorrectionField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.tunnelVertAngCorrectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelVertAngCorrectionSpecified {
            get {
                return this.tunnelVertAngCorrectionField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.tunnelVertAngCorrectionField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelProfileOffset {
            get {
                if ((this.tunnelProfileOffsetField.HasValue == true)) {
                    return this.tunnelProfileOffsetField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.tunnelProfileOffsetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelProfileOffsetSpecified {
            get {
                return this.tunnelProfileOffsetField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.tunnelProfileOffsetField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelActDistProfile {
            get {
                if ((this.tunnelActDistProfileField.HasValue == true)) {
                    return this.tunnelActDistProfileField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.tunnelActDistProfileField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelActDistProfileSpecified {
            get {
                return this.tunnelActDistProfileField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.tunnelActDistProfileField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelActVosRotPntCtl {
            get {
                if ((this.tunnelActVosRotPntCtlField.HasValue == true)) {
                    return this.tunnelActVosRotPntCtlField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.tunnelActVosRotPntCtlField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelActVosRotPntCtlSpecified {
            get {
                return this.tunnelActVosRotPntCtlField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.tunnelActVosRotPntCtlField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelActHosRotPointCtl {
            get {
                if ((this.tunnelActHosRotPointCtlField.HasValue == true)) {
                    return this.tunnelActHosRotPointCtlField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.tunnelActHosRotPointCtlField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelActHosRotPointCtlSpecified {
            get {
                return this.tunnelActHosRotPointCtlField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.tunnelActHosRotPointCtlField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelIntervalBetweenPoints {
            get {
                if ((this.tunnelIntervalBetweenPointsField.HasValue == true)) {
                    return this.tunnelIntervalBetweenPointsField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.tunnelIntervalBetweenPointsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelIntervalBetweenPointsSpecified {
            get {
                return this.tunnelIntervalBetweenPointsField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.tunnelIntervalBetweenPointsField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelBackDistance {
            get {
                if ((this.tunnelBackDistanceField.HasValue == true)) {
                    return this.tunnelBackDistanceField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.tunnelBackDistanceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelBackDistanceSpecified {
            get {
                return this.tunnelBackDistanceField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.tunnelBackDistanceField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelBackInterval {
            get {
                if ((this.tunnelBackIntervalField.HasValue == true)) {
                    return this.tunnelBackIntervalField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.tunnelBackIntervalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelBackIntervalSpecified {
            get {
                return this.tunnelBackIntervalField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.tunnelBackIntervalField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelForwardDistance {
            get {
                if ((this.tunnelForwardDistanceField.HasValue == true)) {
                    return this.tunnelForwardDistanceField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.tunnelForwardDistanceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelForwardDistanceSpecified {
            get {
                return this.tunnelForwardDistanceField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.tunnelForwardDistanceField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelForwardInterval {
            get {
                if ((this.tunnelForwardIntervalField.HasValue == true)) {
                    return this.tunnelForwardIntervalField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.tunnelForwardIntervalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelForwardIntervalSpecified {
            get {
                return this.tunnelForwardIntervalField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.tunnelForwardIntervalField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelBailoutChainage {
            get {
                if ((this.tunnelBailoutChainageField.HasValue == true)) {
                    return this.tunnelBailoutChainageField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.tunnelBailoutChainageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelBailoutChainageSpecified {
            get {
                return this.tunnelBailoutChainageField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.tunnelBailoutChainageField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelDeltaSurface {
            get {
                if ((this.tunnelDeltaSurfaceField.HasValue == true)) {
                    return this.tunnelDeltaSurfaceField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.tunnelDeltaSurfaceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelDeltaSurfaceSpecified {
            get {
                return this.tunnelDeltaSurfaceField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.tunnelDeltaSurfaceField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelReflectorRad {
            get {
                if ((this.tunnelReflectorRadField.HasValue == true)) {
                    return this.tunnelReflectorRadField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.tunnelReflectorRadField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelReflectorRadSpecified {
            get {
                return this.tunnelReflectorRadField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.tunnelReflectorRadField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TunnelStkFacePntAct {
            get {
                if ((this.tunnelStkFacePntActField.HasValue == true)) {
                    return this.tunnelStkFacePntActField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.tunnelStkFacePntActField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunnelStkFacePntActSpecified {
            get {
                return this.tunnelStkFacePntActField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.tunnelStkFacePntActField = new System.Nullable<double>();
                }
            }
        }
    }
    #pragma warning restore 1591
}
