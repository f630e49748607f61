namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
    [System.Xml.Serialization.XmlRootAttribute("RoadRunnerCommon", Namespace="http://xml.hexagon.com/schema/HeXML-1.7", IsNullable=true)]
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
        
        private double rRChainageVertBeginShiftField;
        
        private bool rRChainageVertBeginShiftFieldSpecified;
        
        private double rRChainageVertEndShiftField;
        
        private bool rRChainageVertEndShiftFieldSpecified;
        
        private double rRVertShiftBeforeAfterField;
        
        private bool rRVertShiftBeforeAfterFieldSpecified;
        
        private double rRBeginShiftVertChainageField;
        
        private bool rRBeginShiftVertChainageFieldSpecified;
        
        private double rREndShiftVertChainageField;
        
        private bool rREndShiftVertChainageFieldSpecified;
        
        private string rRVertShiftTypeField;
        
        private double rRCentreLineGradeField;
        
        private bool rRCentreLineGradeFieldSpecified;
        
        private double rRCentreLineHeightField;
        
        private bool rRCentreLineHeightFieldSpecified;
        
        private double rRCentreLineRadiusField;
        
        private bool rRCentreLineRadiusFieldSpecified;
        
        private double rRCentreLineTangentField;
        
        private bool rRCentreLineTangentFieldSpecified;
        
        private string rRCentreLineTypeField;
        
        private double rRChainageIncrementField;
        
        private bool rRChainageIncrementFieldSpecified;
        
        private string rRCOGOMethodField;
        
        private double rRCurrentChainageField;
        
        private bool rRCurrentChainageFieldSpecified;
        
        private double rRCurrentDesignEastingField;
        
        private bool rRCurrentDesignEastingFieldSpecified;
        
        private double rRCurrentDesignNorthField;
        
        private bool rRCurrentDesignNorthFieldSpecified;
        
        private double rRCurrentDesignHeightField;
        
        private bool rRCurrentDesignHeightFieldSpecified;
        
        private double rRDesignPointEastingField;
        
        private bool rRDesignPointEastingFieldSpecified;
        
        private double rRDesignPointNorthingField;
        
        private bool rRDesignPointNorthingFieldSpecified;
        
        private double rRDesignPointEllHeightField;
        
        private bool rRDesignPointEllHeightFieldSpecified;
        
        private double rRDesignPointOrthoHeightField;
        
        private bool rRDesignPointOrthoHeightFieldSpecified;
        
        private double rRHeightDiffCentreLineField;
        
        private bool rRHeightDiffCentreLineFieldSpecified;
        
        private double rRHeightDiffStringLineField;
        
        private bool rRHeightDiffStringLineFieldSpecified;
        
        private double rRNearestTangentPointField;
        
        private bool rRNearestTangentPointFieldSpecified;
        
        private double rRNearestVerticalTangentPointField;
        
        private bool rRNearestVerticalTangentPointFieldSpecified;
        
        private string rROffsetDirectionMethodField;
        
        private string rROffsetCentreLineField;
        
        private string rROffsetStringlineField;
        
        private double rRStakeCheckHeightDiffField;
        
        private bool rRStakeCheckHeightDiffFieldSpecified;
        
        private double rRStakeCheckOffsetField;
        
        private bool rRStakeCheckOffsetFieldSpecified;
        
        private double rRStakeDefinedChainageField;
        
        private bool rRStakeDefinedChainageFieldSpecified;
        
        private double rRStake1DDiffField;
        
        private bool rRStake1DDiffFieldSpecified;
        
        private double rRStake2DDiffField;
        
        private bool rRStake2DDiffFieldSpecified;
        
        private double rRStake3DDiffField;
        
        private bool rRStake3DDiffFieldSpecified;
        
        private double rRStakeNorthingDiffField;
        
        private bool rRStakeNorthingDiffFieldSpecified;
        
        private double rRStakeEastingDiffField;
        
        private bool rRStakeEastingDiffFieldSpecified;
        
        private double rRStakeEastingDiffNegField;
        
        private bool rRStakeEastingDiffNegFieldSpecified;
        
        private double rRStakeHeightDiffField;
        
        private bool rRStakeHeightDiffFieldSpecified;
        
        private string rRLayerNameField;
        
        private double rRHorizontalEndShiftField;
        
        private bool rRHorizontalEndShiftFieldSpecified;
        
        private double rRHzShiftBeforeAfterField;
        
        private bool rRHzShiftBeforeAfterFieldSpecified;
        
        private double rRHzShiftBeginChainageField;
        
        private bool rRHzShiftBeginChainageFieldSpecified;
        
        private double rRHzShiftEndChainageField;
        
        private bool rRHzShiftEndChainageFieldSpecified;
        
        private string rRHzShiftTypeField;
        
        private double rRHorizontalBeginShiftField;
        
        private bool rRHorizontalBeginShiftFieldSpecified;
        
        private double rRDTMHeightDiffField;
        
        private bool rRDTMHeightDiffFieldSpecified;
        
        private string rRDTM2ndLayerNameField;
        
        private string rRDTMNameField;
        
        private string rRDTMTaskField;
        
        private double rRDTMHeightField;
        
        private bool rRDTMHeightFieldSpecified;
        
        private double rRDTMDeltaHeightField;
        
        private bool rRDTMDeltaHeightFieldSpecified;
        
        private string rRDTMTriangleFlowDirectionField;
        
        private double rRDTMTriangleFlowRatioField;
        
        private bool rRDTMTriangleFlowRatioFieldSpecified;
        
        private string rRDTMFlowDir2ndLayerField;
        
        private double rRDTMFlowRatio2ndLayerField;
        
        private bool rRDTMFlowRatio2ndLayerFieldSpecified;
        
        private double rRDTMHeight2ndLayerField;
        
        private bool rRDTMHeight2ndLayerFieldSpecified;
        
        private double rRDTMHeightDiff2ndLayerField;
        
        private bool rRDTMHeightDiff2ndLayerFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRProjectName {
            get {
                return this.rRProjectNameField;
            }
            set {
                this.rRProjectNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRDataJobName {
            get {
                return this.rRDataJobNameField;
            }
            set {
                this.rRDataJobNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRMeasJobName {
            get {
                return this.rRMeasJobNameField;
            }
            set {
                this.rRMeasJobNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRControlJobName {
            get {
                return this.rRControlJobNameField;
            }
            set {
                this.rRControlJobNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRDTMJobName {
            get {
                return this.rRDTMJobNameField;
            }
            set {
                this.rRDTMJobNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRJobCreator {
            get {
                return this.rRJobCreatorField;
            }
            set {
                this.rRJobCreatorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRJobDesc1 {
            get {
                return this.rRJobDesc1Field;
            }
            set {
                this.rRJobDesc1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRJobDesc2 {
            get {
                return this.rRJobDesc2Field;
            }
            set {
                this.rRJobDesc2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRPointID {
            get {
                return this.rRPointIDField;
            }
            set {
                this.rRPointIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRChainageVertBeginShift {
            get {
                return this.rRChainageVertBeginShiftField;
            }
            set {
                this.rRChainageVertBeginShiftField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRChainageVertBeginShiftSpecified {
            get {
                return this.rRChainageVertBeginShiftFieldSpecified;
            }
            set {
                this.rRChainageVertBeginShiftFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRChainageVertEndShift {
            get {
                return this.rRChainageVertEndShiftField;
            }
            set {
                this.rRChainageVertEndShiftField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRChainageVertEndShiftSpecified {
            get {
                return this.rRChainageVertEndShiftFieldSpecified;
            }
            set {
                this.rRChainageVertEndShiftFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRVertShiftBeforeAfter {
            get {
                return this.rRVertShiftBeforeAfterField;
            }
            set {
                this.rRVertShiftBeforeAfterField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRVertShiftBeforeAfterSpecified {
            get {
                return this.rRVertShiftBeforeAfterFieldSpecified;
            }
            set {
                this.rRVertShiftBeforeAfterFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRBeginShiftVertChainage {
            get {
                return this.rRBeginShiftVertChainageField;
            }
            set {
                this.rRBeginShiftVertChainageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRBeginShiftVertChainageSpecified {
            get {
                return this.rRBeginShiftVertChainageFieldSpecified;
            }
            set {
                this.rRBeginShiftVertChainageFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RREndShiftVertChainage {
            get {
                return this.rREndShiftVertChainageField;
            }
            set {
                this.rREndShiftVertChainageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RREndShiftVertChainageSpecified {
            get {
                return this.rREndShiftVertChainageFieldSpecified;
            }
            set {
                this.rREndShiftVertChainageFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRVertShiftType {
            get {
                return this.rRVertShiftTypeField;
            }
            set {
                this.rRVertShiftTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRCentreLineGrade {
            get {
                return this.rRCentreLineGradeField;
            }
            set {
                this.rRCentreLineGradeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRCentreLineGradeSpecified {
            get {
                return this.rRCentreLineGradeFieldSpecified;
            }
            set {
                this.rRCentreLineGradeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRCentreLineHeight {
            get {
                return this.rRCentreLineHeightField;
            }
            set {
                this.rRCentreLineHeightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRCentreLineHeightSpecified {
            get {
                return this.rRCentreLineHeightFieldSpecified;
            }
            set {
                this.rRCentreLineHeightFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRCentreLineRadius {
            get {
                return this.rRCentreLineRadiusField;
            }
            set {
                this.rRCentreLineRadiusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRCentreLineRadiusSpecified {
            get {
                return this.rRCentreLineRadiusFieldSpecified;
            }
            set {
                this.rRCentreLineRadiusFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRCentreLineTangent {
            get {
                return this.rRCentreLineTangentField;
            }
            set {
                this.rRCentreLineTangentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRCentreLineTangentSpecified {
            get {
                return this.rRCentreLineTangentFieldSpecified;
            }
            set {
                this.rRCentreLineTangentFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRCentreLineType {
            get {
                return this.rRCentreLineTypeField;
            }
            set {
                this.rRCentreLineTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRChainageIncrement {
            get {
                return this.rRChainageIncrementField;
            }
            set {
                this.rRChainageIncrementField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRChainageIncrementSpecified {
            get {
                return this.rRChainageIncrementFieldSpecified;
            }
            set {
                this.rRChainageIncrementFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRCOGOMethod {
            get {
                return this.rRCOGOMethodField;
            }
            set {
                this.rRCOGOMethodField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRCurrentChainage {
            get {
                return this.rRCurrentChainageField;
            }
            set {
                this.rRCurrentChainageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRCurrentChainageSpecified {
            get {
                return this.rRCurrentChainageFieldSpecified;
            }
            set {
                this.rRCurrentChainageFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRCurrentDesignEasting {
            get {
                return this.rRCurrentDesignEastingField;
            }
            set {
                this.rRCurrentDesignEastingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRCurrentDesignEastingSpecified {
            get {
                return this.rRCurrentDesignEastingFieldSpecified;
            }
            set {
                this.rRCurrentDesignEastingFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRCurrentDesignNorth {
            get {
                return this.rRCurrentDesignNorthField;
            }
            set {
                this.rRCurrentDesignNorthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRCurrentDesignNorthSpecified {
            get {
                return this.rRCurrentDesignNorthFieldSpecified;
            }
            set {
                this.rRCurrentDesignNorthFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRCurrentDesignHeight {
            get {
                return this.rRCurrentDesignHeightField;
            }
            set {
                this.rRCurrentDesignHeightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRCurrentDesignHeightSpecified {
            get {
                return this.rRCurrentDesignHeightFieldSpecified;
            }
            set {
                this.rRCurrentDesignHeightFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRDesignPointEasting {
            get {
                return this.rRDesignPointEastingField;
            }
            set {
                this.rRDesignPointEastingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRDesignPointEastingSpecified {
            get {
                return this.rRDesignPointEastingFieldSpecified;
            }
            set {
                this.rRDesignPointEastingFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRDesignPointNorthing {
            get {
                return this.rRDesignPointNorthingField;
            }
            set {
                this.rRDesignPointNorthingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRDesignPointNorthingSpecified {
            get {
                return this.rRDesignPointNorthingFieldSpecified;
            }
            set {
                this.rRDesignPointNorthingFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRDesignPointEllHeight {
            get {
                return this.rRDesignPointEllHeightField;
            }
            set {
                this.rRDesignPointEllHeightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRDesignPointEllHeightSpecified {
            get {
                return this.rRDesignPointEllHeightFieldSpecified;
            }
            set {
                this.rRDesignPointEllHeightFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRDesignPointOrthoHeight {
            get {
                return this.rRDesignPointOrthoHeightField;
            }
            set {
                this.rRDesignPointOrthoHeightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRDesignPointOrthoHeightSpecified {
            get {
                return this.rRDesignPointOrthoHeightFieldSpecified;
            }
            set {
                this.rRDesignPointOrthoHeightFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRHeightDiffCentreLine {
            get {
                return this.rRHeightDiffCentreLineField;
            }
            set {
                this.rRHeightDiffCentreLineField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRHeightDiffCentreLineSpecified {
            get {
                return this.rRHeightDiffCentreLineFieldSpecified;
            }
            set {
                this.rRHeightDiffCentreLineFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRHeightDiffStringLine {
            get {
                return this.rRHeightDiffStringLineField;
            }
            set {
                this.rRHeightDiffStringLineField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRHeightDiffStringLineSpecified {
            get {
                return this.rRHeightDiffStringLineFieldSpecified;
            }
            set {
                this.rRHeightDiffStringLineFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRNearestTangentPoint {
            get {
                return this.rRNearestTangentPointField;
            }
            set {
                this.rRNearestTangentPointField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRNearestTangentPointSpecified {
            get {
                return this.rRNearestTangentPointFieldSpecified;
            }
            set {
                this.rRNearestTangentPointFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRNearestVerticalTangentPoint {
            get {
                return this.rRNearestVerticalTangentPointField;
            }
            set {
                this.rRNearestVerticalTangentPointField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRNearestVerticalTangentPointSpecified {
            get {
                return this.rRNearestVerticalTangentPointFieldSpecified;
            }
            set {
                this.rRNearestVerticalTangentPointFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RROffsetDirectionMethod {
            get {
                return this.rROffsetDirectionMethodField;
            }
            set {
                this.rROffsetDirectionMethodField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RROffsetCentreLine {
            get {
                return this.rROffsetCentreLineField;
            }
            set {
                this.rROffsetCentreLineField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RROffsetStringline {
            get {
                return this.rROffsetStringlineField;
            }
            set {
                this.rROffsetStringlineField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRStakeCheckHeightDiff {
            get {
                return this.rRStakeCheckHeightDiffField;
            }
            set {
                this.rRStakeCheckHeightDiffField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRStakeCheckHeightDiffSpecified {
            get {
                return this.rRStakeCheckHeightDiffFieldSpecified;
            }
            set {
                this.rRStakeCheckHeightDiffFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRStakeCheckOffset {
            get {
                return this.rRStakeCheckOffsetField;
            }
            set {
                this.rRStakeCheckOffsetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRStakeCheckOffsetSpecified {
            get {
                return this.rRStakeCheckOffsetFieldSpecified;
            }
            set {
                this.rRStakeCheckOffsetFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRStakeDefinedChainage {
            get {
                return this.rRStakeDefinedChainageField;
            }
            set {
                this.rRStakeDefinedChainageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRStakeDefinedChainageSpecified {
            get {
                return this.rRStakeDefinedChainageFieldSpecified;
            }
            set {
                this.rRStakeDefinedChainageFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRStake1DDiff {
            get {
                return this.rRStake1DDiffField;
            }
            set {
                this.rRStake1DDiffField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRStake1DDiffSpecified {
            get {
                return this.rRStake1DDiffFieldSpecified;
            }
            set {
                this.rRStake1DDiffFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRStake2DDiff {
            get {
                return this.rRStake2DDiffField;
            }
            set {
                this.rRStake2DDiffField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRStake2DDiffSpecified {
            get {
                return this.rRStake2DDiffFieldSpecified;
            }
            set {
                this.rRStake2DDiffFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRStake3DDiff {
            get {
                return this.rRStake3DDiffField;
            }
            set {
                this.rRStake3DDiffField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRStake3DDiffSpecified {
            get {
                return this.rRStake3DDiffFieldSpecified;
            }
            set {
                this.rRStake3DDiffFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRStakeNorthingDiff {
            get {
                return this.rRStakeNorthingDiffField;
            }
            set {
                this.rRStakeNorthingDiffField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRStakeNorthingDiffSpecified {
            get {
                return this.rRStakeNorthingDiffFieldSpecified;
            }
            set {
                this.rRStakeNorthingDiffFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRStakeEastingDiff {
            get {
                return this.rRStakeEastingDiffField;
            }
            set {
                this.rRStakeEastingDiffField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRStakeEastingDiffSpecified {
            get {
                return this.rRStakeEastingDiffFieldSpecified;
            }
            set {
                this.rRStakeEastingDiffFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRStakeEastingDiffNeg {
            get {
                return this.rRStakeEastingDiffNegField;
            }
            set {
                this.rRStakeEastingDiffNegField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRStakeEastingDiffNegSpecified {
            get {
                return this.rRStakeEastingDiffNegFieldSpecified;
            }
            set {
                this.rRStakeEastingDiffNegFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRStakeHeightDiff {
            get {
                return this.rRStakeHeightDiffField;
            }
            set {
                this.rRStakeHeightDiffField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRStakeHeightDiffSpecified {
            get {
                return this.rRStakeHeightDiffFieldSpecified;
            }
            set {
                this.rRStakeHeightDiffFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRLayerName {
            get {
                return this.rRLayerNameField;
            }
            set {
                this.rRLayerNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRHorizontalEndShift {
            get {
                return this.rRHorizontalEndShiftField;
            }
            set {
                this.rRHorizontalEndShiftField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRHorizontalEndShiftSpecified {
            get {
                return this.rRHorizontalEndShiftFieldSpecified;
            }
            set {
                this.rRHorizontalEndShiftFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRHzShiftBeforeAfter {
            get {
                return this.rRHzShiftBeforeAfterField;
            }
            set {
                this.rRHzShiftBeforeAfterField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRHzShiftBeforeAfterSpecified {
            get {
                return this.rRHzShiftBeforeAfterFieldSpecified;
            }
            set {
                this.rRHzShiftBeforeAfterFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRHzShiftBeginChainage {
            get {
                return this.rRHzShiftBeginChainageField;
            }
            set {
                this.rRHzShiftBeginChainageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRHzShiftBeginChainageSpecified {
            get {
                return this.rRHzShiftBeginChainageFieldSpecified;
            }
            set {
                this.rRHzShiftBeginChainageFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRHzShiftEndChainage {
            get {
                return this.rRHzShiftEndChainageField;
            }
            set {
                this.rRHzShiftEndChainageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRHzShiftEndChainageSpecified {
            get {
                return this.rRHzShiftEndChainageFieldSpecified;
            }
            set {
                this.rRHzShiftEndChainageFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRHzShiftType {
            get {
                return this.rRHzShiftTypeField;
            }
            set {
                this.rRHzShiftTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRHorizontalBeginShift {
            get {
                return this.rRHorizontalBeginShiftField;
            }
            set {
                this.rRHorizontalBeginShiftField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRHorizontalBeginShiftSpecified {
            get {
                return this.rRHorizontalBeginShiftFieldSpecified;
            }
            set {
                this.rRHorizontalBeginShiftFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRDTMHeightDiff {
            get {
                return this.rRDTMHeightDiffField;
            }
            set {
                this.rRDTMHeightDiffField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRDTMHeightDiffSpecified {
            get {
                return this.rRDTMHeightDiffFieldSpecified;
            }
            set {
                this.rRDTMHeightDiffFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRDTM2ndLayerName {
            get {
                return this.rRDTM2ndLayerNameField;
            }
            set {
                this.rRDTM2ndLayerNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRDTMName {
            get {
                return this.rRDTMNameField;
            }
            set {
                this.rRDTMNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRDTMTask {
            get {
                return this.rRDTMTaskField;
            }
            set {
                this.rRDTMTaskField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRDTMHeight {
            get {
                return this.rRDTMHeightField;
            }
            set {
                this.rRDTMHeightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRDTMHeightSpecified {
            get {
                return this.rRDTMHeightFieldSpecified;
            }
            set {
                this.rRDTMHeightFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRDTMDeltaHeight {
            get {
                return this.rRDTMDeltaHeightField;
            }
            set {
                this.rRDTMDeltaHeightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRDTMDeltaHeightSpecified {
            get {
                return this.rRDTMDeltaHeightFieldSpecified;
            }
            set {
                this.rRDTMDeltaHeightFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRDTMTriangleFlowDirection {
            get {
                return this.rRDTMTriangleFlowDirectionField;
            }
            set {
                this.rRDTMTriangleFlowDirectionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRDTMTriangleFlowRatio {
            get {
                return this.rRDTMTriangleFlowRatioField;
            }
            set {
                this.rRDTMTriangleFlowRatioField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRDTMTriangleFlowRatioSpecified {
            get {
                return this.rRDTMTriangleFlowRatioFieldSpecified;
            }
            set {
                this.rRDTMTriangleFlowRatioFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRDTMFlowDir2ndLayer {
            get {
                return this.rRDTMFlowDir2ndLayerField;
            }
            set {
                this.rRDTMFlowDir2ndLayerField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRDTMFlowRatio2ndLayer {
            get {
                return this.rRDTMFlowRatio2ndLayerField;
            }
            set {
                this.rRDTMFlowRatio2ndLayerField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRDTMFlowRatio2ndLayerSpecified {
            get {
                return this.rRDTMFlowRatio2ndLayerFieldSpecified;
            }
            set {
                this.rRDTMFlowRatio2ndLayerFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRDTMHeight2ndLayer {
            get {
                return this.rRDTMHeight2ndLayerField;
            }
            set {
                this.rRDTMHeight2ndLayerField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRDTMHeight2ndLayerSpecified {
            get {
                return this.rRDTMHeight2ndLayerFieldSpecified;
            }
            set {
                this.rRDTMHeight2ndLayerFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRDTMHeightDiff2ndLayer {
            get {
                return this.rRDTMHeightDiff2ndLayerField;
            }
            set {
                this.rRDTMHeightDiff2ndLayerField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRDTMHeightDiff2ndLayerSpecified {
            get {
                return this.rRDTMHeightDiff2ndLayerFieldSpecified;
            }
            set {
                this.rRDTMHeightDiff2ndLayerFieldSpecified = value;
            }
        }
    }
}
