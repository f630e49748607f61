using System.Globalization;
using Alrinor.Sprout.Data.LandXml.HeXml.V16;
using Alrinor.Sprout.Dom.Stakeout;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml16FileExport
    {
        #region Road Stakeout

        private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateHexagonApplicationRoadRunnerRoad(
            IRoadCrownSurveyResult roadCrownSurveyResult, IStakeoutApplication stakeoutApplication)
        {
            var result = this.CreateCommonHexagonApplicationRoadRunnerRoad(roadCrownSurveyResult, stakeoutApplication);
            if (result == null)
            {
                return null;
            }
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
            result.RoadTaskType = HexagonLandXMLApplicationResultsApplicationRoadRunnerRoadRoadTaskType.Crown;
#endif
            if (!double.IsNaN(roadCrownSurveyResult.OffsetLeftStringline))
            {
                result.RoadOffsetLeftStringlineSpecified =true;
                result.RoadOffsetLeftStringline = roadCrownSurveyResult.OffsetLeftStringline.ToDistanceInUnit(this.LinearUnit);
            }
            if (!double.IsNaN(roadCrownSurveyResult.OffsetRightStringline))
            {
                result.RoadOffsetRightStringlineSpecified=true;
                result.RoadOffsetRightStringline= roadCrownSurveyResult.OffsetRightStringline.ToDistanceInUnit(this.LinearUnit); 
            }
            if (!double.IsNaN(roadCrownSurveyResult.DeltaHeightMiddleStringline))
            {
                result.RoadHeightDiffMidStringlineSpecified=true; 
                result.RoadHeightDiffMidStringline =roadCrownSurveyResult.DeltaHeightMiddleStringline.ToDistanceInUnit(this.LinearUnit);
            }
            if (!double.IsNaN(roadCrownSurveyResult.DeltaHeightLeftStringline))
            {
                result.RoadHeightDiffLeftStringlineSpecified = true;
                result.RoadHeightDiffLeftStringline = roadCrownSurveyResult.DeltaHeightLeftStringline.ToDistanceInUnit(this.LinearUnit);
            }
            if (!double.IsNaN(roadCrownSurveyResult.DeltaHeightRightStringline))
            {
                result.RoadHeightDiffRightStringlineSpecified = true;
                result.RoadHeightDiffRightStringline = roadCrownSurveyResult.DeltaHeightRightStringline.ToDistanceInUnit(this.LinearUnit);

            }
#if OTHER_DOMAIN_VERSION
            var parameter = stakeoutApplication.StakeoutParameter as IStakeoutRoadCrownParameter;
#endif
#if OTHER_DOMAIN_VERSION
            if (parameter != null)
            {
                result.LeftStringlineName = parameter.LeftStringlineName;
                result.MiddleStringlineName = parameter.MiddleStringlineName;
                result.RightStringlineName = parameter.RightStringlineName;
            }
#endif
            if (!double.IsNaN(roadCrownSurveyResult.LeftSurfaceGradeWidth))
            {
                result.RoadLeftCrossSlopeRatioSpecified =true;;
                result.RoadLeftCrossSlopeRatio =(1 / roadCrownSurveyResult.LeftSurfaceGradeWidth).ToSlopeInUnit(SlopeUnit.Ratio1);
                result.RoadLeftCrossSlopeWidthSpecified=true;;
                result.RoadLeftCrossSlopeWidth = roadCrownSurveyResult.LeftSurfaceGradeWidth.ToDistanceInUnit(this.LinearUnit);
            }
#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(roadCrownSurveyResult.LeftSurfaceGradeHeightDiff))
            {
                result.RoadLeftCrossSlopeHeightDiffSpecified = true;;
                result.RoadLeftCrossSlopeHeightDiff = roadCrownSurveyResult.LeftSurfaceGradeHeightDiff.ToDistanceInUnit(this.LinearUnit);

            }
#endif
            if (!double.IsNaN(roadCrownSurveyResult.RightSurfaceGradeWidth))
            {
                result.RoadRightCrossSlopeRatioSpecified=true;
                result.RoadRightCrossSlopeRatio = (1 / roadCrownSurveyResult.RightSurfaceGradeWidth).ToSlopeInUnit(SlopeUnit.Ratio1);
                result.RoadRightCrossSlopeWidthSpecified = true;
                result.RoadRightCrossSlopeWidth = roadCrownSurveyResult.RightSurfaceGradeWidth.ToDistanceInUnit(this.LinearUnit);
            }
#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(roadCrownSurveyResult.RightSurfaceGradeHeightDiff))
            {
                result.RoadRightCrossSlopeHeightDiffSpecified = true;
                result.RoadRightCrossSlopeHeightDiff = roadCrownSurveyResult.RightSurfaceGradeHeightDiff.ToDistanceInUnit(this.LinearUnit);
            }
#endif
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
            result.RoadCrossSlopeType = ToCrossSlopeType(roadCrownSurveyResult.RightSurfaceGradeWidth);
#endif

            return result;
        }

        private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateHexagonApplicationRoadRunnerRoad(
            IRoadDTMSurveyResult roadDtmSurveyResult, IStakeoutApplication stakeoutApplication)
        {
            var result = this.CreateCommonHexagonApplicationRoadRunnerRoad(roadDtmSurveyResult, stakeoutApplication);
            if (result == null)
            {
                return null;
            }
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
            result.RoadTaskType = HexagonLandXMLApplicationResultsApplicationRoadRunnerRoadRoadTaskType.DTM;
#endif

            if (!double.IsNaN(roadDtmSurveyResult.DeltaHeightDTM))
            {
                result.RRDTMHeightSpecified = true;
                result.RRDTMHeight = roadDtmSurveyResult.DTMHeight.ToDistanceInUnit(this.LinearUnit);
            }

            if (!double.IsNaN(roadDtmSurveyResult.DeltaHeightDTM))
            {
                result.RRDTMDeltaHeightSpecified = true;
                result.RRDTMDeltaHeight = roadDtmSurveyResult.DeltaHeightDTM.ToDistanceInUnit(this.LinearUnit);
            }


            if (!double.IsNaN(roadDtmSurveyResult.HeightDifference))
            {
                result.RoadHeightDifferenceSpecified = true;
                result.RoadHeightDifference = ((IRoadSurveyResult)roadDtmSurveyResult).HeightDifference.ToDistanceInUnit(this.LinearUnit);
            }


#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(roadDtmSurveyResult.RoadAngle))
            {
                result.RoadCrossSlopeAngle = roadDtmSurveyResult.RoadAngle.ToDMSangle(AngularUnit)
                    .ToString(CultureInfo.InvariantCulture);
            }
#endif

            if (!double.IsNaN(roadDtmSurveyResult.FlowRatio))
            {
                result.RoadLongSlopeRatioSpecified=true;
#if OTHER_DOMAIN_VERSION
                result.RoadLongSlopeRatio =(1 / roadDtmSurveyResult.RoadGradeRatio).ToSlopeInUnit(SlopeUnit.Ratio1).ToDMSangle(AngularUnit);
#endif
            }

#if OTHER_DOMAIN_VERSION
            var parameter = stakeoutApplication.StakeoutParameter as IStakeoutRoadDTMParameter;
#endif
#if OTHER_DOMAIN_VERSION
            if (parameter != null)
            {
#if OTHER_DOMAIN_VERSION
                result.RoadDeltaElevation =
                    parameter.RoadDeltaElevation;
#endif
#if OTHER_DOMAIN_VERSION
                result.RoadDirection = parameter.RoadDirection;
#endif
            }
#endif

            return result;
        }

        private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateHexagonApplicationRoadRunnerRoad(
          IRoadXSlopeStakeoutResult roadXSlopeStakeoutResult, IStakeoutApplication stakeoutApplication)
        {
            var roadXSlopmiviLorResult = roadXSlopeStakeoutResult;
            if (roadXSlopmiviLorResult == null)
            {
                return null;
            }

            var hexagonApplicationRoadRunnerRoad = this.CreateHexagonApplicationRoadRunnerRoad(
                roadXSlopmiviLorResult, stakeoutApplication);
            if (hexagonApplicationRoadRunnerRoad == null)
            {
                return null;
            }

#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
            hexagonApplicationRoadRunnerRoad.RoadTaskType = HexagonLandXMLApplicationResultsApplicationRoadRunnerRoadRoadTaskType.XSlope;
#endif

            this.ProcessRoadStakeoutResult(roadXSlopeStakeoutResult, hexagonApplicationRoadRunnerRoad);
            return hexagonApplicationRoadRunnerRoad;
        }



        private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateHexagonApplicationRoadRunnerRoad(
            IRoadStringlineStakeoutResult roadStringlineStakeoutResult, IStakeoutApplication stakeoutApplication)
        {
            var roadStringlinmiviLorResult = roadStringlineStakeoutResult;
            if (roadStringlinmiviLorResult == null)
            {
                return null;
            }

            var hexagonApplicationRoadRunnerRoad = this.CreateHexagonApplicationRoadRunnerRoad(
                roadStringlinmiviLorResult, stakeoutApplication);
            if (hexagonApplicationRoadRunnerRoad == null)
            {
                return null;
            }

#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
            hexagonApplicationRoadRunnerRoad.RoadTaskType = HexagonLandXMLApplicationResultsApplicationRoadRunnerRoadRoadTaskType.Stringline;
#endif

            this.ProcessRoadStakeoutResult(roadStringlineStakeoutResult, hexagonApplicationRoadRunnerRoad);

            return hexagonApplicationRoadRunnerRoad;
        }
        
        private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateHexagonApplicationRoadRunnerRoad(
          IRoadSlopeStakeoutResult roadSlopeStakeoutResult, IStakeoutApplication stakeoutApplication)
        {
            var roadSlopmiviLorResult = roadSlopeStakeoutResult;
            if (roadSlopmiviLorResult == null)
            {
                return null;
            }

            var hexagonApplicationRoadRunnerRoad = this.CreateHexagonApplicationRoadRunnerRoad(
                roadSlopmiviLorResult, stakeoutApplication);
            if (hexagonApplicationRoadRunnerRoad == null)
            {
                return null;
            }

#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
            hexagonApplicationRoadRunnerRoad.RoadTaskType = HexagonLandXMLApplicationResultsApplicationRoadRunnerRoadRoadTaskType.Slope;
#endif

            this.ProcessRoadStakeoutResult(roadSlopeStakeoutResult, hexagonApplicationRoadRunnerRoad);

            return hexagonApplicationRoadRunnerRoad;
        }

        private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateHexagonApplicationRoadRunnerRoad(
            IRoadLayerStakeoutResult roadLayerStakeoutResult, IStakeoutApplication stakeoutApplication)
        {
            var roadLayerSurveyResult = roadLayerStakeoutResult;
            if (roadLayerSurveyResult == null)
            {
                return null;
            }

            var hexagonApplicationRoadRunnerRoad = this.CreateHexagonApplicationRoadRunnerRoad(
                roadLayerSurveyResult, stakeoutApplication);
            if (hexagonApplicationRoadRunnerRoad == null)
            {
                return null;
            }

#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
            hexagonApplicationRoadRunnerRoad.RoadTaskType = HexagonLandXMLApplicationResultsApplicationRoadRunnerRoadRoadTaskType.Layer;
#endif

            this.ProcessRoadStakeoutResult(roadLayerStakeoutResult, hexagonApplicationRoadRunnerRoad);

            return hexagonApplicationRoadRunnerRoad;
        }

        private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateHexagonApplicationRoadRunnerRoad(
         IRoadCrownStakeoutResult roadCrownStakeoutResult, IStakeoutApplication stakeoutApplication)
        {
            var roadCrownSurveyResult = (IRoadCrownSurveyResult)roadCrownStakeoutResult;
            if (roadCrownSurveyResult == null)
            {
                return null;
            }

            var hexagonApplicationRoadRunnerRoad = this.CreateHexagonApplicationRoadRunnerRoad(
                roadCrownSurveyResult, stakeoutApplication);
            if (hexagonApplicationRoadRunnerRoad == null)
            {
                return null;
            }

#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
            hexagonApplicationRoadRunnerRoad.RoadTaskType = HexagonLandXMLApplicationResultsApplicationRoadRunnerRoadRoadTaskType.Crown;
#endif

            this.ProcessRoadStakeoutResult(roadCrownStakeoutResult, hexagonApplicationRoadRunnerRoad);

            return hexagonApplicationRoadRunnerRoad;
        }
        #endregion
    }
}
