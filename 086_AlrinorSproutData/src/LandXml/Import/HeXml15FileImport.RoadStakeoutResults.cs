using System;
using System.Globalization;
using Alrinor.Sprout.Data.LandXml.HeXml.V15;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Stakeout;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml15FileImport : LandXml12FileImport
    {
        /// <summary>
        /// 创建道路放样结果。
        /// </summary>
        ///
        /// <param name="applicationType">	Type of the application. </param>
        ///
        /// <returns>
        /// 道路放样结果。
        /// </returns>
        private IStakeoutResult CreateRoadStakeoutResult(ApplicationType applicationType)
        {
            #region >>> 非放样结果数据解析 >>>

            // Only road runner records are handled here; any other application type yields null.
            HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad =
                applicationType as HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad;
            if (applicationRoadRunnerRoad == null)
            {
                return null;
            }

            // Records without a RoadTaskType are skipped entirely, before any point lookup.
            if (string.IsNullOrEmpty(applicationRoadRunnerRoad.RoadTaskType))
            {
                return null;
            }

            #endregion <<< 非放样结果数据解析 <<<

            #region >>> 放样结果数据解析 >>>

            // 获取地形点。
            string technicalPointName = applicationRoadRunnerRoad.RefPointName;
            TechnicalPoint refTechnicalPoint = GetTechnicalPoint(technicalPointName);
            // A record whose reference point cannot be found produces no result.
            if (null == refTechnicalPoint)
            {
                return null;
            }

            // The reference point is marked used before the result is built, so it stays flagged
            // even when the result is later discarded.
            refTechnicalPoint.PointFlags |= TechnicalPointFlags.Used;

            // 添加放样信息。
            IStakeoutResult refStakeoutResult = null;

            // RoadTask is matched against hexRoadTask names ignoring case; IsDefined is
            // case-sensitive, so a value differing only in case fails the check and falls through
            // to the surface (DTM) result. IsDefined guards Enum.Parse, which would throw on an
            // unknown name.
            bool isLayer = applicationRoadRunnerRoad.RoadTask != null && Enum.IsDefined(typeof (hexRoadTask), applicationRoadRunnerRoad.RoadTask) &&
                              hexRoadTask.Layer == (hexRoadTask)Enum.Parse(typeof(hexRoadTask), applicationRoadRunnerRoad.RoadTask, true);
            bool isCrown = applicationRoadRunnerRoad.RoadTask != null && Enum.IsDefined(typeof (hexRoadTask),applicationRoadRunnerRoad.RoadTask) &&
                           hexRoadTask.Roadline == (hexRoadTask)Enum.Parse(typeof(hexRoadTask), applicationRoadRunnerRoad.RoadTask, true);
            bool isSlope = applicationRoadRunnerRoad.RoadTask != null && Enum.IsDefined(typeof (hexRoadTask),applicationRoadRunnerRoad.RoadTask) &&
                           hexRoadTask.Slope == (hexRoadTask)Enum.Parse(typeof(hexRoadTask), applicationRoadRunnerRoad.RoadTask, true);
            bool isStringline = applicationRoadRunnerRoad.RoadTask != null && Enum.IsDefined(typeof (hexRoadTask),applicationRoadRunnerRoad.RoadTask) &&
                                hexRoadTask.Stringline == (hexRoadTask)Enum.Parse(typeof(hexRoadTask), applicationRoadRunnerRoad.RoadTask, true);
            bool isStringlineOffset = applicationRoadRunnerRoad.RoadTask != null && Enum.IsDefined(typeof (hexRoadTask),applicationRoadRunnerRoad.RoadTask) &&
                                      hexRoadTask.LeftRight == (hexRoadTask)Enum.Parse(typeof(hexRoadTask), applicationRoadRunnerRoad.RoadTask, true);
            // Order matters only in that the flags are mutually exclusive; any task that is
            // missing or not one of these five, including an empty RoadTask, becomes a surface
            // (DTM) result.
            if (isLayer)
            {
                refStakeoutResult = CreateRoadLayerResult(
                    applicationRoadRunnerRoad,
                    refTechnicalPoint,
                    () => new RoadLayerSurveyResult());
            }
            else if (isCrown)
            {
#if OTHER_DOMAIN_VERSION // RoadCrownResult
                refStakeoutResult = CreateRoadCrownResult(
                    applicationRoadRunnerRoad,
                    refTechnicalPoint,
                    () => new RoadCrownResult());
#endif
            }
            else if (isSlope)
            {
#if OTHER_DOMAIN_VERSION // RoadSlopeResult
                refStakeoutResult = CreateRoadSlopeResult(
                    applicationRoadRunnerRoad,
                    refTechnicalPoint,
                    () => new RoadSlopeResult());
#endif
            }
            else if (isStringline)
            {
#if OTHER_DOMAIN_VERSION // RoadStringlineResult
                refStakeoutResult = CreateRoadStringlineResult(
                    applicationRoadRunnerRoad,
                    refTechnicalPoint,
                    () => new RoadStringlineResult());
#endif
            }
            else if(isStringlineOffset)
            {
#if OTHER_DOMAIN_VERSION // RoadXSlopeResult
                refStakeoutResult = CreateRoadXSlopeResult(
                    applicationRoadRunnerRoad,
                    refTechnicalPoint,
                    () => new RoadXSlopeResult());
#endif
            }
            else
            {
                refStakeoutResult = CreateRoadDtmResult(
                    applicationRoadRunnerRoad,
                    refTechnicalPoint,
                    () => new RoadDTMSurveyResult());
            }

            // Every creator above must return an IRoadSurveyResult; anything else, including null
            // from a creator, drops the record.
            if (!(refStakeoutResult is IRoadSurveyResult))
            {
                return null;
            }

            // Road stakeout processing runs only for results that also implement
            // IRoadStakeoutResult; survey-only results skip it.
            IRoadStakeoutResult roadStakeoutResult = refStakeoutResult as IRoadStakeoutResult;
            if (null != roadStakeoutResult)
            {
                ProcessRoadStakeoutResult(applicationRoadRunnerRoad, roadStakeoutResult);
            }

            #endregion <<< 放样结果数据解析 <<<

            return refStakeoutResult;
        }

        /// <summary>
        /// 创建道路参考线放样结果。
        /// </summary>
        ///
        /// <param name="applicationRoadRunnerRoad"> The application road runner road. </param>
        /// <param name="technicalPoint">            The technical point. </param>
        ///
        /// <returns>
        /// 道路参考线放样结果。
        /// </returns>
        private IStakeoutResult CreateRoadStringlineResult(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad, ITechnicalPoint technicalPoint, Func<IRoadStringlinmiviLorResult> creator)
        {
            // A null record returns null, but a null creator is a caller error and throws.
            if (null == applicationRoadRunnerRoad)
            {
                return null;
            }

            if (null == creator)
            {
                throw new ArgumentNullException("creator");
            }

            IRoadStringlinmiviLorResult stakeOutResult = creator();
            if (null == stakeOutResult)
            {
                return null;
            }

            // 道路参考偏距。
            double stringlineOffset;
            // The stringline offset arrives as text; it is parsed with the invariant culture so a
            // comma decimal separator is not accepted, and an unparsable value leaves the offset
            // unset rather than failing the record.
            if (double.TryParse(applicationRoadRunnerRoad.RROffsetStringline,
                NumberStyles.Any, CultureInfo.InvariantCulture, out stringlineOffset))
            {
                stakeOutResult.StringlineOffset = stringlineOffset.ToDistance(LinearUnit);
            }

            // 道路设计高差。
            if (applicationRoadRunnerRoad.RRHeightDiffStringLineSpecified)
            {
                stakeOutResult.DeltaHeightStringline =
                    applicationRoadRunnerRoad.RRHeightDiffStringLine.ToDistance(LinearUnit);
            }

            #region >>> 道路放样公共数据的处理 >>>

            // Common road data is applied after the task-specific fields, so it can overwrite
            // anything it shares with them.
            ProcessRoadSurveyResult(applicationRoadRunnerRoad, stakeOutResult, technicalPoint);

            #endregion <<< 道路放样公共数据的处理 <<<

            return stakeOutResult;
        }

        /// <summary>
        /// 创建道路横坡放样结果。
        /// </summary>
        ///
        /// <param name="applicationRoadRunnerRoad"> The application road runner road. </param>
        /// <param name="technicalPoint">            The technical point. </param>
        ///
        /// <returns>
        /// 道路横坡放样结果。
        /// </returns>
        private IStakeoutResult CreateRoadXSlopeResult(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad, ITechnicalPoint technicalPoint, Func<IRoadXSlopmiviLorResult> creator)
        {
            if (null == applicationRoadRunnerRoad)
            {
                return null;
            }

            if (null == creator)
            {
                throw new ArgumentNullException("creator");
            }

            IRoadXSlopmiviLorResult stakeOutResult = creator();
            if (null == stakeOutResult)
            {
                return null;
            }
            //道路参考线的横向坡度。
            if (applicationRoadRunnerRoad.RoadHeightDiffLeftStringlineSpecified)
            {
                stakeOutResult.DeltaHeightLeftStringline =
                    applicationRoadRunnerRoad.RoadHeightDiffLeftStringline.ToDistance(LinearUnit);
            }
            if (applicationRoadRunnerRoad.RoadHeightDiffRightStringlineSpecified)
            {
                stakeOutResult.DeltaHeightRightStringline =
                    applicationRoadRunnerRoad.RoadHeightDiffRightStringline.ToDistance(LinearUnit);
            }
            if (applicationRoadRunnerRoad.RoadHeightDiffReferenceStringlineSpecified)
            {
                stakeOutResult.DeltaHeightReferenceStringline =
                    applicationRoadRunnerRoad.RoadHeightDiffReferenceStringline.ToDistance(LinearUnit);
            }
            if (applicationRoadRunnerRoad.RoadHeightDifferenceCrossSlopeSpecified)
            {
                stakeOutResult.DeltaHeightSurfaceGrade =
                    applicationRoadRunnerRoad.RoadHeightDifferenceCrossSlope.ToDistance(LinearUnit);
            }

            // 道路参考线的横向偏距。
            if (applicationRoadRunnerRoad.RoadOffsetLeftStringlineSpecified)
            {
                stakeOutResult.OffsetLeftStringline = applicationRoadRunnerRoad.RoadOffsetLeftStringline.ToDistance(LinearUnit);
            }
            if (applicationRoadRunnerRoad.RoadOffsetRightStringlineSpecified)
            {
                stakeOutResult.OffsetRightStringline = applicationRoadRunnerRoad.RoadOffsetRightStringline.ToDistance(LinearUnit);
            }
            if (applicationRoadRunnerRoad.RoadOffsetReferenceStringlineSpecified)
            {
                stakeOutResult.OffsetReferenceStringline = applicationRoadRunnerRoad.RoadOffsetReferenceStringline.ToDistance(LinearUnit);
            }
            if (applicationRoadRunnerRoad.RoadOffsetCrossSlopeSpecified)
            {
                stakeOutResult.OffsetSurfaceGrade = applicationRoadRunnerRoad.RoadOffsetCrossSlope.ToDistance(LinearUnit);
            }

            // 垂直偏距。
            if (applicationRoadRunnerRoad.RoadSquareOffsetSpecified)
            {
                stakeOutResult.PerpendicularOffset = applicationRoadRunnerRoad.RoadSquareOffset.ToDistance(LinearUnit);
            }

            // 道路的坡度。
            if (applicationRoadRunnerRoad.RoadCrossSlopeRatioSpecified)
            {
                // The percent slope is inverted, so a 2 % cross slope stores 1 / 2 = 0.5. A ratio
                // of zero yields infinity rather than throwing, since this is floating-point
                // division.
                stakeOutResult.SurfaceGradeRatio = 1.0 / applicationRoadRunnerRoad.RoadCrossSlopeRatio.ToSlope(SlopeUnit.Percent);
            }
            if (applicationRoadRunnerRoad.RoadCrossSlopeWidthSpecified)
            {
                stakeOutResult.SurfaceGradeWidth = applicationRoadRunnerRoad.RoadCrossSlopeWidth.ToDistance(LinearUnit);
            }
            // The reference stringline name is copied unconditionally and may be null.
            stakeOutResult.ReferenceStringlineName = applicationRoadRunnerRoad.RoadReferenceStringlineName;


            // Shared road data is applied last, as in the stringline case.
            ProcessRoadSurveyResult(applicationRoadRunnerRoad, stakeOutResult, technicalPoint);

            return stakeOutResult;
        }

        /// <summary>
        /// 创建道路放样。
        /// </summary>
        private void CreateStakeoutApplications()
        {
            // Without an application results section there is nothing to import.
            var applyResult = rawHexagonLandXml.ApplicationResults;
            if (null == applyResult)
            {
                return;
            }

            #region >>> 方案放样 >>>

            // SP项目，区分标准放样与道路放样
            {
                // Point stakeouts need no stakeout parameters, so null is passed for the parameter
                // factory.
                HexagonLandXMLApplicationResultsApplicationStakeout[] applicationPoints = applyResult.ApplicationStakeout;
                if (null != applicationPoints)
                {
                    foreach (var applicationPoint in applicationPoints)
                    {
                        GetAndProcessStakeoutApplication(applicationPoint, null,
                            CreatePointStakeoutResult);
                    }
                }
            }

            {
                // Reference-line measurements and reference-line stakeouts share the parameter
                // factory but build different result types.
                var applicationRefLinePoints = applyResult.ApplicationReflineMeasure;
                if (null != applicationRefLinePoints)
                {
                    foreach (var applicationRefLinePoint in applicationRefLinePoints)
                    {
                        GetAndProcessStakeoutApplication(applicationRefLinePoint,
                            CreateStakeoutParameters,
                            CreateReferenceLinmiviLorResult);
                    }
                }
            }


            {
                HexagonLandXMLApplicationResultsApplicationRefLineStakeout[] applicationRefLine = applyResult.ApplicationRefLineStakeout;
                if (null != applicationRefLine)
                {
                    foreach (var applicationRefLinePoint in applicationRefLine)
                    {
                        GetAndProcessStakeoutApplication(applicationRefLinePoint,
                            CreateStakeoutParameters,
                            CreateReferenceLineStakeoutResult);
                    }
                }
            }

            // 创建道路放样结果。
            {
                // Road records are processed last; each one goes through CreateRoadStakeoutResult,
                // which may return null for records it cannot classify.
                var applicationRoadRunnerRoad = applyResult.ApplicationRoadRunnerRoad;
                if (null != applicationRoadRunnerRoad)
                {
                    foreach (var applicationRoadRunnerPoint in applicationRoadRunnerRoad)
                    {
                        GetAndProcessStakeoutApplication(
                            applicationRoadRunnerPoint, CreateStakeoutParameters,
                            CreateRoadStakeoutResult);
                    }
                }
            }

            #endregion <<< 方案放样 <<<
        }
    }
}
