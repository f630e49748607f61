namespace Alrinor.Sprout.Data.LandXml.HeXml.V15
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
    public class RoadRunnerCommon : ApplicationType {
        
        private string rRProjectNameField;
        
        private string rRDataJobNameField;
        
        private string rRMeasJobNameField;
        
        private string rRControlJobNameField;
        
        private string rRDTMJobNameField;
        
        private string rRJobCreatorField;
        
        private string rRJobDesc1Field;
        
        private string rRJobDesc2Field;
        
        private string rRPointIDField;
        
        private System.Nullable<double> rRChainageVertBeginShiftField;
        
        private System.Nullable<double> rRChainageVertEndShiftField;
        
        private System.Nullable<double> rRVertShiftBeforeAfterField;
        
        private System.Nullable<double> rRBeginShiftVertChainageField;
        
        private System.Nullable<double> rREndShiftVertChainageField;
        
        private string rRVertShiftTypeField;
        
        private System.Nullable<double> rRCentreLineGradeField;
        
        private System.Nullable<double> rRCentreLineHeightField;
        
        private System.Nullable<double> rRCentreLineRadiusField;
        
        private System.Nullable<double> rRCentreLineTangentField;
        
        private string rRCentreLineTypeField;
        
        private System.Nullable<double> rRChainageIncrementField;
        
        private string rRCOGOMethodField;
        
        private System.Nullable<double> rRCurrentChainageField;
        
        private System.Nullable<double> rRCurrentDesignEastingField;
        
        private System.Nullable<double> rRCurrentDesignNorthField;
        
        private System.Nullable<double> rRCurrentDesignHeightField;
        
        private System.Nullable<double> rRDesignPointEastingField;
        
        private System.Nullable<double> rRDesignPointNorthingField;
        
        private System.Nullable<double> rRDesignPointEllHeightField;
        
        private System.Nullable<double> rRDesignPointOrthoHeightField;
        
        private System.Nullable<double> rRHeightDiffCentreLineField;
        
        private System.Nullable<double> rRHeightDiffStringLineField;
        
        private System.Nullable<double> rRNearestTangentPointField;
        
        private System.Nullable<double> rRNearestVerticalTangentPointField;
        
        private string rROffsetDirectionMethodField;
        
        private string rROffsetCentreLineField;
        
        private string rROffsetStringlineField;
        
        private System.Nullable<double> rRStakeCheckHeightDiffField;
        
        private System.Nullable<double> rRStakeCheckOffsetField;
        
        private System.Nullable<double> rRStakeDefinedChainageField;
        
        private string rRLayerNameField;
        
        private System.Nullable<double> rRHorizontalEndShiftField;
        
        private System.Nullable<double> rRHzShiftBeforeAfterField;
        
        private System.Nullable<double> rRHzShiftBeginChainageField;
        
        private System.Nullable<double> rRHzShiftEndChainageField;
        
        private string rRHzShiftTypeField;
        
        private System.Nullable<double> rRHorizontalBeginShiftField;
        
        private System.Nullable<double> rRDTMHeightDiffField;
        
        private string rRDTM2ndLayerNameField;
        
        private string rRDTMNameField;
        
        private string rRDTMTaskField;
        
        private System.Nullable<double> rRDTMHeightField;
        
        private System.Nullable<double> rRDTMDeltaHeightField;
        
        private string rRDTMTriangleFlowDirectionField;
        
        private System.Nullable<double> rRDTMTriangleFlowRatioField;
        
        private string rRDTMFlowDir2ndLayerField;
        
        private System.Nullable<double> rRDTMFlowRatio2ndLayerField;
        
        private System.Nullable<double> rRDTMHeight2ndLayerField;
        
        private System.Nullable<double> rRDTMHeightDiff2ndLayerField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRProjectName {
            get {
                return this.rRProjectNameField;
            }
            set {
                this.rRProjectNameField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRDataJobName {
            get {
                return this.rRDataJobNameField;
            }
            set {
                this.rRDataJobNameField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRMeasJobName {
            get {
                return this.rRMeasJobNameField;
            }
            set {
                this.rRMeasJobNameField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRControlJobName {
            get {
                return this.rRControlJobNameField;
            }
            set {
                this.rRControlJobNameField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRDTMJobName {
            get {
                return this.rRDTMJobNameField;
            }
            set {
                this.rRDTMJobNameField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRJobCreator {
            get {
                return this.rRJobCreatorField;
            }
            set {
                this.rRJobCreatorField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRJobDesc1 {
            get {
                return this.rRJobDesc1Field;
            }
            set {
                this.rRJobDesc1Field = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRJobDesc2 {
            get {
                return this.rRJobDesc2Field;
            }
            set {
                this.rRJobDesc2Field = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRPointID {
            get {
                return this.rRPointIDField;
            }
            set {
                this.rRPointIDField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRChainageVertBeginShift {
            get {
                if ((this.rRChainageVertBeginShiftField.HasValue == true)) {
                    return this.rRChainageVertBeginShiftField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.rRChainageVertBeginShiftField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool RRChainageVertBeginShiftSpecified {
            get {
                return this.rRChainageVertBeginShiftField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.rRChainageVertBeginShiftField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRChainageVertEndShift {
            get {
                if ((this.rRChainageVertEndShiftField.HasValue == true)) {
                    return this.rRChainageVertEndShiftField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.rRChainageVertEndShiftField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool RRChainageVertEndShiftSpecified {
            get {
                return this.rRChainageVertEndShiftField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.rRChainageVertEndShiftField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRVertShiftBeforeAfter {
            get {
                if ((this.rRVertShiftBeforeAfterField.HasValue == true)) {
                    return this.rRVertShiftBeforeAfterField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.rRVertShiftBeforeAfterField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool RRVertShiftBeforeAfterSpecified {
            get {
                return this.rRVertShiftBeforeAfterField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.rRVertShiftBeforeAfterField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRBeginShiftVertChainage {
            get {
                if ((this.rRBeginShiftVertChainageField.HasValue == true)) {
                    return this.rRBeginShiftVertChainageField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.rRBeginShiftVertChainageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool RRBeginShiftVertChainageSpecified {
            get {
                return this.rRBeginShiftVertChainageField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.rRBeginShiftVertChainageField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RREndShiftVertChainage {
            get {
                if ((this.rREndShiftVertChainageField.HasValue == true)) {
                    return this.rREndShiftVertChainageField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.rREndShiftVertChainageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool RREndShiftVertChainageSpecified {
            get {
                return this.rREndShiftVertChainageField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.rREndShiftVertChainageField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRVertShiftType {
            get {
                return this.rRVertShiftTypeField;
            }
            set {
                this.rRVertShiftTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRCentreLineGrade {
            get {
                if ((this.rRCentreLineGradeField.HasValue == true)) {
                    return this.rRCentreLineGradeField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.rRCentreLineGradeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool RRCentreLineGradeSpecified {
            get {
                return this.rRCentreLineGradeField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.rRCentreLineGradeField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRCentreLineHeight {
            get {
                if ((this.rRCentreLineHeightField.HasValue == true)) {
                    return this.rRCentreLineHeightField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.rRCentreLineHeightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool RRCentreLineHeightSpecified {
            get {
                return this.rRCentreLineHeightField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.rRCentreLineHeightField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRCentreLineRadius {
            get {
                if ((this.rRCentreLineRadiusField.HasValue == true)) {
                    return this.rRCentreLineRadiusField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.rRCentreLineRadiusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool RRCentreLineRadiusSpecified {
            get {
                return this.rRCentreLineRadiusField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.rRCentreLineRadiusField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRCentreLineTangent {
            get {
                if ((this.rRCentreLineTangentField.HasValue == true)) {
                    return this.rRCentreLineTangentField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.rRCentreLineTangentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool RRCentreLineTangentSpecified {
            get {
                return this.rRCentreLineTangentField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.rRCentreLineTangentField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRCentreLineType {
            get {
                return this.rRCentreLineTypeField;
            }
            set {
                this.rRCentreLineTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRChainageIncrement {
            get {
                if ((this.rRChainageIncrementField.HasValue == true)) {
                    return this.rRChainageIncrementField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.rRChainageIncrementField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool RRChainageIncrementSpecified {
            get {
                return this.rRChainageIncrementField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.rRChainageIncrementField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRCOGOMethod {
            get {
                return this.rRCOGOMethodField;
            }
            set {
                this.rRCOGOMethodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRCurrentChainage {
            get {
                if ((this.rRCurrentChainageField.HasValue == true)) {
                    return this.rRCurrentChainageField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.rRCurrentChainageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool RRCurrentChainageSpecified {
            get {
                return this.rRCurrentChainageField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.rRCurrentChainageField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRCurrentDesignEasting {
            get {
                if ((this.rRCurrentDesignEastingField.HasValue == true)) {
                    return this.rRCurrentDesignEastingField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.rRCurrentDesignEastingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool RRCurrentDesignEastingSpecified {
            get {
                return this.rRCurrentDesignEastingField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.rRCurrentDesignEastingField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRCurrentDesignNorth {
            get {
                if ((this.rRCurrentDesignNorthField.HasValue == true)) {
                    return this.rRCurrentDesignNorthField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.rRCurrentDesignNorthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool RRCurrentDesignNorthSpecified {
            get {
                return this.rRCurrentDesignNorthField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.rRCurrentDesignNorthField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRCurrentDesignHeight {
            get {
                if ((this.rRCurrentDesignHeightField.HasValue == true)) {
                    return this.rRCurrentDesignHeightField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.rRCurrentDesignHeightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool RRCurrentDesignHeightSpecified {
            get {
                return this.rRCurrentDesignHeightField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.rRCurrentDesignHeightField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRDesignPointEasting {
            get {
                if ((this.rRDesignPointEastingField.HasValue == true)) {
                    return this.rRDesignPointEastingField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.rRDesignPointEastingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool RRDesignPointEastingSpecified {
            get {
                return this.rRDesignPointEastingField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.rRDesignPointEastingField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRDesignPointNorthing {
            get {
                if ((this.rRDesignPointNorthingField.HasValue == true)) {
                    return this.rRDesignPointNorthingField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.rRDesignPointNorthingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool RRDesignPointNorthingSpecified {
            get {
                return this.rRDesignPointNorthingField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.rRDesignPointNorthingField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRDesignPointEllHeight {
            get {
                if ((this.rRDesignPointEllHeightField.HasValue == true)) {
                    return this.rRDesignPointEllHeightField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.rRDesignPointEllHeightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool RRDesignPointEllHeightSpecified {
            get {
                return this.rRDesignPointEllHeightField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.rRDesignPointEllHeightField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRDesignPointOrthoHeight {
            get {
                if ((this.rRDesignPointOrthoHeightField.HasValue == true)) {
                    return this.rRDesignPointOrthoHeightField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.rRDesignPointOrthoHeightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool RRDesignPointOrthoHeightSpecified {
            get {
                return this.rRDesignPointOrthoHeightField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.rRDesignPointOrthoHeightField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRHeightDiffCentreLine {
            get {
                if ((this.rRHeightDiffCentreLineField.HasValue == true)) {
                    return this.rRHeightDiffCentreLineField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.rRHeightDiffCentreLineField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool RRHeightDiffCentreLineSpecified {
            get {
                return this.rRHeightDiffCentreLineField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.rRHeightDiffCentreLineField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRHeightDiffStringLine {
            get {
                if ((this.rRHeightDiffStringLineField.HasValue == true)) {
                    return this.rRHeightDiffStringLineField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.rRHeightDiffStringLineField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool RRHeightDiffStringLineSpecified {
            get {
                return this.rRHeightDiffStringLineField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.rRHeightDiffStringLineField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRNearestTangentPoint {
            get {
                if ((this.rRNearestTangentPointField.HasValue == true)) {
                    return this.rRNearestTangentPointField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.rRNearestTangentPointField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool RRNearestTangentPointSpecified {
            get {
                return this.rRNearestTangentPointField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.rRNearestTangentPointField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRNearestVerticalTangentPoint {
            get {
                if ((this.rRNearestVerticalTangentPointField.HasValue == true)) {
                    return this.rRNearestVerticalTangentPointField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.rRNearestVerticalTangentPointField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool RRNearestVerticalTangentPointSpecified {
            get {
                return this.rRNearestVerticalTangentPointField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.rRNearestVerticalTangentPointField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RROffsetDirectionMethod {
            get {
                return this.rROffsetDirectionMethodField;
            }
            set {
                this.rROffsetDirectionMethodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RROffsetCentreLine {
            get {
                return this.rROffsetCentreLineField;
            }
            set {
                this.rROffsetCentreLineField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RROffsetStringline {
            get {
                return this.rROffsetStringlineField;
            }
            set {
                this.rROffsetStringlineField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRStakeCheckHeightDiff {
            get {
                if ((this.rRStakeCheckHeightDiffField.HasValue == true)) {
                    return this.rRStakeCheckHeightDiffField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.rRStakeCheckHeightDiffField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool RRStakeCheckHeightDiffSpecified {
            get {
                return this.rRStakeCheckHeightDiffField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.rRStakeCheckHeightDiffField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRStakeCheckOffset {
            get {
                if ((this.rRStakeCheckOffsetField.HasValue == true)) {
                    return this.rRStakeCheckOffsetField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.rRStakeCheckOffsetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool RRStakeCheckOffsetSpecified {
            get {
                return this.rRStakeCheckOffsetField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.rRStakeCheckOffsetField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRStakeDefinedChainage {
            get {
                if ((this.rRStakeDefinedChainageField.HasValue == true)) {
                    return this.rRStakeDefinedChainageField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.rRStakeDefinedChainageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool RRStakeDefinedChainageSpecified {
            get {
                return this.rRStakeDefinedChainageField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.rRStakeDefinedChainageField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRLayerName {
            get {
                return this.rRLayerNameField;
            }
            set {
                this.rRLayerNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRHorizontalEndShift {
            get {
                if ((this.rRHorizontalEndShiftField.HasValue == true)) {
                    return this.rRHorizontalEndShiftField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.rRHorizontalEndShiftField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool RRHorizontalEndShiftSpecified {
            get {
                return this.rRHorizontalEndShiftField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.rRHorizontalEndShiftField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRHzShiftBeforeAfter {
            get {
                if ((this.rRHzShiftBeforeAfterField.HasValue == true)) {
                    return this.rRHzShiftBeforeAfterField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.rRHzShiftBeforeAfterField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool RRHzShiftBeforeAfterSpecified {
            get {
                return this.rRHzShiftBeforeAfterField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.rRHzShiftBeforeAfterField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRHzShiftBeginChainage {
            get {
                if ((this.rRHzShiftBeginChainageField.HasValue == true)) {
                    return this.rRHzShiftBeginChainageField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.rRHzShiftBeginChainageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool RRHzShiftBeginChainageSpecified {
            get {
                return this.rRHzShiftBeginChainageField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.rRHzShiftBeginChainageField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRHzShiftEndChainage {
            get {
                if ((this.rRHzShiftEndChainageField.HasValue == true)) {
                    return this.rRHzShiftEndChainageField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.rRHzShiftEndChainageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool RRHzShiftEndChainageSpecified {
            get {
                return this.rRHzShiftEndChainageField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.rRHzShiftEndChainageField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRHzShiftType {
            get {
                return this.rRHzShiftTypeField;
            }
            set {
                this.rRHzShiftTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRHorizontalBeginShift {
            get {
                if ((this.rRHorizontalBeginShiftField.HasValue == true)) {
                    return this.rRHorizontalBeginShiftField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.rRHorizontalBeginShiftField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool RRHorizontalBeginShiftSpecified {
            get {
                return this.rRHorizontalBeginShiftField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.rRHorizontalBeginShiftField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRDTMHeightDiff {
            get {
                if ((this.rRDTMHeightDiffField.HasValue == true)) {
                    return this.rRDTMHeightDiffField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.rRDTMHeightDiffField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool RRDTMHeightDiffSpecified {
            get {
                return this.rRDTMHeightDiffField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.rRDTMHeightDiffField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRDTM2ndLayerName {
            get {
                return this.rRDTM2ndLayerNameField;
            }
            set {
                this.rRDTM2ndLayerNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRDTMName {
            get {
                return this.rRDTMNameField;
            }
            set {
                this.rRDTMNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRDTMTask {
            get {
                return this.rRDTMTaskField;
            }
            set {
                this.rRDTMTaskField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRDTMHeight {
            get {
                if ((this.rRDTMHeightField.HasValue == true)) {
                    return this.rRDTMHeightField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.rRDTMHeightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool RRDTMHeightSpecified {
            get {
                return this.rRDTMHeightField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.rRDTMHeightField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRDTMDeltaHeight {
            get {
                if ((this.rRDTMDeltaHeightField.HasValue == true)) {
                    return this.rRDTMDeltaHeightField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.rRDTMDeltaHeightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool RRDTMDeltaHeightSpecified {
            get {
                return this.rRDTMDeltaHeightField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.rRDTMDeltaHeightField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRDTMTriangleFlowDirection {
            get {
                return this.rRDTMTriangleFlowDirectionField;
            }
            set {
                this.rRDTMTriangleFlowDirectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRDTMTriangleFlowRatio {
            get {
                if ((this.rRDTMTriangleFlowRatioField.HasValue == true)) {
                    return this.rRDTMTriangleFlowRatioField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.rRDTMTriangleFlowRatioField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool RRDTMTriangleFlowRatioSpecified {
            get {
                return this.rRDTMTriangleFlowRatioField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.rRDTMTriangleFlowRatioField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRDTMFlowDir2ndLayer {
            get {
                return this.rRDTMFlowDir2ndLayerField;
            }
            set {
                this.rRDTMFlowDir2ndLayerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRDTMFlowRatio2ndLayer {
            get {
                if ((this.rRDTMFlowRatio2ndLayerField.HasValue == true)) {
                    return this.rRDTMFlowRatio2ndLayerField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.rRDTMFlowRatio2ndLayerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool RRDTMFlowRatio2ndLayerSpecified {
            get {
                return this.rRDTMFlowRatio2ndLayerField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.rRDTMFlowRatio2ndLayerField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRDTMHeight2ndLayer {
            get {
                if ((this.rRDTMHeight2ndLayerField.HasValue == true)) {
                    return this.rRDTMHeight2ndLayerField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.rRDTMHeight2ndLayerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool RRDTMHeight2ndLayerSpecified {
            get {
                return this.rRDTMHeight2ndLayerField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.rRDTMHeight2ndLayerField = new System.Nullable<double>();
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRDTMHeightDiff2ndLayer {
            get {
                if ((this.rRDTMHeightDiff2ndLayerField.HasValue == true)) {
                    return this.rRDTMHeightDiff2ndLayerField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.rRDTMHeightDiff2ndLayerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool RRDTMHeightDiff2ndLayerSpecified {
            get {
                return this.rRDTMHeightDiff2ndLayerField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.rRDTMHeightDiff2ndLayerField = new System.Nullable<double>();
                }
            }
        }
    }
}
