namespace Alrinor.Sprout.Data.LandXml.HeXml.V13
{
    using System.Xml.Serialization;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://schemas.surveyformat.example/schema/HeXML-1.3")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.surveyformat.example/schema/HeXML-1.3", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad : RoadRunnerCommon {
        
        private string rRRoadJobNameField;
        
        private string roadStringLineName1Field;
        
        private string roadStringLineName2Field;
        
        private System.Nullable<double> roadActualAngletoAlignmentField;
        
        private string road2ndLineNameField;
        
        private string road2ndLineChainageField;
        
        private string road2ndLineDefinedHzOffsetField;
        
        private string road2ndLineDefinedVertOffsetField;
        
        private string roadScaleFactorField;
        
        private string roadVerticalAlignmentSquareOffsetField;
        
        private string roadLengthVerticalAlignmentField;
        
        private string roadActualHeightField;
        
        private string roadDirectionToPointField;
        
        private string roadDistanceToPointField;
        
        private System.Nullable<double> roadDefinedAngleToAlignmentField;
        
        private string road2ndLineActualHzOffsetField;
        
        private string road2ndLineActualVertOffsetField;
        
        private string roadTaskTypeField;
        
        private string roadHingeNameField;
        
        private string roadCrossSlopeRatioField;
        
        private string roadCrossSlopeWidthField;
        
        private string roadHeightDiffLeftStringlineField;
        
        private string roadHeightDiffReferenceStringlineField;
        
        private string roadHeightDiffRightStringlineField;
        
        private string roadHeightDifferenceCentreLineField;
        
        private string roadHeightDifferenceCrossSlopeField;
        
        private string roadLeftStringlineNameField;
        
        private string roadOffsetCrossSlopeField;
        
        private string roadOffsetLeftStringlineField;
        
        private string roadOffsetReferenceStringlineField;
        
        private string roadOffsetRightStringlineField;
        
        private string roadReferenceStringlineNameField;
        
        private string roadRightStringlineNameField;
        
        private string roadSquareOffsetField;
        
        private string roadBatterrailOverGroundCutField;
        
        private string roadBatterrailOverGroundFillField;
        
        private string roadReferenceOffsetField;
        
        private string roadTravellerHeightOverBatterFillField;
        
        private string roadTravellerHeightOverBatterCutField;
        
        private string roadSlopeMethodField;
        
        private string roadProject2ndLineField;
        
        private string roadRefHingeLineField;
        
        private string roadTravellerHeightField;
        
        private string roadApplyShiftHzField;
        
        private string roadApplyShiftVertField;
        
        private string roadSelectLineMidField;
        
        private string roadSelectLine2ndField;
        
        private string roadLineLeftSlopeField;
        
        private string roadLineRightSlopeField;
        
        private string roadLineLeftCrossSlopeField;
        
        private string roadLineRightCrossSlopeField;
        
        private string roadLineLeftCrownField;
        
        private string roadLineMidCrownField;
        
        private string roadLineRightCrownField;
        
        private string roadManualSlopeTypeField;
        
        private string roadManualSlopeDirectionField;
        
        private string roadManualSlopeCutRatioField;
        
        private string roadManualSlopeFillRatioField;
        
        private string roadManualSlopeHingeApplyField;
        
        private string roadManualSlopeHingeTypeField;
        
        private string roadManualSlopeHingeOffsetField;
        
        private string roadManualSlopeHingeHeightField;
        
        private string roadManualSlopeHingeHeightDiffField;
        
        private string roadManualSlopeHingeDTMLayerField;
        
        private string roadCurrentRatioSlopeHingeField;
        
        private string roadDefinedHingeHeightField;
        
        private string roadDefinedHingeHeightDiffField;
        
        private string roadDefinedHingeOffsetField;
        
        private string roadHeightDiffSlopeField;
        
        private string roadHeightDiff2ndLineField;
        
        private string roadHingeOffsetField;
        
        private string roadOffset2ndLineField;
        
        private string roadOffsetSlopeField;
        
        private string roadReferenceDefinedOffsetField;
        
        private string roadSlopeDistHingeField;
        
        private string roadSlopeRatioField;
        
        private string roadSlopeTypeField;
        
        private string roadSlopeManualDesignField;
        
        private string roadSquareSlopeDistField;
        
