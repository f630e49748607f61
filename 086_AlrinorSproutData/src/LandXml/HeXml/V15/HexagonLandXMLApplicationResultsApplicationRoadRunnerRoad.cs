namespace Alrinor.Sprout.Data.LandXml.HeXml.V15 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
    public partial class HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad : RoadRunnerCommon {
        
        private string rRRoadJobNameField;
        
        private string roadStringLineName1Field;
        
        private string roadStringLineName2Field;
        
        private System.Nullable<double> roadActualAngletoAlignmentField;
        
        private string road2ndLineNameField;
        
        private System.Nullable<double> road2ndLineChainageField;
        
        private System.Nullable<double> road2ndLineDefinedHzOffsetField;
        
        private System.Nullable<double> road2ndLineDefinedVertOffsetField;
        
        private System.Nullable<double> roadScaleFactorField;
        
        private System.Nullable<double> roadVerticalAlignmentSquareOffsetField;
        
        private System.Nullable<double> roadLengthVerticalAlignmentField;
        
        private System.Nullable<double> roadActualHeightField;
        
        private System.Nullable<double> roadDirectionToPointField;
        
        private System.Nullable<double> roadDistanceToPointField;
        
        private System.Nullable<double> roadDefinedAngleToAlignmentField;
        
        private System.Nullable<double> road2ndLineActualHzOffsetField;
        
        private System.Nullable<double> road2ndLineActualVertOffsetField;
        
        private string roadTaskTypeField;
        
        private string roadHingeNameField;
        
        private System.Nullable<double> roadCrossSlopeRatioField;
        
        private System.Nullable<double> roadCrossSlopeWidthField;
        
        private System.Nullable<double> roadHeightDiffLeftStringlineField;
        
        private System.Nullable<double> roadHeightDiffReferenceStringlineField;
        
        private System.Nullable<double> roadHeightDiffRightStringlineField;
        
        private System.Nullable<double> roadHeightDifferenceCentreLineField;
        
        private System.Nullable<double> roadHeightDifferenceCrossSlopeField;
        
        private string roadLeftStringlineNameField;
        
        private System.Nullable<double> roadOffsetCrossSlopeField;
        
        private System.Nullable<double> roadOffsetLeftStringlineField;
        
        private System.Nullable<double> roadOffsetReferenceStringlineField;
        
        private System.Nullable<double> roadOffsetRightStringlineField;
        
        private string roadReferenceStringlineNameField;
        
        private string roadRightStringlineNameField;
        
        private System.Nullable<double> roadSquareOffsetField;
        
        private System.Nullable<double> roadBatterrailOverGroundCutField;
        
        private System.Nullable<double> roadBatterrailOverGroundFillField;
        
        private System.Nullable<double> roadReferenceOffsetField;
        
        private System.Nullable<double> roadTravellerHeightOverBatterFillField;
        
        private System.Nullable<double> roadTravellerHeightOverBatterCutField;
        
        private string roadSlopeMethodField;
        
        private string roadProject2ndLineField;
        
        private string roadRefHingeLineField;
        
        private System.Nullable<double> roadTravellerHeightField;
        
        private System.Nullable<double> roadApplyShiftHzField;
        
        private System.Nullable<double> roadApplyShiftVertField;
        
        private System.Nullable<double> roadSelectLineMidField;
        
        private System.Nullable<double> roadSelectLine2ndField;
        
        private System.Nullable<double> roadLineLeftSlopeField;
        
        private System.Nullable<double> roadLineRightSlopeField;
        
        private System.Nullable<double> roadLineLeftCrossSlopeField;
        
        private System.Nullable<double> roadLineRightCrossSlopeField;
        
        private System.Nullable<double> roadLineLeftCrownField;
        
        private System.Nullable<double> roadLineMidCrownField;
        
        private System.Nullable<double> roadLineRightCrownField;
        
        private string roadManualSlopeTypeField;
        
        private System.Nullable<double> roadManualSlopeDirectionField;
        
        private System.Nullable<double> roadManualSlopeCutRatioField;
        
        private System.Nullable<double> roadManualSlopeFillRatioField;
        
        private System.Nullable<double> roadManualSlopeHingeApplyField;
        
        private string roadManualSlopeHingeTypeField;
        
        private System.Nullable<double> roadManualSlopeHingeOffsetField;
        
        private System.Nullable<double> roadManualSlopeHingeHeightField;
        
        private System.Nullable<double> roadManualSlopeHingeHeightDiffField;
        
        private string roadManualSlopeHingeDTMLayerField;
        
        private System.Nullable<double> roadCurrentRatioSlopeHingeField;
        
        private System.Nullable<double> roadDefinedHingeHeightField;
        
        private System.Nullable<double> roadDefinedHingeHeightDiffField;
        
        private System.Nullable<double> roadDefinedHingeOffsetField;
        
        private System.Nullable<double> roadHeightDiffSlopeField;
        
        private System.Nullable<double> roadHeightDiff2ndLineField;
        
        private System.Nullable<double> roadHingeOffsetField;
        
        private System.Nullable<double> roadOffset2ndLineField;
        
        private System.Nullable<double> roadOffsetSlopeField;
        
        private System.Nullable<double> roadReferenceDefinedOffsetField;
        
        private System.Nullable<double> roadSlopeDistHingeField;
        
        private System.Nullable<double> roadSlopeRatioField;
        
        private string roadSlopeTypeField;
        
        private string roadSlopeManualDesignField;
        
        private System.Nullable<double> roadSquareSlopeDistField;
        
        private System.Nullable<double> roadDefinedTravellerHeightField;
        
        private System.Nullable<double> roadDefinedHingeRelHeightField;
        
        private string roadMidStringlineNameField;
        
        private string roadActiveCrossSlopeField;
        
        private System.Nullable<double> roadActiveCrossSlopeRatioField;
        
        private System.Nullable<double> roadHeightDiffCrownField;
        
        private System.Nullable<double> roadHeightDiffMidStringlineField;
        
        private System.Nullable<double> roadLeftCrossSlopeHeightDiffField;
        
        private System.Nullable<double> roadLeftCrossSlopeRatioField;
        
        private System.Nullable<double> roadOffsetMidStringlineField;
        
        private System.Nullable<double> roadRightCrossSlopeHeightDiffField;
        
        private System.Nullable<double> roadRightCrossSlopeRatioField;
        
        private System.Nullable<double> roadRightCrossSlopeWidthField;
        
        private string roadLayerTaskField;
        
        private string roadHzOffsetLayerField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRRoadJobName {
            get {
                return this.rRRoadJobNameField;
            }
            set {
                this.rRRoadJobNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadStringLineName1 {
            get {
                return this.roadStringLineName1Field;
            }
            set {
                this.roadStringLineName1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadStringLineName2 {
            get {
                return this.roadStringLineName2Field;
            }
            set {
                this.roadStringLineName2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadActualAngletoAlignment {
            get {
                if (this.roadActualAngletoAlignmentField.HasValue) {
                    return this.roadActualAngletoAlignmentField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadActualAngletoAlignmentField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadActualAngletoAlignmentSpecified {
            get {
                return this.roadActualAngletoAlignmentField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadActualAngletoAlignmentField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Road2ndLineName {
            get {
                return this.road2ndLineNameField;
            }
            set {
                this.road2ndLineNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Road2ndLineChainage {
            get {
                if (this.road2ndLineChainageField.HasValue) {
                    return this.road2ndLineChainageField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.road2ndLineChainageField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Road2ndLineChainageSpecified {
            get {
                return this.road2ndLineChainageField.HasValue;
            }
            set {
                if (value == false) {
                    this.road2ndLineChainageField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Road2ndLineDefinedHzOffset {
            get {
                if (this.road2ndLineDefinedHzOffsetField.HasValue) {
                    return this.road2ndLineDefinedHzOffsetField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.road2ndLineDefinedHzOffsetField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Road2ndLineDefinedHzOffsetSpecified {
            get {
                return this.road2ndLineDefinedHzOffsetField.HasValue;
            }
            set {
                if (value == false) {
                    this.road2ndLineDefinedHzOffsetField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Road2ndLineDefinedVertOffset {
            get {
                if (this.road2ndLineDefinedVertOffsetField.HasValue) {
                    return this.road2ndLineDefinedVertOffsetField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.road2ndLineDefinedVertOffsetField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Road2ndLineDefinedVertOffsetSpecified {
            get {
                return this.road2ndLineDefinedVertOffsetField.HasValue;
            }
            set {
                if (value == false) {
                    this.road2ndLineDefinedVertOffsetField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadScaleFactor {
            get {
                if (this.roadScaleFactorField.HasValue) {
                    return this.roadScaleFactorField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadScaleFactorField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadScaleFactorSpecified {
            get {
                return this.roadScaleFactorField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadScaleFactorField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadVerticalAlignmentSquareOffset {
            get {
                if (this.roadVerticalAlignmentSquareOffsetField.HasValue) {
                    return this.roadVerticalAlignmentSquareOffsetField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadVerticalAlignmentSquareOffsetField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadVerticalAlignmentSquareOffsetSpecified {
            get {
                return this.roadVerticalAlignmentSquareOffsetField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadVerticalAlignmentSquareOffsetField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadLengthVerticalAlignment {
            get {
                if (this.roadLengthVerticalAlignmentField.HasValue) {
                    return this.roadLengthVerticalAlignmentField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadLengthVerticalAlignmentField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadLengthVerticalAlignmentSpecified {
            get {
                return this.roadLengthVerticalAlignmentField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadLengthVerticalAlignmentField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadActualHeight {
            get {
                if (this.roadActualHeightField.HasValue) {
                    return this.roadActualHeightField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadActualHeightField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadActualHeightSpecified {
            get {
                return this.roadActualHeightField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadActualHeightField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadDirectionToPoint {
            get {
                if (this.roadDirectionToPointField.HasValue) {
                    return this.roadDirectionToPointField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadDirectionToPointField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadDirectionToPointSpecified {
            get {
                return this.roadDirectionToPointField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadDirectionToPointField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadDistanceToPoint {
            get {
                if (this.roadDistanceToPointField.HasValue) {
                    return this.roadDistanceToPointField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadDistanceToPointField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadDistanceToPointSpecified {
            get {
                return this.roadDistanceToPointField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadDistanceToPointField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadDefinedAngleToAlignment {
            get {
                if (this.roadDefinedAngleToAlignmentField.HasValue) {
                    return this.roadDefinedAngleToAlignmentField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadDefinedAngleToAlignmentField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadDefinedAngleToAlignmentSpecified {
            get {
                return this.roadDefinedAngleToAlignmentField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadDefinedAngleToAlignmentField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Road2ndLineActualHzOffset {
            get {
                if (this.road2ndLineActualHzOffsetField.HasValue) {
                    return this.road2ndLineActualHzOffsetField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.road2ndLineActualHzOffsetField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Road2ndLineActualHzOffsetSpecified {
            get {
                return this.road2ndLineActualHzOffsetField.HasValue;
            }
            set {
                if (value == false) {
                    this.road2ndLineActualHzOffsetField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Road2ndLineActualVertOffset {
            get {
                if (this.road2ndLineActualVertOffsetField.HasValue) {
                    return this.road2ndLineActualVertOffsetField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.road2ndLineActualVertOffsetField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Road2ndLineActualVertOffsetSpecified {
            get {
                return this.road2ndLineActualVertOffsetField.HasValue;
            }
            set {
                if (value == false) {
                    this.road2ndLineActualVertOffsetField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadTaskType {
            get {
                return this.roadTaskTypeField;
            }
            set {
                this.roadTaskTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadHingeName {
            get {
                return this.roadHingeNameField;
            }
            set {
                this.roadHingeNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadCrossSlopeRatio {
            get {
                if (this.roadCrossSlopeRatioField.HasValue) {
                    return this.roadCrossSlopeRatioField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadCrossSlopeRatioField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadCrossSlopeRatioSpecified {
            get {
                return this.roadCrossSlopeRatioField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadCrossSlopeRatioField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadCrossSlopeWidth {
            get {
                if (this.roadCrossSlopeWidthField.HasValue) {
                    return this.roadCrossSlopeWidthField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadCrossSlopeWidthField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadCrossSlopeWidthSpecified {
            get {
                return this.roadCrossSlopeWidthField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadCrossSlopeWidthField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadHeightDiffLeftStringline {
            get {
                if (this.roadHeightDiffLeftStringlineField.HasValue) {
                    return this.roadHeightDiffLeftStringlineField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadHeightDiffLeftStringlineField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadHeightDiffLeftStringlineSpecified {
            get {
                return this.roadHeightDiffLeftStringlineField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadHeightDiffLeftStringlineField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadHeightDiffReferenceStringline {
            get {
                if (this.roadHeightDiffReferenceStringlineField.HasValue) {
                    return this.roadHeightDiffReferenceStringlineField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadHeightDiffReferenceStringlineField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadHeightDiffReferenceStringlineSpecified {
            get {
                return this.roadHeightDiffReferenceStringlineField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadHeightDiffReferenceStringlineField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadHeightDiffRightStringline {
            get {
                if (this.roadHeightDiffRightStringlineField.HasValue) {
                    return this.roadHeightDiffRightStringlineField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadHeightDiffRightStringlineField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadHeightDiffRightStringlineSpecified {
            get {
                return this.roadHeightDiffRightStringlineField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadHeightDiffRightStringlineField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadHeightDifferenceCentreLine {
            get {
                if (this.roadHeightDifferenceCentreLineField.HasValue) {
                    return this.roadHeightDifferenceCentreLineField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadHeightDifferenceCentreLineField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadHeightDifferenceCentreLineSpecified {
            get {
                return this.roadHeightDifferenceCentreLineField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadHeightDifferenceCentreLineField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadHeightDifferenceCrossSlope {
            get {
                if (this.roadHeightDifferenceCrossSlopeField.HasValue) {
                    return this.roadHeightDifferenceCrossSlopeField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadHeightDifferenceCrossSlopeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadHeightDifferenceCrossSlopeSpecified {
            get {
                return this.roadHeightDifferenceCrossSlopeField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadHeightDifferenceCrossSlopeField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadLeftStringlineName {
            get {
                return this.roadLeftStringlineNameField;
            }
            set {
                this.roadLeftStringlineNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadOffsetCrossSlope {
            get {
                if (this.roadOffsetCrossSlopeField.HasValue) {
                    return this.roadOffsetCrossSlopeField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadOffsetCrossSlopeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadOffsetCrossSlopeSpecified {
            get {
                return this.roadOffsetCrossSlopeField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadOffsetCrossSlopeField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadOffsetLeftStringline {
            get {
                if (this.roadOffsetLeftStringlineField.HasValue) {
                    return this.roadOffsetLeftStringlineField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadOffsetLeftStringlineField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadOffsetLeftStringlineSpecified {
            get {
                return this.roadOffsetLeftStringlineField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadOffsetLeftStringlineField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadOffsetReferenceStringline {
            get {
                if (this.roadOffsetReferenceStringlineField.HasValue) {
                    return this.roadOffsetReferenceStringlineField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadOffsetReferenceStringlineField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadOffsetReferenceStringlineSpecified {
            get {
                return this.roadOffsetReferenceStringlineField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadOffsetReferenceStringlineField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadOffsetRightStringline {
            get {
                if (this.roadOffsetRightStringlineField.HasValue) {
                    return this.roadOffsetRightStringlineField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadOffsetRightStringlineField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadOffsetRightStringlineSpecified {
            get {
                return this.roadOffsetRightStringlineField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadOffsetRightStringlineField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadReferenceStringlineName {
            get {
                return this.roadReferenceStringlineNameField;
            }
            set {
                this.roadReferenceStringlineNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadRightStringlineName {
            get {
                return this.roadRightStringlineNameField;
            }
            set {
                this.roadRightStringlineNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadSquareOffset {
            get {
                if (this.roadSquareOffsetField.HasValue) {
                    return this.roadSquareOffsetField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadSquareOffsetField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadSquareOffsetSpecified {
            get {
                return this.roadSquareOffsetField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadSquareOffsetField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadBatterrailOverGroundCut {
            get {
                if (this.roadBatterrailOverGroundCutField.HasValue) {
                    return this.roadBatterrailOverGroundCutField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadBatterrailOverGroundCutField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadBatterrailOverGroundCutSpecified {
            get {
                return this.roadBatterrailOverGroundCutField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadBatterrailOverGroundCutField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadBatterrailOverGroundFill {
            get {
                if (this.roadBatterrailOverGroundFillField.HasValue) {
                    return this.roadBatterrailOverGroundFillField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadBatterrailOverGroundFillField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadBatterrailOverGroundFillSpecified {
            get {
                return this.roadBatterrailOverGroundFillField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadBatterrailOverGroundFillField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadReferenceOffset {
            get {
                if (this.roadReferenceOffsetField.HasValue) {
                    return this.roadReferenceOffsetField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadReferenceOffsetField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadReferenceOffsetSpecified {
            get {
                return this.roadReferenceOffsetField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadReferenceOffsetField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadTravellerHeightOverBatterFill {
            get {
                if (this.roadTravellerHeightOverBatterFillField.HasValue) {
                    return this.roadTravellerHeightOverBatterFillField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadTravellerHeightOverBatterFillField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadTravellerHeightOverBatterFillSpecified {
            get {
                return this.roadTravellerHeightOverBatterFillField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadTravellerHeightOverBatterFillField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadTravellerHeightOverBatterCut {
            get {
                if (this.roadTravellerHeightOverBatterCutField.HasValue) {
                    return this.roadTravellerHeightOverBatterCutField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadTravellerHeightOverBatterCutField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadTravellerHeightOverBatterCutSpecified {
            get {
                return this.roadTravellerHeightOverBatterCutField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadTravellerHeightOverBatterCutField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadSlopeMethod {
            get {
                return this.roadSlopeMethodField;
            }
            set {
                this.roadSlopeMethodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadProject2ndLine {
            get {
                return this.roadProject2ndLineField;
            }
            set {
                this.roadProject2ndLineField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadRefHingeLine {
            get {
                return this.roadRefHingeLineField;
            }
            set {
                this.roadRefHingeLineField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadTravellerHeight {
            get {
                if (this.roadTravellerHeightField.HasValue) {
                    return this.roadTravellerHeightField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadTravellerHeightField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadTravellerHeightSpecified {
            get {
                return this.roadTravellerHeightField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadTravellerHeightField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadApplyShiftHz {
            get {
                if (this.roadApplyShiftHzField.HasValue) {
                    return this.roadApplyShiftHzField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadApplyShiftHzField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadApplyShiftHzSpecified {
            get {
                return this.roadApplyShiftHzField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadApplyShiftHzField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadApplyShiftVert {
            get {
                if (this.roadApplyShiftVertField.HasValue) {
                    return this.roadApplyShiftVertField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadApplyShiftVertField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadApplyShiftVertSpecified {
            get {
                return this.roadApplyShiftVertField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadApplyShiftVertField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadSelectLineMid {
            get {
                if (this.roadSelectLineMidField.HasValue) {
                    return this.roadSelectLineMidField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadSelectLineMidField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadSelectLineMidSpecified {
            get {
                return this.roadSelectLineMidField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadSelectLineMidField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadSelectLine2nd {
            get {
                if (this.roadSelectLine2ndField.HasValue) {
                    return this.roadSelectLine2ndField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadSelectLine2ndField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadSelectLine2ndSpecified {
            get {
                return this.roadSelectLine2ndField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadSelectLine2ndField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadLineLeftSlope {
            get {
                if (this.roadLineLeftSlopeField.HasValue) {
                    return this.roadLineLeftSlopeField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadLineLeftSlopeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadLineLeftSlopeSpecified {
            get {
                return this.roadLineLeftSlopeField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadLineLeftSlopeField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadLineRightSlope {
            get {
                if (this.roadLineRightSlopeField.HasValue) {
                    return this.roadLineRightSlopeField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadLineRightSlopeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadLineRightSlopeSpecified {
            get {
                return this.roadLineRightSlopeField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadLineRightSlopeField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadLineLeftCrossSlope {
            get {
                if (this.roadLineLeftCrossSlopeField.HasValue) {
                    return this.roadLineLeftCrossSlopeField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadLineLeftCrossSlopeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadLineLeftCrossSlopeSpecified {
            get {
                return this.roadLineLeftCrossSlopeField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadLineLeftCrossSlopeField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadLineRightCrossSlope {
            get {
                if (this.roadLineRightCrossSlopeField.HasValue) {
                    return this.roadLineRightCrossSlopeField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadLineRightCrossSlopeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadLineRightCrossSlopeSpecified {
            get {
                return this.roadLineRightCrossSlopeField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadLineRightCrossSlopeField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadLineLeftCrown {
            get {
                if (this.roadLineLeftCrownField.HasValue) {
                    return this.roadLineLeftCrownField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadLineLeftCrownField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadLineLeftCrownSpecified {
            get {
                return this.roadLineLeftCrownField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadLineLeftCrownField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadLineMidCrown {
            get {
                if (this.roadLineMidCrownField.HasValue) {
                    return this.roadLineMidCrownField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadLineMidCrownField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadLineMidCrownSpecified {
            get {
                return this.roadLineMidCrownField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadLineMidCrownField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadLineRightCrown {
            get {
                if (this.roadLineRightCrownField.HasValue) {
                    return this.roadLineRightCrownField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadLineRightCrownField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadLineRightCrownSpecified {
            get {
                return this.roadLineRightCrownField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadLineRightCrownField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadManualSlopeType {
            get {
                return this.roadManualSlopeTypeField;
            }
            set {
                this.roadManualSlopeTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadManualSlopeDirection {
            get {
                if (this.roadManualSlopeDirectionField.HasValue) {
                    return this.roadManualSlopeDirectionField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadManualSlopeDirectionField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadManualSlopeDirectionSpecified {
            get {
                return this.roadManualSlopeDirectionField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadManualSlopeDirectionField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadManualSlopeCutRatio {
            get {
                if (this.roadManualSlopeCutRatioField.HasValue) {
                    return this.roadManualSlopeCutRatioField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadManualSlopeCutRatioField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadManualSlopeCutRatioSpecified {
            get {
                return this.roadManualSlopeCutRatioField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadManualSlopeCutRatioField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadManualSlopeFillRatio {
            get {
                if (this.roadManualSlopeFillRatioField.HasValue) {
                    return this.roadManualSlopeFillRatioField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadManualSlopeFillRatioField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadManualSlopeFillRatioSpecified {
            get {
                return this.roadManualSlopeFillRatioField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadManualSlopeFillRatioField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadManualSlopeHingeApply {
            get {
                if (this.roadManualSlopeHingeApplyField.HasValue) {
                    return this.roadManualSlopeHingeApplyField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadManualSlopeHingeApplyField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadManualSlopeHingeApplySpecified {
            get {
                return this.roadManualSlopeHingeApplyField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadManualSlopeHingeApplyField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadManualSlopeHingeType {
            get {
                return this.roadManualSlopeHingeTypeField;
            }
            set {
                this.roadManualSlopeHingeTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadManualSlopeHingeOffset {
            get {
                if (this.roadManualSlopeHingeOffsetField.HasValue) {
                    return this.roadManualSlopeHingeOffsetField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadManualSlopeHingeOffsetField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadManualSlopeHingeOffsetSpecified {
            get {
                return this.roadManualSlopeHingeOffsetField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadManualSlopeHingeOffsetField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadManualSlopeHingeHeight {
            get {
                if (this.roadManualSlopeHingeHeightField.HasValue) {
                    return this.roadManualSlopeHingeHeightField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadManualSlopeHingeHeightField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadManualSlopeHingeHeightSpecified {
            get {
                return this.roadManualSlopeHingeHeightField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadManualSlopeHingeHeightField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadManualSlopeHingeHeightDiff {
            get {
                if (this.roadManualSlopeHingeHeightDiffField.HasValue) {
                    return this.roadManualSlopeHingeHeightDiffField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadManualSlopeHingeHeightDiffField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadManualSlopeHingeHeightDiffSpecified {
            get {
                return this.roadManualSlopeHingeHeightDiffField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadManualSlopeHingeHeightDiffField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadManualSlopeHingeDTMLayer {
            get {
                return this.roadManualSlopeHingeDTMLayerField;
            }
            set {
                this.roadManualSlopeHingeDTMLayerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadCurrentRatioSlopeHinge {
            get {
                if (this.roadCurrentRatioSlopeHingeField.HasValue) {
                    return this.roadCurrentRatioSlopeHingeField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadCurrentRatioSlopeHingeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadCurrentRatioSlopeHingeSpecified {
            get {
                return this.roadCurrentRatioSlopeHingeField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadCurrentRatioSlopeHingeField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadDefinedHingeHeight {
            get {
                if (this.roadDefinedHingeHeightField.HasValue) {
                    return this.roadDefinedHingeHeightField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadDefinedHingeHeightField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadDefinedHingeHeightSpecified {
            get {
                return this.roadDefinedHingeHeightField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadDefinedHingeHeightField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadDefinedHingeHeightDiff {
            get {
                if (this.roadDefinedHingeHeightDiffField.HasValue) {
                    return this.roadDefinedHingeHeightDiffField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadDefinedHingeHeightDiffField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadDefinedHingeHeightDiffSpecified {
            get {
                return this.roadDefinedHingeHeightDiffField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadDefinedHingeHeightDiffField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadDefinedHingeOffset {
            get {
                if (this.roadDefinedHingeOffsetField.HasValue) {
                    return this.roadDefinedHingeOffsetField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadDefinedHingeOffsetField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadDefinedHingeOffsetSpecified {
            get {
                return this.roadDefinedHingeOffsetField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadDefinedHingeOffsetField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadHeightDiffSlope {
            get {
                if (this.roadHeightDiffSlopeField.HasValue) {
                    return this.roadHeightDiffSlopeField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadHeightDiffSlopeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadHeightDiffSlopeSpecified {
            get {
                return this.roadHeightDiffSlopeField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadHeightDiffSlopeField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadHeightDiff2ndLine {
            get {
                if (this.roadHeightDiff2ndLineField.HasValue) {
                    return this.roadHeightDiff2ndLineField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadHeightDiff2ndLineField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadHeightDiff2ndLineSpecified {
            get {
                return this.roadHeightDiff2ndLineField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadHeightDiff2ndLineField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadHingeOffset {
            get {
                if (this.roadHingeOffsetField.HasValue) {
                    return this.roadHingeOffsetField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadHingeOffsetField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadHingeOffsetSpecified {
            get {
                return this.roadHingeOffsetField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadHingeOffsetField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadOffset2ndLine {
            get {
                if (this.roadOffset2ndLineField.HasValue) {
                    return this.roadOffset2ndLineField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadOffset2ndLineField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadOffset2ndLineSpecified {
            get {
                return this.roadOffset2ndLineField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadOffset2ndLineField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadOffsetSlope {
            get {
                if (this.roadOffsetSlopeField.HasValue) {
                    return this.roadOffsetSlopeField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadOffsetSlopeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadOffsetSlopeSpecified {
            get {
                return this.roadOffsetSlopeField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadOffsetSlopeField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadReferenceDefinedOffset {
            get {
                if (this.roadReferenceDefinedOffsetField.HasValue) {
                    return this.roadReferenceDefinedOffsetField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadReferenceDefinedOffsetField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadReferenceDefinedOffsetSpecified {
            get {
                return this.roadReferenceDefinedOffsetField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadReferenceDefinedOffsetField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadSlopeDistHinge {
            get {
                if (this.roadSlopeDistHingeField.HasValue) {
                    return this.roadSlopeDistHingeField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadSlopeDistHingeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadSlopeDistHingeSpecified {
            get {
                return this.roadSlopeDistHingeField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadSlopeDistHingeField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadSlopeRatio {
            get {
                if (this.roadSlopeRatioField.HasValue) {
                    return this.roadSlopeRatioField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadSlopeRatioField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadSlopeRatioSpecified {
            get {
                return this.roadSlopeRatioField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadSlopeRatioField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadSlopeType {
            get {
                return this.roadSlopeTypeField;
            }
            set {
                this.roadSlopeTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadSlopeManualDesign {
            get {
                return this.roadSlopeManualDesignField;
            }
            set {
                this.roadSlopeManualDesignField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadSquareSlopeDist {
            get {
                if (this.roadSquareSlopeDistField.HasValue) {
                    return this.roadSquareSlopeDistField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadSquareSlopeDistField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadSquareSlopeDistSpecified {
            get {
                return this.roadSquareSlopeDistField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadSquareSlopeDistField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadDefinedTravellerHeight {
            get {
                if (this.roadDefinedTravellerHeightField.HasValue) {
                    return this.roadDefinedTravellerHeightField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadDefinedTravellerHeightField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadDefinedTravellerHeightSpecified {
            get {
                return this.roadDefinedTravellerHeightField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadDefinedTravellerHeightField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadDefinedHingeRelHeight {
            get {
                if (this.roadDefinedHingeRelHeightField.HasValue) {
                    return this.roadDefinedHingeRelHeightField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadDefinedHingeRelHeightField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadDefinedHingeRelHeightSpecified {
            get {
                return this.roadDefinedHingeRelHeightField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadDefinedHingeRelHeightField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadMidStringlineName {
            get {
                return this.roadMidStringlineNameField;
            }
            set {
                this.roadMidStringlineNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadActiveCrossSlope {
            get {
                return this.roadActiveCrossSlopeField;
            }
            set {
                this.roadActiveCrossSlopeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadActiveCrossSlopeRatio {
            get {
                if (this.roadActiveCrossSlopeRatioField.HasValue) {
                    return this.roadActiveCrossSlopeRatioField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadActiveCrossSlopeRatioField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadActiveCrossSlopeRatioSpecified {
            get {
                return this.roadActiveCrossSlopeRatioField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadActiveCrossSlopeRatioField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadHeightDiffCrown {
            get {
                if (this.roadHeightDiffCrownField.HasValue) {
                    return this.roadHeightDiffCrownField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadHeightDiffCrownField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadHeightDiffCrownSpecified {
            get {
                return this.roadHeightDiffCrownField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadHeightDiffCrownField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadHeightDiffMidStringline {
            get {
                if (this.roadHeightDiffMidStringlineField.HasValue) {
                    return this.roadHeightDiffMidStringlineField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadHeightDiffMidStringlineField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadHeightDiffMidStringlineSpecified {
            get {
                return this.roadHeightDiffMidStringlineField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadHeightDiffMidStringlineField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadLeftCrossSlopeHeightDiff {
            get {
                if (this.roadLeftCrossSlopeHeightDiffField.HasValue) {
                    return this.roadLeftCrossSlopeHeightDiffField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadLeftCrossSlopeHeightDiffField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadLeftCrossSlopeHeightDiffSpecified {
            get {
                return this.roadLeftCrossSlopeHeightDiffField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadLeftCrossSlopeHeightDiffField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadLeftCrossSlopeRatio {
            get {
                if (this.roadLeftCrossSlopeRatioField.HasValue) {
                    return this.roadLeftCrossSlopeRatioField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadLeftCrossSlopeRatioField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadLeftCrossSlopeRatioSpecified {
            get {
                return this.roadLeftCrossSlopeRatioField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadLeftCrossSlopeRatioField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadOffsetMidStringline {
            get {
                if (this.roadOffsetMidStringlineField.HasValue) {
                    return this.roadOffsetMidStringlineField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadOffsetMidStringlineField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadOffsetMidStringlineSpecified {
            get {
                return this.roadOffsetMidStringlineField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadOffsetMidStringlineField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadRightCrossSlopeHeightDiff {
            get {
                if (this.roadRightCrossSlopeHeightDiffField.HasValue) {
                    return this.roadRightCrossSlopeHeightDiffField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadRightCrossSlopeHeightDiffField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadRightCrossSlopeHeightDiffSpecified {
            get {
                return this.roadRightCrossSlopeHeightDiffField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadRightCrossSlopeHeightDiffField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadRightCrossSlopeRatio {
            get {
                if (this.roadRightCrossSlopeRatioField.HasValue) {
                    return this.roadRightCrossSlopeRatioField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadRightCrossSlopeRatioField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadRightCrossSlopeRatioSpecified {
            get {
                return this.roadRightCrossSlopeRatioField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadRightCrossSlopeRatioField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadRightCrossSlopeWidth {
            get {
                if (this.roadRightCrossSlopeWidthField.HasValue) {
                    return this.roadRightCrossSlopeWidthField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.roadRightCrossSlopeWidthField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadRightCrossSlopeWidthSpecified {
            get {
                return this.roadRightCrossSlopeWidthField.HasValue;
            }
            set {
                if (value == false) {
                    this.roadRightCrossSlopeWidthField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadLayerTask {
            get {
                return this.roadLayerTaskField;
            }
            set {
                this.roadLayerTaskField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadHzOffsetLayer {
            get {
                return this.roadHzOffsetLayerField;
            }
            set {
                this.roadHzOffsetLayerField = value;
            }
        }
    }
}
