using static Alrinor.Sprout.Math.Units.UnitExtensions;
using Alrinor.Sprout.Data.LandXml.HeXml.V16;
using System;
using System.Globalization;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml16FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Builds a reference-line stakeout result from a file application entry. Returns null when
        /// the entry is not a reference-line stakeout. A missing technical point does not stop the
        /// result. It is then created with a null TechnicalPoint.
        /// </summary>
        private Dom.Stakeout.Applications.IStakeoutResult CreateReferenceLineStakeoutResult(ApplicationType applicationType)
        {
            var applicationRefLineStakeout = applicationType as HexagonLandXMLApplicationResultsApplicationRefLineStakeout;
            if (applicationRefLineStakeout == null)
            {
                return null;
            }

            var technicalPoint = GetTechnicalPoint(applicationRefLineStakeout.staPtID);
            // Marks the point as used for stakeout. The flag is OR-ed in so that flags already on
            // the point are kept.
            if (technicalPoint != null)
            {
                technicalPoint.PointFlags = technicalPoint.PointFlags | Dom.TechnicalPointFlags.UsedAsStakeout;
            }

            var applicationResult = new Dom.Stakeout.Applications.ReferenceLineStakeoutResult
            {
                TechnicalPoint = technicalPoint,
                DesignPointId = applicationRefLineStakeout.RefLineDesignPtID,
#if OTHER_DOMAIN_VERSION
                Position = CreatePosition(
                    CreateCoordinateReferenceSystem(
                        applicationRefLineStakeout.RefLineCoordSysKind,
                        applicationRefLineStakeout.RefLineHorizontalCRS,
                        applicationRefLineStakeout.RefLineVerticalCRS,
                        applicationRefLineStakeout.RefLineHorizontalCRSCode,
                        applicationRefLineStakeout.RefLineVerticalCRSCode,
                        applicationRefLineStakeout.RefLineHeightKind,
                        applicationRefLineStakeout.RefLineHeightKindSpecified),
                    applicationRefLineStakeout.RefLineDesignPointEast,
                    applicationRefLineStakeout.RefLineDesignPointEastSpecified,
                    applicationRefLineStakeout.RefLineDesignPointNorth,
                    applicationRefLineStakeout.RefLineDesignPointNorthSpecified,
                    applicationRefLineStakeout.RefLineDesignPointOrthoHt,
                    applicationRefLineStakeout.RefLineDesignPointOrthoHtSpecified,
                    Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(applicationRefLineStakeout.RefLineMeasStkOffset, HeightUnit).ToMeter().Value)
#endif

            };

            // Each optional value is set only when its Specified flag is true. Otherwise the
            // property keeps its default, so a missing value stays apart from a real zero.
            if (applicationRefLineStakeout.RefLineDesignDistStartSpecified)
            {
#if OTHER_DOMAIN_VERSION
                applicationResult.DeltaStart = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(applicationRefLineStakeout.RefLineDesignDistStart, LinearUnit);
#endif
            }
            if (applicationRefLineStakeout.RefLineDesignDistEndSpecified)
            {
#if OTHER_DOMAIN_VERSION
                applicationResult.DeltaEnd = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(applicationRefLineStakeout.RefLineDesignDistEnd, LinearUnit);
#endif
            }
            if (applicationRefLineStakeout.RefLineNorthingDiffSpecified)
            {
                applicationResult.DeltaNorthing = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(applicationRefLineStakeout.RefLineNorthingDiff, LinearUnit);
            }
            if (applicationRefLineStakeout.RefLineEastingDiffSpecified)
            {
                applicationResult.DeltaEasting = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(applicationRefLineStakeout.RefLineEastingDiff, LinearUnit);
            }
            if (applicationRefLineStakeout.RefLineOrthoHeightDiffSpecified)
            {
                // Only the height difference uses HeightUnit. The other deltas in this method use
                // LinearUnit.
                applicationResult.DeltaHeight = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(applicationRefLineStakeout.RefLineOrthoHeightDiff, HeightUnit);
            }
            if (applicationRefLineStakeout.RefLineSquareOffsetSpecified)
            {
#if OTHER_DOMAIN_VERSION
                applicationResult.PerpendicularOffset = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(applicationRefLineStakeout.RefLineSquareOffset, LinearUnit);
#endif
            }
            if (applicationRefLineStakeout.RefLine3DDiffSpecified)
            {
                applicationResult.SlopeDistance = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(applicationRefLineStakeout.RefLine3DDiff, LinearUnit);
            }
            if (applicationRefLineStakeout.RefLine2DDiffSpecified)
            {
                applicationResult.HorizontalDistance = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(applicationRefLineStakeout.RefLine2DDiff, LinearUnit);
            }

            // This runs after the specific fields are filled, so shared reference-line data is
            // added to a complete result.
            ProcessReferenceLinmiviLorResult(applicationRefLineStakeout, applicationResult);

            return applicationResult;
        }

        /// <summary>
        /// Builds a reference-line measurement result. Unlike the stakeout result, it returns null
        /// when the measured point cannot be found, so every result from here carries a point.
        /// </summary>
        private Dom.Stakeout.Applications.IStakeoutResult CreateReferenceLinmiviLorResult(ApplicationType applicationType)
        {
            var applicationReflineMeasure = applicationType as HexagonLandXMLApplicationResultsApplicationReflineMeasure;
            if (applicationReflineMeasure == null)
            {
                return null;
            }

            var technicalPoint = GetTechnicalPoint(applicationReflineMeasure.MeasPtID);
            if (technicalPoint == null)
            {
                return null;
            }

            var applicationResult = new Dom.Stakeout.Applications.ReferenceLinmiviLorResult
            {
                TechnicalPoint = technicalPoint
            };

            if (applicationReflineMeasure.RefLineMeasSDHingeSpecified)
            {
                applicationResult.SlopeDistanceHinge = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(applicationReflineMeasure.RefLineMeasSDHinge, LinearUnit);
            }

            if (applicationReflineMeasure.RefLineMeasHDHingeSpecified)
            {
                applicationResult.HorizontalDistanceHinge = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(applicationReflineMeasure.RefLineMeasHDHinge, LinearUnit);
            }

            ProcessReferenceLinmiviLorResult(applicationReflineMeasure, applicationResult);

            return applicationResult;
        }

        /// <summary>
        /// Fills a road crown result made by the creator. Returns null when the road entry is null
        /// or the creator gives null. Throws only for a null creator, and only after the road entry
        /// was found to be non-null.
        /// </summary>
        private Dom.Stakeout.Applications.IStakeoutResult CreateRoadCrownResult(
            HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad,
            Dom.ITechnicalPoint technicalPoint,
            Func<Dom.Stakeout.Applications.IRoadCrownSurveyResult> creator)
        {
            if (applicationRoadRunnerRoad == null)
            {
                return null;
            }
            if (creator == null)
            {
                throw new ArgumentNullException(nameof(creator));
            }
            var roadCrownSurveyResult = creator();
            if (roadCrownSurveyResult == null)
            {
                return null;
            }

            // The active cross slope kind is set every time, because it is not guarded by a
            // Specified flag.
            roadCrownSurveyResult.ActiveSurfaceGrade = ToSurfaceGradeKind(applicationRoadRunnerRoad.RoadActiveCrossSlope);
            if (applicationRoadRunnerRoad.RoadHeightDiffLeftStringlineSpecified)
            {
                // All road heights here, unlike the reference-line height delta, are converted
                // with LinearUnit.
                roadCrownSurveyResult.DeltaHeightLeftStringline = Alrinor.Sprout.Math.Units
                    .UnitExtensions.ToDistance(applicationRoadRunnerRoad.RoadHeightDiffLeftStringline, LinearUnit);
            }
            if (applicationRoadRunnerRoad.RoadHeightDiffRightStringlineSpecified)
            {
                roadCrownSurveyResult.DeltaHeightRightStringline = Alrinor.Sprout.Math.Units
                    .UnitExtensions.ToDistance(applicationRoadRunnerRoad.RoadHeightDiffRightStringline, LinearUnit);
            }
            if (applicationRoadRunnerRoad.RoadHeightDiffMidStringlineSpecified)
            {
                roadCrownSurveyResult.DeltaHeightMiddleStringline = Alrinor.Sprout.Math.Units
                    .UnitExtensions.ToDistance(applicationRoadRunnerRoad.RoadHeightDiffMidStringline, LinearUnit);
            }
            if (applicationRoadRunnerRoad.RoadLeftCrossSlopeHeightDiffSpecified)
            {
                roadCrownSurveyResult.DeltaHeightLeftSurfaceGrade = Alrinor.Sprout.Math.Units
                    .UnitExtensions.ToDistance(applicationRoadRunnerRoad.RoadLeftCrossSlopeHeightDiff, LinearUnit);
            }
            if (applicationRoadRunnerRoad.RoadRightCrossSlopeHeightDiffSpecified)
            {
                roadCrownSurveyResult.DeltaHeightRightSurfaceGrade = Alrinor.Sprout.Math.Units
                    .UnitExtensions.ToDistance(applicationRoadRunnerRoad.RoadRightCrossSlopeHeightDiff, LinearUnit);
            }
            if (applicationRoadRunnerRoad.RoadOffsetLeftStringlineSpecified)
            {
                roadCrownSurveyResult.OffsetLeftStringline = Alrinor.Sprout.Math.Units.UnitExtensions
                    .ToDistance(applicationRoadRunnerRoad.RoadOffsetLeftStringline, LinearUnit);
            }
            if (applicationRoadRunnerRoad.RoadOffsetRightStringlineSpecified)
            {
                roadCrownSurveyResult.OffsetRightStringline = Alrinor.Sprout.Math.Units.UnitExtensions
                    .ToDistance(applicationRoadRunnerRoad.RoadOffsetRightStringline, LinearUnit);
            }
            if (applicationRoadRunnerRoad.RoadOffsetMidStringlineSpecified)
            {
                roadCrownSurveyResult.OffsetMiddleStringline = Alrinor.Sprout.Math.Units.UnitExtensions
                    .ToDistance(applicationRoadRunnerRoad.RoadOffsetMidStringline, LinearUnit);

            }

            if (applicationRoadRunnerRoad.RoadLeftCrossSlopeRatioSpecified)
            {
                // The file stores the slope as a ratio, and inverting it gives the grade ratio the
                // model holds. For example, a slope value of 0.5 becomes a ratio of 2. A zero
                // slope gives infinity here, not an exception, because this is double division.
                roadCrownSurveyResult.LeftSurfaceGradeRatio = 1d / Alrinor.Sprout.Math.Units.UnitExtensions.ToSlope(applicationRoadRunnerRoad.RoadLeftCrossSlopeRatio, Alrinor.Sprout.Math.Units.SlopeUnit.NotDefined);
            }

            if (applicationRoadRunnerRoad.RoadRightCrossSlopeRatioSpecified)
            {
                // This mirrors the left side. It is inverted for the same reason and has the same
                // zero-slope behaviour.
                roadCrownSurveyResult.RightSurfaceGradeRatio = 1d / Alrinor.Sprout.Math.Units.UnitExtensions.ToSlope(applicationRoadRunnerRoad.RoadRightCrossSlopeRatio, Alrinor.Sprout.Math.Units.SlopeUnit.NotDefined);
            }

            if (applicationRoadRunnerRoad.RoadRightCrossSlopeWidthSpecified)
            {
                roadCrownSurveyResult.RightSurfaceGradeWidth = Alrinor.Sprout.Math.Units.UnitExtensions
                    .ToDistance(applicationRoadRunnerRoad.RoadRightCrossSlopeWidth, LinearUnit);
            }
            if (applicationRoadRunnerRoad.RoadHeightDiffCrownSpecified)
            {
                roadCrownSurveyResult.DeltaHeightCrown = Alrinor.Sprout.Math.Units.UnitExtensions
                    .ToDistance(applicationRoadRunnerRoad.RoadHeightDiffCrown, LinearUnit);
            }

            // Shared road data and the link to the measured point are added last, after the
            // crown-specific fields.
            ProcessRoadSurveyResult(applicationRoadRunnerRoad, roadCrownSurveyResult, technicalPoint);

            return roadCrownSurveyResult;
        }

        /// <summary>
        /// Fills a road DTM result made by the creator. The null handling is the same as in the
        /// other road builders.
        /// </summary>
        private Dom.Stakeout.Applications.IStakeoutResult CreateRoadDtmResult(
            HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad,
            Dom.ITechnicalPoint technicalPoint,
            Func<Dom.Stakeout.Applications.IRoadDTMSurveyResult> creator)
        {
            if (applicationRoadRunnerRoad == null)
            {
                return null;
            }
            if (creator == null)
            {
                throw new ArgumentNullException(nameof(creator));
            }
            var roadDtmSurveyResult = creator();
            if (roadDtmSurveyResult == null)
            {
                return null;
            }

            if (applicationRoadRunnerRoad.RRDTMHeightSpecified)
            {
                roadDtmSurveyResult.DTMHeight = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(applicationRoadRunnerRoad.RRDTMHeight, LinearUnit);
            }
            if (applicationRoadRunnerRoad.RRDTMDeltaHeightSpecified)
            {
                roadDtmSurveyResult.DeltaHeightDTM = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(applicationRoadRunnerRoad.RRDTMDeltaHeight, LinearUnit);
            }
            if (applicationRoadRunnerRoad.RRDTMHeightDiffSpecified)
            {
                roadDtmSurveyResult.HeightDifference = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(applicationRoadRunnerRoad.RRDTMHeightDiff, LinearUnit);
            }
            // The flow direction comes as text, not as a value with a Specified flag, so it is
            // parsed here with the invariant culture. The decimal point is then read the same on
            // every machine locale. Text that is empty or cannot be parsed leaves FlowDirection
            // unset.
            if (double.TryParse(applicationRoadRunnerRoad.RRDTMTriangleFlowDirection, NumberStyles.Any, CultureInfo.InvariantCulture, out double flowDirection))
            {
                roadDtmSurveyResult.FlowDirection = Alrinor.Sprout.Math.Units.UnitExtensions.ToAngle(flowDirection, AngularUnit);
            }
            if (applicationRoadRunnerRoad.RRDTMTriangleFlowRatioSpecified)
            {
                // The flow ratio arrives as an angle in the file's angular unit. It is turned into
                // an angle first, then into a slope, then inverted. This order differs from the
                // cross slope ratios, which are read as plain slope values.
                roadDtmSurveyResult.FlowRatio = 1d / Alrinor.Sprout.Math.Units.UnitExtensions.ToSlope(Alrinor.Sprout.Math.Units.UnitExtensions.ToAngle(applicationRoadRunnerRoad.RRDTMTriangleFlowRatio, AngularUnit), Alrinor.Sprout.Math.Units.SlopeUnit.NotDefined);
            }

            ProcessRoadSurveyResult(applicationRoadRunnerRoad, roadDtmSurveyResult, technicalPoint);

            return roadDtmSurveyResult;
        }

        /// <summary>
        /// Fills a road layer result. It takes the stringline heights and offsets but not the crown
        /// or middle values.
        /// </summary>
        private Dom.Stakeout.Applications.IStakeoutResult CreateRoadLayerResult(
            HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad,
            Dom.ITechnicalPoint technicalPoint,
            Func<Dom.Stakeout.Applications.IRoadLayerSurveyResult> creator)
        {
            if (applicationRoadRunnerRoad == null)
            {
                return null;
            }
            if (creator == null)
            {
                throw new ArgumentNullException(nameof(creator));
            }
            var roadLayerSurveyResult = creator();
            if (roadLayerSurveyResult == null)
            {
                return null;
            }

            if (applicationRoadRunnerRoad.RoadHeightDiffLeftStringlineSpecified)
            {
                roadLayerSurveyResult.DeltaHeightLeftStringline = Alrinor.Sprout.Math.Units
                    .UnitExtensions.ToDistance(applicationRoadRunnerRoad.RoadHeightDiffLeftStringline, LinearUnit);
            }
            if (applicationRoadRunnerRoad.RoadHeightDiffRightStringlineSpecified)
            {
                roadLayerSurveyResult.DeltaHeightRightStringline = Alrinor.Sprout.Math.Units
                    .UnitExtensions.ToDistance(applicationRoadRunnerRoad.RoadHeightDiffRightStringline, LinearUnit);
            }
            if (applicationRoadRunnerRoad.RoadOffsetLeftStringlineSpecified)
            {
                roadLayerSurveyResult.OffsetLeftStringline = Alrinor.Sprout.Math.Units.UnitExtensions
                    .ToDistance(applicationRoadRunnerRoad.RoadOffsetLeftStringline, LinearUnit);
            }
            if (applicationRoadRunnerRoad.RoadOffsetRightStringlineSpecified)
            {
                roadLayerSurveyResult.OffsetRightStringline = Alrinor.Sprout.Math.Units.UnitExtensions
                    .ToDistance(applicationRoadRunnerRoad.RoadOffsetRightStringline, LinearUnit);
            }
            if (applicationRoadRunnerRoad.RoadSquareOffsetSpecified)
            {
                roadLayerSurveyResult.PerpendicularOffset = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(
                    applicationRoadRunnerRoad.RoadSquareOffset, LinearUnit);
            }
            // The layer offset is also text. The same invariant-culture parse applies, and
            // unparseable text leaves OffsetLayer unset.
            if (double.TryParse(applicationRoadRunnerRoad.RoadHzOffsetLayer, NumberStyles.Any, CultureInfo.InvariantCulture, out double offsetLayer))
            {
                roadLayerSurveyResult.OffsetLayer = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(offsetLayer, LinearUnit);
            }
            if (applicationRoadRunnerRoad.RoadCrossSlopeRatioSpecified)
            {
                // The inverse of the file's slope value. A zero slope yields infinity, not an
                // error.
                roadLayerSurveyResult.SurfaceGradeRatio = 1d / Alrinor.Sprout.Math.Units.UnitExtensions.ToSlope(applicationRoadRunnerRoad.RoadCrossSlopeRatio, Alrinor.Sprout.Math.Units.SlopeUnit.NotDefined);
            }

            ProcessRoadSurveyResult(applicationRoadRunnerRoad, roadLayerSurveyResult, technicalPoint);

            return roadLayerSurveyResult;
        }

        /// <summary>
        /// Fills a road slope result. SlopeManualDesign and SlopeType are always copied. Every
        /// other value is copied only when it is present in the file.
        /// </summary>
        private Dom.Stakeout.Applications.IStakeoutResult CreateRoadSlopeResult(
            HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad,
            Dom.ITechnicalPoint technicalPoint,
            Func<Dom.Stakeout.Applications.IRoadSlopmiviLorResult> creator)
        {
            if (applicationRoadRunnerRoad == null)
            {
                return null;
            }
            if (creator == null)
            {
                throw new ArgumentNullException(nameof(creator));
            }
            var roadSlopmiviLorResult = creator();
            if (roadSlopmiviLorResult == null)
            {
                return null;
            }

            roadSlopmiviLorResult.SlopeManualDesign = applicationRoadRunnerRoad.RoadSlopeManualDesign;
            if (applicationRoadRunnerRoad.RoadSlopeRatioSpecified)
            {
                // This is the inverse of the file's slope value, as with the cross slope ratios. A
                // zero slope yields infinity.
                roadSlopmiviLorResult.SlopeRatio = 1d / Alrinor.Sprout.Math.Units.UnitExtensions.ToSlope(applicationRoadRunnerRoad.RoadSlopeRatio, Alrinor.Sprout.Math.Units.SlopeUnit.NotDefined);
            }
            if (applicationRoadRunnerRoad.RoadCurrentRatioSlopeHingeSpecified)
            {
                // The hinge ratio is read as an angle, like the flow ratio, not as a plain slope
                // like SlopeRatio above. Swapping the two conversions would change the result.
                roadSlopmiviLorResult.Ratio = 1d / Alrinor.Sprout.Math.Units.UnitExtensions.ToSlope(Alrinor.Sprout.Math.Units.UnitExtensions.ToAngle(applicationRoadRunnerRoad.RoadCurrentRatioSlopeHinge, AngularUnit), Alrinor.Sprout.Math.Units.SlopeUnit.NotDefined);
            }
            if (applicationRoadRunnerRoad.RoadHeightDiff2ndLineSpecified)
            {
                roadSlopmiviLorResult.DeltaHeightSecondLine = Alrinor.Sprout.Math.Units.UnitExtensions
                    .ToDistance(applicationRoadRunnerRoad.RoadHeightDiff2ndLine, LinearUnit);
            }
            if (applicationRoadRunnerRoad.RoadHeightDiffSlopeSpecified)
            {
                roadSlopmiviLorResult.DeltaHeightSlope = Alrinor.Sprout.Math.Units.UnitExtensions
                    .ToDistance(applicationRoadRunnerRoad.RoadHeightDiffSlope, LinearUnit);
            }
            if (applicationRoadRunnerRoad.RoadDefinedHingeHeightDiffSpecified)
            {
                roadSlopmiviLorResult.DeltaHeightHinge = Alrinor.Sprout.Math.Units.UnitExtensions
                    .ToDistance(applicationRoadRunnerRoad.RoadDefinedHingeHeightDiff, LinearUnit);
            }
            if (applicationRoadRunnerRoad.RoadHingeOffsetSpecified)
            {
                roadSlopmiviLorResult.OffsetHinge = Alrinor.Sprout.Math.Units.UnitExtensions
                    .ToDistance(applicationRoadRunnerRoad.RoadHingeOffset, LinearUnit);
            }
            if (applicationRoadRunnerRoad.RoadOffsetSlopeSpecified)
            {
                roadSlopmiviLorResult.OffsetSlope = Alrinor.Sprout.Math.Units.UnitExtensions
                    .ToDistance(applicationRoadRunnerRoad.RoadOffsetSlope, LinearUnit);
            }
            if (applicationRoadRunnerRoad.RoadOffset2ndLineSpecified)
            {
                roadSlopmiviLorResult.OffsetSecondLine = Alrinor.Sprout.Math.Units.UnitExtensions
                    .ToDistance(applicationRoadRunnerRoad.RoadOffset2ndLine, LinearUnit);
            }
            if (applicationRoadRunnerRoad.RoadSlopeDistHingeSpecified)
            {
                roadSlopmiviLorResult.SlopeDistanceHinge = Alrinor.Sprout.Math.Units.UnitExtensions
                    .ToDistance(applicationRoadRunnerRoad.RoadSlopeDistHinge, LinearUnit);
            }
            if (applicationRoadRunnerRoad.RoadSquareOffsetSpecified)
            {
                roadSlopmiviLorResult.PerpendicularOffset = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(applicationRoadRunnerRoad.RoadSquareOffset, LinearUnit);
            }
            if (applicationRoadRunnerRoad.RoadTravellerHeightSpecified)
            {
                roadSlopmiviLorResult.TravellerHeight = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(applicationRoadRunnerRoad.RoadTravellerHeight, LinearUnit);
            }
            // The slope type is always mapped, even when the file leaves it out, so the mapping
            // decides the fallback kind.
            roadSlopmiviLorResult.SlopeType = ToSlopeAndDirectionKind(applicationRoadRunnerRoad.RoadSlopeType);
            if (applicationRoadRunnerRoad.RoadDirectionToPointSpecified)
            {
                roadSlopmiviLorResult.Azimuth = Alrinor.Sprout.Math.Units.UnitExtensions.ToAngle(applicationRoadRunnerRoad.RoadDirectionToPoint, AngularUnit);
            }
            if (applicationRoadRunnerRoad.RRStake1DDiffSpecified)
            {
                roadSlopmiviLorResult.VerticalDistance = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(applicationRoadRunnerRoad.RRStake1DDiff, LinearUnit);
            }
            if (applicationRoadRunnerRoad.RRStake2DDiffSpecified)
            {
                roadSlopmiviLorResult.HorizontalDistance = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(applicationRoadRunnerRoad.RRStake2DDiff, LinearUnit);
            }
            if (applicationRoadRunnerRoad.RRStake3DDiffSpecified)
            {
                roadSlopmiviLorResult.SlopeDistance = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(applicationRoadRunnerRoad.RRStake3DDiff, LinearUnit);
            }
            if (applicationRoadRunnerRoad.RRStakeEastingDiffSpecified)
            {
                roadSlopmiviLorResult.DeltaEasting = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(applicationRoadRunnerRoad.RRStakeEastingDiff, LinearUnit);
            }
            if (applicationRoadRunnerRoad.RRStakeNorthingDiffSpecified)
            {
                roadSlopmiviLorResult.DeltaNorthing = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(applicationRoadRunnerRoad.RRStakeNorthingDiff, LinearUnit);
            }
            if (applicationRoadRunnerRoad.RRStakeHeightDiffSpecified)
            {
                roadSlopmiviLorResult.DeltaHeight = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(applicationRoadRunnerRoad.RRStakeHeightDiff, LinearUnit);
            }

            ProcessRoadSurveyResult(applicationRoadRunnerRoad, roadSlopmiviLorResult, technicalPoint);

            return roadSlopmiviLorResult;
        }
    }
}