        private string roadDefinedTravellerHeightField;
        
        private string roadDefinedHingeRelHeightField;
        
        private string roadMidStringlineNameField;

        private string roadActiveCrossSlopeField;

        private string roadActiveCrossSlopeRatioField;

        private string roadHeightDiffCrownField;
        
        private string roadHeightDiffMidStringlineField;
        
        private string roadLeftCrossSlopeHeightDiffField;
        
        private string roadLeftCrossSlopeRatioField;
        
        private string roadOffsetMidStringlineField;
        
        private string roadRightCrossSlopeHeightDiffField;
        
        private string roadRightCrossSlopeRatioField;

        private string roadRightCrossSlopeWidthField;

        private string roadLayerTaskField;

        private string roadHzOffsetLayerField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRRoadJobName
        {
            get
            {
                return this.rRRoadJobNameField;
            }
            set
            {
                this.rRRoadJobNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadStringLineName1
        {
            get
            {
                return this.roadStringLineName1Field;
            }
            set
            {
                this.roadStringLineName1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadStringLineName2
        {
            get
            {
                return this.roadStringLineName2Field;
            }
            set
            {
                this.roadStringLineName2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadActualAngletoAlignment
        {
            get
            {
                if (this.roadActualAngletoAlignmentField.HasValue)
                    return this.roadActualAngletoAlignmentField.Value; else
                    return default(double);
            }
            set
            {
                this.roadActualAngletoAlignmentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadActualAngletoAlignmentSpecified
        {
            get
            {
                return this.roadActualAngletoAlignmentField.HasValue;
            }
            set
            {
                if (value == false)
                {
                    this.roadActualAngletoAlignmentField  = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Road2ndLineName
        {
            get
            {
                return this.road2ndLineNameField;
            }
            set
            {
                this.road2ndLineNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string Road2ndLineChainage
        {
            get
            {
                return this.road2ndLineChainageField;
            }
            set
            {
                this.road2ndLineChainageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string Road2ndLineDefinedHzOffset
        {
            get
            {
                return this.road2ndLineDefinedHzOffsetField;
            }
            set
            {
                this.road2ndLineDefinedHzOffsetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string Road2ndLineDefinedVertOffset
        {
            get
            {
                return this.road2ndLineDefinedVertOffsetField;
            }
            set
            {
                this.road2ndLineDefinedVertOffsetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RoadScaleFactor
        {
            get
            {
                return this.roadScaleFactorField;
            }
            set
            {
                this.roadScaleFactorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RoadVerticalAlignmentSquareOffset
        {
            get
            {
                return this.roadVerticalAlignmentSquareOffsetField;
            }
            set
            {
                this.roadVerticalAlignmentSquareOffsetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RoadLengthVerticalAlignment
        {
            get
            {
                return this.roadLengthVerticalAlignmentField;
            }
            set
            {
                this.roadLengthVerticalAlignmentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RoadActualHeight
        {
            get
            {
                return this.roadActualHeightField;
            }
            set
            {
                this.roadActualHeightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RoadDirectionToPoint
        {
            get
            {
                return this.roadDirectionToPointField;
            }
            set
            {
                this.roadDirectionToPointField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RoadDistanceToPoint
        {
            get
            {
                return this.roadDistanceToPointField;
            }
            set
            {
                this.roadDistanceToPointField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadDefinedAngleToAlignment
        {
            get
            {
                if (this.roadDefinedAngleToAlignmentField.HasValue)
                    return this.roadDefinedAngleToAlignmentField.Value; else
                    return default(double);
            }
            set
            {
                this.roadDefinedAngleToAlignmentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadDefinedAngleToAlignmentSpecified
        {
            get
            {
                return this.roadDefinedAngleToAlignmentField.HasValue;
            }
            set
            {
                if (value == false)
                {
                    this.roadDefinedAngleToAlignmentField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string Road2ndLineActualHzOffset
        {
            get
            {
                return this.road2ndLineActualHzOffsetField;
            }
            set
            {
                this.road2ndLineActualHzOffsetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string Road2ndLineActualVertOffset
        {
            get
            {
                return this.road2ndLineActualVertOffsetField;
            }
            set
            {
                this.road2ndLineActualVertOffsetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadTaskType
        {
            get
            {
                return this.roadTaskTypeField;
            }
            set
            {
                this.roadTaskTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadHingeName
        {
            get
            {
                return this.roadHingeNameField;
            }
            set
            {
                this.roadHingeNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RoadCrossSlopeRatio
        {
            get
            {
                return this.roadCrossSlopeRatioField;
            }
            set
            {
                this.roadCrossSlopeRatioField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RoadCrossSlopeWidth
        {
            get
            {
                return this.roadCrossSlopeWidthField;
            }
            set
            {
                this.roadCrossSlopeWidthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RoadHeightDiffLeftStringline
        {
            get
            {
                return this.roadHeightDiffLeftStringlineField;
            }
            set
            {
                this.roadHeightDiffLeftStringlineField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RoadHeightDiffReferenceStringline
        {
            get
            {
                return this.roadHeightDiffReferenceStringlineField;
            }
            set
            {
                this.roadHeightDiffReferenceStringlineField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RoadHeightDiffRightStringline
        {
            get
            {
                return this.roadHeightDiffRightStringlineField;
            }
            set
            {
                this.roadHeightDiffRightStringlineField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RoadHeightDifferenceCentreLine
        {
            get
            {
                return this.roadHeightDifferenceCentreLineField;
            }
            set
            {
                this.roadHeightDifferenceCentreLineField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RoadHeightDifferenceCrossSlope
        {
            get
            {
                return this.roadHeightDifferenceCrossSlopeField;
            }
            set
            {
                this.roadHeightDifferenceCrossSlopeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadLeftStringlineName
        {
            get
            {
                return this.roadLeftStringlineNameField;
            }
            set
            {
                this.roadLeftStringlineNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RoadOffsetCrossSlope
        {
            get
            {
                return this.roadOffsetCrossSlopeField;
            }
            set
            {
                this.roadOffsetCrossSlopeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RoadOffsetLeftStringline
        {
            get
            {
                return this.roadOffsetLeftStringlineField;
            }
            set
            {
                this.roadOffsetLeftStringlineField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RoadOffsetReferenceStringline
        {
            get
            {
                return this.roadOffsetReferenceStringlineField;
            }
            set
            {
                this.roadOffsetReferenceStringlineField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RoadOffsetRightStringline
        {
            get
            {
                return this.roadOffsetRightStringlineField;
            }
            set
            {
                this.roadOffsetRightStringlineField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadReferenceStringlineName
        {
            get
            {
                return this.roadReferenceStringlineNameField;
            }
            set
            {
                this.roadReferenceStringlineNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadRightStringlineName
        {
            get
            {
                return this.roadRightStringlineNameField;
            }
            set
            {
                this.roadRightStringlineNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RoadSquareOffset
        {
            get
            {
                return this.roadSquareOffsetField;
            }
            set
            {
                this.roadSquareOffsetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RoadBatterrailOverGroundCut
        {
            get
            {
                return this.roadBatterrailOverGroundCutField;
            }
            set
            {
                this.roadBatterrailOverGroundCutField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RoadBatterrailOverGroundFill
        {
            get
            {
                return this.roadBatterrailOverGroundFillField;
            }
            set
            {
                this.roadBatterrailOverGroundFillField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RoadReferenceOffset
        {
            get
            {
                return this.roadReferenceOffsetField;
            }
            set
            {
                this.roadReferenceOffsetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RoadTravellerHeightOverBatterFill
        {
            get
            {
                return this.roadTravellerHeightOverBatterFillField;
            }
            set
            {
                this.roadTravellerHeightOverBatterFillField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RoadTravellerHeightOverBatterCut
        {
            get
            {
                return this.roadTravellerHeightOverBatterCutField;
            }
            set
            {
                this.roadTravellerHeightOverBatterCutField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadSlopeMethod
        {
            get
            {
                return this.roadSlopeMethodField;
            }
            set
            {
                this.roadSlopeMethodField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadProject2ndLine
        {
            get
            {
                return this.roadProject2ndLineField;
            }
            set
            {
                this.roadProject2ndLineField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadRefHingeLine
        {
            get
            {
                return this.roadRefHingeLineField;
            }
            set
            {
                this.roadRefHingeLineField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RoadTravellerHeight
        {
            get
            {
                return this.roadTravellerHeightField;
            }
            set
            {
                this.roadTravellerHeightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RoadApplyShiftHz
        {
            get
            {
                return this.roadApplyShiftHzField;
            }
            set
            {
                this.roadApplyShiftHzField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RoadApplyShiftVert
        {
            get
            {
                return this.roadApplyShiftVertField;
            }
            set
            {
                this.roadApplyShiftVertField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RoadSelectLineMid
        {
            get
            {
                return this.roadSelectLineMidField;
            }
            set
            {
                this.roadSelectLineMidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RoadSelectLine2nd
        {
            get
            {
                return this.roadSelectLine2ndField;
            }
            set
            {
                this.roadSelectLine2ndField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RoadLineLeftSlope
        {
            get
            {
                return this.roadLineLeftSlopeField;
            }
            set
            {
                this.roadLineLeftSlopeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RoadLineRightSlope
        {
            get
            {
                return this.roadLineRightSlopeField;
            }
            set
            {
                this.roadLineRightSlopeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RoadLineLeftCrossSlope
        {
            get
            {
                return this.roadLineLeftCrossSlopeField;
            }
            set
            {
                this.roadLineLeftCrossSlopeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RoadLineRightCrossSlope
        {
            get
            {
                return this.roadLineRightCrossSlopeField;
            }
            set
            {
                this.roadLineRightCrossSlopeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RoadLineLeftCrown
        {
            get
            {
                return this.roadLineLeftCrownField;
            }
            set
            {
                this.roadLineLeftCrownField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RoadLineMidCrown
        {
            get
            {
                return this.roadLineMidCrownField;
            }
            set
            {
                this.roadLineMidCrownField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RoadLineRightCrown
        {
            get
            {
                return this.roadLineRightCrownField;
            }
            set
            {
                this.roadLineRightCrownField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadManualSlopeType
        {
            get
            {
                return this.roadManualSlopeTypeField;
            }
            set
            {
                this.roadManualSlopeTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RoadManualSlopeDirection
        {
            get
            {
                return this.roadManualSlopeDirectionField;
            }
            set
            {
                this.roadManualSlopeDirectionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RoadManualSlopeCutRatio
        {
            get
            {
                return this.roadManualSlopeCutRatioField;
            }
            set
            {
                this.roadManualSlopeCutRatioField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RoadManualSlopeFillRatio
        {
            get
            {
                return this.roadManualSlopeFillRatioField;
            }
            set
            {
                this.roadManualSlopeFillRatioField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RoadManualSlopeHingeApply
        {
            get
            {
                return this.roadManualSlopeHingeApplyField;
            }
            set
            {
                this.roadManualSlopeHingeApplyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadManualSlopeHingeType
        {
            get
            {
                return this.roadManualSlopeHingeTypeField;
            }
            set
            {
                this.roadManualSlopeHingeTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RoadManualSlopeHingeOffset
        {
            get
            {
                return this.roadManualSlopeHingeOffsetField;
            }
            set
            {
                this.roadManualSlopeHingeOffsetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RoadManualSlopeHingeHeight
        {
            get
            {
                return this.roadManualSlopeHingeHeightField;
            }
            set
            {
                this.roadManualSlopeHingeHeightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RoadManualSlopeHingeHeightDiff
        {
            get
            {
                return this.roadManualSlopeHingeHeightDiffField;
            }
            set
            {
                this.roadManualSlopeHingeHeightDiffField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadManualSlopeHingeDTMLayer
        {
            get
            {
                return this.roadManualSlopeHingeDTMLayerField;
            }
            set
            {
                this.roadManualSlopeHingeDTMLayerField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RoadCurrentRatioSlopeHinge
        {
            get
            {
                return this.roadCurrentRatioSlopeHingeField;
            }
            set
            {
                this.roadCurrentRatioSlopeHingeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RoadDefinedHingeHeight
        {
            get
            {
                return this.roadDefinedHingeHeightField;
            }
            set
            {
                this.roadDefinedHingeHeightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RoadDefinedHingeHeightDiff
        {
            get
            {
                return this.roadDefinedHingeHeightDiffField;
            }
            set
            {
                this.roadDefinedHingeHeightDiffField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RoadDefinedHingeOffset
        {
            get
            {
                return this.roadDefinedHingeOffsetField;
            }
            set
            {
                this.roadDefinedHingeOffsetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RoadHeightDiffSlope
        {
            get
            {
                return this.roadHeightDiffSlopeField;
            }
            set
            {
                this.roadHeightDiffSlopeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RoadHeightDiff2ndLine
        {
            get
            {
                return this.roadHeightDiff2ndLineField;
            }
            set
            {
                this.roadHeightDiff2ndLineField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RoadHingeOffset
        {
            get
            {
                return this.roadHingeOffsetField;
            }
            set
            {
                this.roadHingeOffsetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RoadOffset2ndLine
        {
            get
            {
                return this.roadOffset2ndLineField;
            }
            set
            {
                this.roadOffset2ndLineField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RoadOffsetSlope
        {
            get
            {
                return this.roadOffsetSlopeField;
            }
            set
            {
                this.roadOffsetSlopeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RoadReferenceDefinedOffset
        {
            get
            {
                return this.roadReferenceDefinedOffsetField;
            }
            set
            {
                this.roadReferenceDefinedOffsetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RoadSlopeDistHinge
        {
            get
            {
                return this.roadSlopeDistHingeField;
            }
            set
            {
                this.roadSlopeDistHingeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RoadSlopeRatio
        {
            get
            {
                return this.roadSlopeRatioField;
            }
            set
            {
                this.roadSlopeRatioField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadSlopeType
        {
            get
            {
                return this.roadSlopeTypeField;
            }
            set
            {
                this.roadSlopeTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadSlopeManualDesign
        {
            get
            {
                return this.roadSlopeManualDesignField;
            }
            set
            {
                this.roadSlopeManualDesignField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RoadSquareSlopeDist
        {
            get
            {
                return this.roadSquareSlopeDistField;
            }
            set
            {
                this.roadSquareSlopeDistField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RoadDefinedTravellerHeight
        {
            get
            {
                return this.roadDefinedTravellerHeightField;
            }
            set
            {
                this.roadDefinedTravellerHeightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RoadDefinedHingeRelHeight
        {
            get
            {
                return this.roadDefinedHingeRelHeightField;
            }
            set
            {
                this.roadDefinedHingeRelHeightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadMidStringlineName
        {
            get
            {
                return this.roadMidStringlineNameField;
            }
            set
            {
                this.roadMidStringlineNameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RoadActiveCrossSlope
        {
            get
            {
                return this.roadActiveCrossSlopeField;
            }
            set
            {
                this.roadActiveCrossSlopeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RoadActiveCrossSlopeRatio
        {
            get
            {
                return this.roadActiveCrossSlopeRatioField;
            }
            set
            {
                this.roadActiveCrossSlopeRatioField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RoadHeightDiffCrown
        {
            get
            {
                return this.roadHeightDiffCrownField;
            }
            set
            {
                this.roadHeightDiffCrownField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RoadHeightDiffMidStringline
        {
            get
            {
                return this.roadHeightDiffMidStringlineField;
            }
            set
            {
                this.roadHeightDiffMidStringlineField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RoadLeftCrossSlopeHeightDiff
        {
            get
            {
                return this.roadLeftCrossSlopeHeightDiffField;
            }
            set
            {
                this.roadLeftCrossSlopeHeightDiffField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RoadLeftCrossSlopeRatio
        {
            get
            {
                return this.roadLeftCrossSlopeRatioField;
            }
            set
            {
                this.roadLeftCrossSlopeRatioField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RoadOffsetMidStringline
        {
            get
            {
                return this.roadOffsetMidStringlineField;
            }
            set
            {
                this.roadOffsetMidStringlineField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RoadRightCrossSlopeHeightDiff
        {
            get
            {
                return this.roadRightCrossSlopeHeightDiffField;
            }
            set
            {
                this.roadRightCrossSlopeHeightDiffField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RoadRightCrossSlopeRatio
        {
            get
            {
                return this.roadRightCrossSlopeRatioField;
            }
            set
            {
                this.roadRightCrossSlopeRatioField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RoadRightCrossSlopeWidth
        {
            get
            {
                return this.roadRightCrossSlopeWidthField;
            }
            set
            {
                this.roadRightCrossSlopeWidthField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadLayerTask
        {
            get
            {
                return this.roadLayerTaskField;
            }
            set
            {
                this.roadLayerTaskField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadHzOffsetLayer
        {
            get
            {
                return this.roadHzOffsetLayerField;
            }
            set
            {
                this.roadHzOffsetLayerField = value;
            }
        }
    }
}
