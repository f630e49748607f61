using System;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V18;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml18FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Builds a reference-line stakeout result from an application record. Returns null when
        /// the record is not a RefLineStakeout or its point reference does not resolve to a
        /// technical point, so callers must skip null results.
        /// </summary>
        private IStakeoutResult CreateReferenceLineStakeoutResult(ApplicationType applicationType)
        {
            var applicationRefLineStakeout = applicationType as HexagonLandXMLApplicationResultsApplicationRefLineStakeout;
            if (applicationRefLineStakeout == null)
            {
                return null;
            }

            var technicalPoint = GetTechnicalPoint(applicationRefLineStakeout.PointRef);
            if (technicalPoint == null)
            {
                return null;
            }

            // Marks the referenced point as a derived solution. This mutates the shared technical
            // point before the result is built, so the flag stays set even if later steps throw.
            technicalPoint.PointFlags |= TechnicalPointFlags.DerivedSolution;

            // The offset across, cut/fill height, along-station and projected-along values are
            // read without checking their Specified flags. Absent elements therefore come through
            // as the deserializer's default value rather than being left unset. The design
            // position uses no third height (NaN, not specified).
            var referenceLineStakeoutResult = new ReferenceLineStakeoutResult
            {
#if OTHER_DOMAIN_VERSION
                Id = GetNewUniqueId(),
                Name = technicalPoint.Name,
                Position = CreatePosition(GetCoordinateReferenceSystemFromApplication(applicationRefLineStakeout), applicationRefLineStakeout.RefLineDesignPointEllipHt, applicationRefLineStakeout.RefLineDesignPointEast, applicationRefLineStakeout.RefLineDesignPointNorth, applicationRefLineStakeout.RefLineDesignPointNorthSpecified, applicationRefLineStakeout.RefLineDesignPointOrthoHt, applicationRefLineStakeout.RefLineDesignPointOrthoHtSpecified, double.NaN, false),
#endif
                DesignOffsetAcross = applicationRefLineStakeout.RefLineDesignOffset.ToDistance(HeightUnit),
#if OTHER_DOMAIN_VERSION
                DesignCutFillHeight = applicationRefLineStakeout.RefLineDesignCutFillHeight.ToDistance(LinearUnit),
                DesignStationAlong = applicationRefLineStakeout.RefLineDesignStationAlong.ToDistance(LinearUnit),
                ProjectedAlong = applicationRefLineStakeout.RefLineProjStnAlongLV.ToDistance(LinearUnit),
#endif
                TechnicalPoint = technicalPoint,
#if OTHER_DOMAIN_VERSION
                LandXmlFileActualValues = GetSpecifiedValueItems(applicationRefLineStakeout, "RefLine"),
#endif
            };

            // This repeats the initializer's assignment with the same value and unit, so it has no
            // further effect when the flag is set.
            if (applicationRefLineStakeout.RefLineDesignStationAlongSpecified)
            {
#if OTHER_DOMAIN_VERSION
                referenceLineStakeoutResult.DesignStationAlong = applicationRefLineStakeout.RefLineDesignStationAlong.ToDistance(LinearUnit);
#endif
            }

            // The height offset is stored as DesignOffsetAlongBegin and the 1D difference as
            // DesignOffsetAlongEnd. Both are converted with HeightUnit, unlike the distance
            // fields, which use LinearUnit.
            if (applicationRefLineStakeout.RefLineDesignHtOffsetSpecified)
            {
#if OTHER_DOMAIN_VERSION
                referenceLineStakeoutResult.DesignOffsetAlongBegin = applicationRefLineStakeout.RefLineDesignHtOffset.ToDistance(HeightUnit);
#endif
            }

            if (applicationRefLineStakeout.RefLine1DDiffSpecified)
            {
                referenceLineStakeoutResult.DesignOffsetAlongEnd = applicationRefLineStakeout.RefLine1DDiff.ToDistance(HeightUnit);
            }

            if (applicationRefLineStakeout.RefLineNorthingDiffSpecified)
            {
#if OTHER_DOMAIN_VERSION
                referenceLineStakeoutResult.NorthingDifference = applicationRefLineStakeout.RefLineNorthingDiff.ToDistance(LinearUnit);
#endif
            }

            if (applicationRefLineStakeout.RefLineDesignDistStartSpecified)
            {
#if OTHER_DOMAIN_VERSION
                referenceLineStakeoutResult.DesignDistanceBegin = applicationRefLineStakeout.RefLineDesignDistStart.ToDistance(LinearUnit);
#endif
            }

            if (applicationRefLineStakeout.RefLineDesignDistEndSpecified)
            {
#if OTHER_DOMAIN_VERSION
                referenceLineStakeoutResult.DesignDistanceEnd = applicationRefLineStakeout.RefLineDesignDistEnd.ToDistance(LinearUnit);
#endif
            }

            if (applicationRefLineStakeout.RefLineLeftRightDiffSpecified)
            {
#if OTHER_DOMAIN_VERSION
                referenceLineStakeoutResult.LeftRightDifference = applicationRefLineStakeout.RefLineLeftRightDiff.ToDistance(LinearUnit);
#endif
            }

            if (applicationRefLineStakeout.RefLineMeasStkOffsetSpecified)
            {
#if OTHER_DOMAIN_VERSION
                referenceLineStakeoutResult.OriginalStakeoutOffset = applicationRefLineStakeout.RefLineMeasStkOffset.ToDistance(HeightUnit);
#endif
            }

            if (applicationRefLineStakeout.RefLineDeltaPerpHtLineSpecified)
            {
                referenceLineStakeoutResult.HeightDifferencePerpendicular = applicationRefLineStakeout.RefLineDeltaPerpHtLine.ToDistance(HeightUnit);
            }

            // Shared reference-line processing runs last. It sees the result with all specified
            // values already filled in.
            ProcessReferenceLinmiviLorResult(applicationRefLineStakeout, referenceLineStakeoutResult);
            
            return referenceLineStakeoutResult;
        }

        /// <summary>
        /// Builds a reference-line measurement result. The null rules are the same as for the
        /// stakeout variant: a wrong record type or an unresolved point yields null.
        /// </summary>
        private IStakeoutResult CreateReferenceLinmiviLorResult(ApplicationType applicationType)
        {
            var applicationRefLineMeasure = applicationType as HexagonLandXMLApplicationResultsApplicationReflineMeasure;
            if (applicationRefLineMeasure == null)
            {
                return null;
            }

            var technicalPoint = GetTechnicalPoint(applicationRefLineMeasure.PointRef);
            if (technicalPoint == null)
            {
                return null;
            }

            technicalPoint.PointFlags |= TechnicalPointFlags.DerivedSolution;

            // CutFill is decided only by the sign of the design cut/fill height, and that height's
            // Specified flag is not consulted. A value above zero is Cut, while zero, negative or
            // absent gives Fill.
            var referenceLinmiviLorResult = new ReferenceLinmiviLorResult
            {
#if OTHER_DOMAIN_VERSION
                Id = GetNewUniqueId(),
                Name = technicalPoint.Name,
                ProjectedAlong = applicationRefLineMeasure.RefLineProjStnAlongLV.ToDistance(LinearUnit),
#endif
                CutFill = applicationRefLineMeasure.RefLineMeasDesignCutFillHeight > 0 ? CutFillKind.Cut : CutFillKind.Fill,
                TechnicalPoint = technicalPoint,
#if OTHER_DOMAIN_VERSION
                LandXmlFileActualValues = GetSpecifiedValueItems(applicationRefLineMeasure, "RefLine"),
#endif
            };

            if (applicationRefLineMeasure.RefLineMeasDesignStationAlongSpecified)
            {
#if OTHER_DOMAIN_VERSION
                referenceLinmiviLorResult.MeasuredDesignStationAlong = applicationRefLineMeasure.RefLineMeasDesignStationAlong.ToDistance(LinearUnit);
#endif
            }

            if (applicationRefLineMeasure.RefLineMeasHdHingeSpecified)
            {
                referenceLinmiviLorResult.HorizontalDistanceHinge = applicationRefLineMeasure.RefLineMeasHdHinge.ToDistance(LinearUnit);
            }

            if (applicationRefLineMeasure.RefLineMeasHtDiffHingeSpecified)
            {
                referenceLinmiviLorResult.HeightDifferenceHinge = applicationRefLineMeasure.RefLineMeasHtDiffHinge.ToDistance(HeightUnit);
            }
          
            ProcessReferenceLinmiviLorResult(applicationRefLineMeasure, referenceLinmiviLorResult);

            return referenceLinmiviLorResult;
        }

        /// <summary>
        /// Fills a road crown result created by the caller's factory. A null record or a factory
        /// that returns null both give null, but a null factory throws. The record is checked
        /// before the factory, so a null record with a null factory returns null without throwing.
        /// </summary>
        private IStakeoutResult CreateRoadCrownResult(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad, ITechnicalPoint technicalPoint, Func<IRoadCrownSurveyResult> creator)
        {
            if (applicationRoadRunnerRoad == null)
            {
                return null;
            }

            if (creator == null)
            {
                throw new ArgumentNullException(nameof(creator));
            }

            var roadCrownSurveyResult = creator.Invoke();
            if (roadCrownSurveyResult == null)
            {
                return null;
            }

            // The active surface grade is always taken, whether or not the file specifies a cross
            // slope.
            roadCrownSurveyResult.ActiveSurfaceGrade = ToSurfaceGradeKind(applicationRoadRunnerRoad.RoadActiveCrossSlope);

            // Height differences here use LinearUnit rather than HeightUnit, unlike the
            // reference-line results.
            if (applicationRoadRunnerRoad.RoadHeightDiffLeftStringlineSpecified)
            {
                roadCrownSurveyResult.DeltaHeightLeftStringline = applicationRoadRunnerRoad.RoadHeightDiffLeftStringline.ToDistance(LinearUnit);
            }
            if (applicationRoadRunnerRoad.RoadHeightDiffRightStringlineSpecified)
            {
                roadCrownSurveyResult.DeltaHeightRightStringline = applicationRoadRunnerRoad.RoadHeightDiffRightStringline.ToDistance(LinearUnit);
            }
            if (applicationRoadRunnerRoad.RoadHeightDiffMidStringlineSpecified)
            {
                roadCrownSurveyResult.DeltaHeightMiddleStringline = applicationRoadRunnerRoad.RoadHeightDiffMidStringline.ToDistance(LinearUnit);
            }
            if (applicationRoadRunnerRoad.RoadLeftCrossSlopeHeightDiffSpecified)
            {
                roadCrownSurveyResult.DeltaHeightLeftSurfaceGrade = applicationRoadRunnerRoad.RoadLeftCrossSlopeHeightDiff.ToDistance(LinearUnit);
            }
            if (applicationRoadRunnerRoad.RoadRightCrossSlopeHeightDiffSpecified)
            {
                roadCrownSurveyResult.DeltaHeightRightSurfaceGrade = applicationRoadRunnerRoad.RoadRightCrossSlopeHeightDiff.ToDistance(LinearUnit);
            }
            if (applicationRoadRunnerRoad.RoadOffsetLeftStringlineSpecified)
            {
                roadCrownSurveyResult.OffsetLeftStringline = applicationRoadRunnerRoad.RoadOffsetLeftStringline.ToDistance(LinearUnit);
            }
            if (applicationRoadRunnerRoad.RoadOffsetRightStringlineSpecified)
            {
                roadCrownSurveyResult.OffsetRightStringline = applicationRoadRunnerRoad.RoadOffsetRightStringline.ToDistance(LinearUnit);
            }
            if (applicationRoadRunnerRoad.RoadOffsetMidStringlineSpecified)
            {
                roadCrownSurveyResult.OffsetMiddleStringline = applicationRoadRunnerRoad.RoadOffsetMidStringline.ToDistance(LinearUnit);
            }
            // The file's cross-slope ratio is inverted after conversion to an absolute ratio. For
            // example, a slope of 0.02 is stored as 50, that is 1:50. A slope of zero gives
            // infinity, not an exception, because this is double division.
            if (applicationRoadRunnerRoad.RoadLeftCrossSlopeRatioSpecified)
            {
                roadCrownSurveyResult.LeftSurfaceGradeRatio = 1.0 / applicationRoadRunnerRoad.RoadLeftCrossSlopeRatio.ToSlope(SlopeUnit.AbsoluteRatio);
            }
            if (applicationRoadRunnerRoad.RoadRightCrossSlopeRatioSpecified)
            {
                roadCrownSurveyResult.RightSurfaceGradeRatio = 1.0 / applicationRoadRunnerRoad.RoadRightCrossSlopeRatio.ToSlope(SlopeUnit.AbsoluteRatio);
            }
            if (applicationRoadRunnerRoad.RoadRightCrossSlopeWidthSpecified)
            {
                roadCrownSurveyResult.RightSurfaceGradeWidth = applicationRoadRunnerRoad.RoadRightCrossSlopeWidth.ToDistance(LinearUnit);
            }
            if (applicationRoadRunnerRoad.RoadHeightDiffCrownSpecified)
            {
                roadCrownSurveyResult.DeltaHeightCrown = applicationRoadRunnerRoad.RoadHeightDiffCrown.ToDistance(LinearUnit);
            }
            // Common road processing, including the technical point, runs after all type-specific
            // fields are set.
            ProcessRoadSurveyResult(applicationRoadRunnerRoad, roadCrownSurveyResult, technicalPoint);
            return roadCrownSurveyResult;
        }

        /// <summary>
        /// Fills a terrain-model (DTM) road result using the same null and factory rules as the
        /// crown result.
        /// </summary>
        private IStakeoutResult CreateRoadDtmResult(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad, ITechnicalPoint technicalPoint, Func<IRoadDTMSurveyResult> creator)
        {
            if (applicationRoadRunnerRoad == null)
            {
                return null;
            }

            if (creator == null)
            {
                throw new ArgumentNullException(nameof(creator));
            }

            var roadDTMSurveyResult = creator.Invoke();
            if (roadDTMSurveyResult == null)
            {
                return null;
            }

            if (applicationRoadRunnerRoad.RRDTMHeightSpecified)
            {
                roadDTMSurveyResult.DTMHeight = applicationRoadRunnerRoad.RRDTMHeight.ToDistance(LinearUnit);
            }
            if (applicationRoadRunnerRoad.RRDTMDeltaHeightSpecified)
            {
                roadDTMSurveyResult.DeltaHeightDTM = applicationRoadRunnerRoad.RRDTMDeltaHeight.ToDistance(LinearUnit);
            }
            if (applicationRoadRunnerRoad.RRDTMHeightDiffSpecified)
            {
                roadDTMSurveyResult.HeightDifference = applicationRoadRunnerRoad.RRDTMHeightDiff.ToDistance(LinearUnit);
            }            
            // Flow direction arrives as text rather than as a value with a Specified flag. It is
            // set only when it parses as an invariant-culture number, so an empty or malformed
            // string leaves the direction unset. NumberStyles.Any also accepts thousands
            // separators and currency symbols.
            if (double.TryParse(applicationRoadRunnerRoad.RRDTMTriangleFlowDirection, NumberStyles.Any, CultureInfo.InvariantCulture, out var flowDirection))
            {
                roadDTMSurveyResult.FlowDirection = flowDirection.ToAngle(AngularUnit);
            }
            // The flow ratio is read as an angle in the job's angular unit, turned into an
            // absolute slope, then inverted. For example, a slope of 0.1 becomes a ratio of 10. A
            // flat angle divides by zero and yields infinity.
            if (applicationRoadRunnerRoad.RRDTMTriangleFlowRatioSpecified)
            {
                roadDTMSurveyResult.FlowRatio = 1.0 / applicationRoadRunnerRoad.RRDTMTriangleFlowRatio.ToAngle(AngularUnit).ToSlope(SlopeUnit.AbsoluteRatio);
            }
            
            ProcessRoadSurveyResult(applicationRoadRunnerRoad, roadDTMSurveyResult, technicalPoint);
            return roadDTMSurveyResult;
        }

        /// <summary>
        /// Fills a layer road result using the same null and factory rules as the crown result.
        /// Only left and right stringlines are read, with no middle stringline.
        /// </summary>
        private IStakeoutResult CreateRoadLayerResult(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad, ITechnicalPoint technicalPoint, Func<IRoadLayerSurveyResult> creator)
        {
            if (applicationRoadRunnerRoad == null)
            {
                return null;
            }

            if (creator == null)
            {
                throw new ArgumentNullException(nameof(creator));
            }

            var roadLayerSurveyResult = creator.Invoke();
            if (roadLayerSurveyResult == null)
            {
                return null;
            }

            if (applicationRoadRunnerRoad.RoadHeightDiffLeftStringlineSpecified)
            {
                roadLayerSurveyResult.DeltaHeightLeftStringline = applicationRoadRunnerRoad.RoadHeightDiffLeftStringline.ToDistance(LinearUnit);
            }
            if (applicationRoadRunnerRoad.RoadHeightDiffRightStringlineSpecified)
            {
                roadLayerSurveyResult.DeltaHeightRightStringline = applicationRoadRunnerRoad.RoadHeightDiffRightStringline.ToDistance(LinearUnit);
            }
            if (applicationRoadRunnerRoad.RoadOffsetLeftStringlineSpecified)
            {
                roadLayerSurveyResult.OffsetLeftStringline = applicationRoadRunnerRoad.RoadOffsetLeftStringline.ToDistance(LinearUnit);
            }
            if (applicationRoadRunnerRoad.RoadOffsetRightStringlineSpecified)
            {
                roadLayerSurveyResult.OffsetRightStringline = applicationRoadRunnerRoad.RoadOffsetRightStringline.ToDistance(LinearUnit);
            }
            if (applicationRoadRunnerRoad.RoadSquareOffsetSpecified)
            {
                roadLayerSurveyResult.PerpendicularOffset = applicationRoadRunnerRoad.RoadSquareOffset.ToDistance(LinearUnit);
            }
            // The layer offset is also text. It is taken only when it parses invariantly,
            // otherwise OffsetLayer stays unset.
            if (double.TryParse(applicationRoadRunnerRoad.RoadHzOffsetLayer, NumberStyles.Any, CultureInfo.InvariantCulture, out var offsetLayer))
            {
                roadLayerSurveyResult.OffsetLayer = offsetLayer.ToDistance(LinearUnit);
            }
            // The single cross slope is inverted in the same way as the left and right crown
            // slopes, so 0.025 becomes 40.
            if (applicationRoadRunnerRoad.RoadCrossSlopeRatioSpecified)
            {
                roadLayerSurveyResult.SurfaceGradeRatio = 1.0 / applicationRoadRunnerRoad.RoadCrossSlopeRatio.ToSlope(SlopeUnit.AbsoluteRatio);
            }

            ProcessRoadSurveyResult(applicationRoadRunnerRoad, roadLayerSurveyResult, technicalPoint);
            return roadLayerSurveyResult;
        }
    }
}
