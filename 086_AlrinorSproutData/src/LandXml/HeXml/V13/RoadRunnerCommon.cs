namespace Alrinor.Sprout.Data.LandXml.HeXml.V13 {
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.3")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.Xml.Serialization.XmlRootAttribute("RoadRunnerCommon", Namespace="http://xml.hexagon.com/schema/HeXML-1.3", IsNullable=false)]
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
        
        private string rRChainageVertBeginShiftField;
        
        private string rRChainageVertEndShiftField;
        
        private string rRVertShiftBeforeAfterField;
        
        private string rRBeginShiftVertChainageField;
        
        private string rREndShiftVertChainageField;
        
        private string rRVertShiftTypeField;
        
        private string rRCentreLineGradeField;
        
        private string rRCentreLineHeightField;
        
        private string rRCentreLineRadiusField;
        
        private string rRCentreLineTangentField;
        
        private string rRCentreLineTypeField;
        
        private string rRChainageIncrementField;
        
        private string rRCOGOMethodField;
        
        private string rRCurrentChainageField;
        
        private string rRCurrentDesignEastingField;
        
        private string rRCurrentDesignNorthField;
        
        private string rRCurrentDesignHeightField;
        
        private string rRDesignPointEastingField;
        
        private string rRDesignPointNorthingField;
        
        private string rRDesignPointEllHeightField;
        
        private string rRDesignPointOrthoHeightField;
        
        private string rRHeightDiffCentreLineField;
        
        private string rRHeightDiffStringLineField;
        
        private string rRNearestTangentPointField;
        
        private string roadNearestVerticalTangentPointField;
        
        private string rROffsetDirectionMethodField;
        
        private string rROffsetCentreLineField;
        
        private string rROffsetStringlineField;
        
        private string rRStakeCheckHeightDiffField;
        
        private string rRStakeCheckOffsetField;
        
        private string rRStakeDefinedChainageField;
        
        private string rRLayerNameField;
        
        private string rRHorizontalEndShiftField;
        
        private string rRHzShiftBeforeAfterField;
        
        private string rRHzShiftBeginChainageField;
        
        private string rRHzShiftEndChainageField;
        
        private string rRHzShiftTypeField;
        
        private string rRHorizontalBeginShiftField;
        
        private string rRDTMHeightDiffField;
        
        private string rRDTM2ndLayerNameField;
        
        private string rRDTMNameField;
        
        private string rRDTMTaskField;
        
        private string rRDTMHeightField;
        
        private string rRDTMDeltaHeightField;
        
        private string rRDTMTriangleFlowDirectionField;
        
        private string rRDTMTriangleFlowRatioField;
        
        private string rRDTMFlowDir2ndLayerField;
        
        private string rRDTMFlowRatio2ndLayerField;
        
        private string rRDTMHeight2ndLayerField;
        
        private string rRDTMHeightDiff2ndLayerField;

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
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RRChainageVertBeginShift {
            get {
                return this.rRChainageVertBeginShiftField;
            }
            set {
                this.rRChainageVertBeginShiftField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RRChainageVertEndShift {
            get {
                return this.rRChainageVertEndShiftField;
            }
            set {
                this.rRChainageVertEndShiftField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RRVertShiftBeforeAfter {
            get {
                return this.rRVertShiftBeforeAfterField;
            }
            set {
                this.rRVertShiftBeforeAfterField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RRBeginShiftVertChainage {
            get {
                return this.rRBeginShiftVertChainageField;
            }
            set {
                this.rRBeginShiftVertChainageField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RREndShiftVertChainage {
            get {
                return this.rREndShiftVertChainageField;
            }
            set {
                this.rREndShiftVertChainageField = value;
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
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RRCentreLineGrade {
            get {
                return this.rRCentreLineGradeField;
            }
            set {
                this.rRCentreLineGradeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RRCentreLineHeight {
            get {
                return this.rRCentreLineHeightField;
            }
            set {
                this.rRCentreLineHeightField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RRCentreLineRadius {
            get {
                return this.rRCentreLineRadiusField;
            }
            set {
                this.rRCentreLineRadiusField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RRCentreLineTangent {
            get {
                return this.rRCentreLineTangentField;
            }
            set {
                this.rRCentreLineTangentField = value;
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
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RRChainageIncrement {
            get {
                return this.rRChainageIncrementField;
            }
            set {
                this.rRChainageIncrementField = value;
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
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RRCurrentChainage {
            get {
                return this.rRCurrentChainageField;
            }
            set {
                this.rRCurrentChainageField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RRCurrentDesignEasting {
            get {
                return this.rRCurrentDesignEastingField;
            }
            set {
                this.rRCurrentDesignEastingField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RRCurrentDesignNorth {
            get {
                return this.rRCurrentDesignNorthField;
            }
            set {
                this.rRCurrentDesignNorthField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RRCurrentDesignHeight {
            get {
                return this.rRCurrentDesignHeightField;
            }
            set {
                this.rRCurrentDesignHeightField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RRDesignPointEasting {
            get {
                return this.rRDesignPointEastingField;
            }
            set {
                this.rRDesignPointEastingField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RRDesignPointNorthing {
            get {
                return this.rRDesignPointNorthingField;
            }
            set {
                this.rRDesignPointNorthingField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RRDesignPointEllHeight {
            get {
                return this.rRDesignPointEllHeightField;
            }
            set {
                this.rRDesignPointEllHeightField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RRDesignPointOrthoHeight {
            get {
                return this.rRDesignPointOrthoHeightField;
            }
            set {
                this.rRDesignPointOrthoHeightField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RRHeightDiffCentreLine {
            get {
                return this.rRHeightDiffCentreLineField;
            }
            set {
                this.rRHeightDiffCentreLineField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RRHeightDiffStringLine {
            get {
                return this.rRHeightDiffStringLineField;
            }
            set {
                this.rRHeightDiffStringLineField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRNearestTangentPoint {
            get {
                return this.rRNearestTangentPointField;
            }
            set {
                this.rRNearestTangentPointField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadNearestVerticalTangentPoint {
            get {
                return this.roadNearestVerticalTangentPointField;
            }
            set {
                this.roadNearestVerticalTangentPointField = value;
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
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RRStakeCheckHeightDiff {
            get {
                return this.rRStakeCheckHeightDiffField;
            }
            set {
                this.rRStakeCheckHeightDiffField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RRStakeCheckOffset {
            get {
                return this.rRStakeCheckOffsetField;
            }
            set {
                this.rRStakeCheckOffsetField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RRStakeDefinedChainage {
            get {
                return this.rRStakeDefinedChainageField;
            }
            set {
                this.rRStakeDefinedChainageField = value;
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
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RRHorizontalEndShift {
            get {
                return this.rRHorizontalEndShiftField;
            }
            set {
                this.rRHorizontalEndShiftField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RRHzShiftBeforeAfter {
            get {
                return this.rRHzShiftBeforeAfterField;
            }
            set {
                this.rRHzShiftBeforeAfterField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RRHzShiftBeginChainage {
            get {
                return this.rRHzShiftBeginChainageField;
            }
            set {
                this.rRHzShiftBeginChainageField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RRHzShiftEndChainage {
            get {
                return this.rRHzShiftEndChainageField;
            }
            set {
                this.rRHzShiftEndChainageField = value;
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
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RRHorizontalBeginShift {
            get {
                return this.rRHorizontalBeginShiftField;
            }
            set {
                this.rRHorizontalBeginShiftField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RRDTMHeightDiff {
            get {
                return this.rRDTMHeightDiffField;
            }
            set {
                this.rRDTMHeightDiffField = value;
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
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RRDTMHeight {
            get {
                return this.rRDTMHeightField;
            }
            set {
                this.rRDTMHeightField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RRDTMDeltaHeight {
            get {
                return this.rRDTMDeltaHeightField;
            }
            set {
                this.rRDTMDeltaHeightField = value;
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
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RRDTMTriangleFlowRatio {
            get {
                return this.rRDTMTriangleFlowRatioField;
            }
            set {
                this.rRDTMTriangleFlowRatioField = value;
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
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RRDTMFlowRatio2ndLayer {
            get {
                return this.rRDTMFlowRatio2ndLayerField;
            }
            set {
                this.rRDTMFlowRatio2ndLayerField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RRDTMHeight2ndLayer {
            get {
                return this.rRDTMHeight2ndLayerField;
            }
            set {
                this.rRDTMHeight2ndLayerField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RRDTMHeightDiff2ndLayer {
            get {
                return this.rRDTMHeightDiff2ndLayerField;
            }
            set {
                this.rRDTMHeightDiff2ndLayerField = value;
            }
        }
    }
}
