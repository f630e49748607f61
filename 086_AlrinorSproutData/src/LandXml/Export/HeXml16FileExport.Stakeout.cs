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
            result.RoadTaskType = HexagonLandXMLApplicationResultsApplicationRoadRunnerRoadRoadTaskType.Crown;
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
            if (!double.IsNaN(roadCrownSurveyResult.DeltaHeightMidStringline))
            {
                result.RoadHeightDiffMidStringlineSpecified=true; 
                result.RoadHeightDiffMidStringline =roadCrownSurveyResult.DeltaHeightMidStringline.ToDistanceInUnit(this.LinearUnit);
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
            var parameter = stakeoutApplication.StakeoutParameter as IStakeoutRoadCrownParameter;
            if (parameter != null)
            {
                result.LeftStringlineName = parameter.LeftStringlineName;
                result.MiddleStringlineName = parameter.MiddleStringlineName;
                result.RightStringlineName = parameter.RightStringlineName;
            }
            if (!double.IsNaN(roadCrownSurveyResult.LeftSurfaceGradeWidth))
            {
                result.RoadLeftCrossSlopeRatioSpecified =true;;
                result.RoadLeftCrossSlopeRatio =(1 / roadCrownSurveyResult.LeftSurfaceGradeWidth).ToSlopeInUnit(SlopeUnit.Ratio1);
                result.RoadLeftCrossSlopeWidthSpecified=true;;
                result.RoadLeftCrossSlopeWidth = roadCrownSurveyResult.LeftSurfaceGradeWidth.ToDistanceInUnit(this.LinearUnit);
            }
            if (!double.IsNaN(roadCrownSurveyResult.LeftSurfaceGradeHeightDiff))
            {
                result.RoadLeftCrossSlopeHeightDiffSpecified = true;;
                result.RoadLeftCrossSlopeHeightDiff = roadCrownSurveyResult.LeftSurfaceGradeHeightDiff.ToDistanceInUnit(this.LinearUnit);

            }
            if (!double.IsNaN(roadCrownSurveyResult.RightSurfaceGradeWidth))
            {
                result.RoadRightCrossSlopeRatioSpecified=true;
                result.RoadRightCrossSlopeRatio = (1 / roadCrownSurveyResult.RightSurfaceGradeWidth).ToSlopeInUnit(SlopeUnit.Ratio1);
                result.RoadRightCrossSlopeWidthSpecified = true;
                result.RoadRightCrossSlopeWidth = roadCrownSurveyResult.RightSurfaceGradeWidth.ToDistanceInUnit(this.LinearUnit);
            }
            if (!double.IsNaN(roadCrownSurveyResult.RightSurfaceGradeHeightDiff))
            {
                result.RoadRightCrossSlopeHeightDiffSpecified = true;
                result.RoadRightCrossSlopeHeightDiff = roadCrownSurveyResult.RightSurfaceGradeHeightDiff.ToDistanceInUnit(this.LinearUnit);
            }
            result.RoadCrossSlopeType = ToCrossSlopeType(roadCrownSurveyResult.RightSurfaceGradeWidth);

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
            result.RoadTaskType = HexagonLandXMLApplicationResultsApplicationRoadRunnerRoadRoadTaskType.DTM;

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


            if (!double.IsNaN(roadDtmSurveyResult.RoadAngle))
            {
                result.RoadCrossSlopeAngle = roadDtmSurveyResult.RoadAngle.ToDMSangle(AngularUnit)
                    .ToString(CultureInfo.InvariantCulture);
            }

            if (!double.IsNaN(roadDtmSurveyResult.FlowRatio))
            {
                result.RoadLongSlopeRatioSpecified=true;
                result.RoadLongSlopeRatio =(1 / roadDtmSurveyResult.RoadGradeRatio).ToSlopeInUnit(SlopeUnit.Ratio1).ToDMSangle(AngularUnit);
            }

            var parameter = stakeoutApplication.StakeoutParameter as IStakeoutRoadDTMParameter;
            if (parameter != null)
            {
                result.RoadDeltaElevation =
                    parameter.RoadDeltaElevation;
                result.RoadDirection = parameter.RoadDirection;
            }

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

            hexagonApplicationRoadRunnerRoad.RoadTaskType = HexagonLandXMLApplicationResultsApplicationRoadRunnerRoadRoadTaskType.XSlope;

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

            hexagonApplicationRoadRunnerRoad.RoadTaskType = HexagonLandXMLApplicationResultsApplicationRoadRunnerRoadRoadTaskType.Stringline;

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

            hexagonApplicationRoadRunnerRoad.RoadTaskType = HexagonLandXMLApplicationResultsApplicationRoadRunnerRoadRoadTaskType.Slope;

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

            hexagonApplicationRoadRunnerRoad.RoadTaskType = HexagonLandXMLApplicationResultsApplicationRoadRunnerRoadRoadTaskType.Layer;

            this.ProcessRoadStakeoutResult(roadLayerStakeoutResult, hexagonApplicationRoadRunnerRoad);

            return hexagonApplicationRoadRunnerRoad;
        }

        private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateHexagonApplicationRoadRunnerRoad(
         IRoadCrownStakeoutResult roadCrownStakeoutResult, IStakeoutApplication stakeoutApplication)
        {
            var roadCrownSurveyResult = roadCrownStakeoutResult;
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

            hexagonApplicationRoadRunnerRoad.RoadTaskType = HexagonLandXMLApplicationResultsApplicationRoadRunnerRoadRoadTaskType.Crown;

            this.ProcessRoadStakeoutResult(roadCrownStakeoutResult, hexagonApplicationRoadRunnerRoad);

            return hexagonApplicationRoadRunnerRoad;
        }
        #endregion
    }
}
