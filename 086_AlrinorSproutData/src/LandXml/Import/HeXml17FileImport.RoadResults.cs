using System;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V17;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    sealed partial class HeXml17FileImport : LandXml12FileImport
    {
        #region Create IApplicationResult

        /// <summary>
        /// Returns null when the application is not a reference-line stakeout, so callers can try
        /// each factory in turn.
        /// </summary>
        IStakeoutResult CreateReferenceLineStakeoutResult(HeXml.V17.ApplicationType applicationType)
        {
            if (applicationType is HexagonLandXMLApplicationResultsApplicationRefLineStakeout application)
            {

                // When the job has no datum setting, the position is built from the raw easting,
                // northing and orthometric height alone. Otherwise the file's datum kind and
                // geoidal height go into the position, with NaN and false passed for the last two
                // arguments.
#if OTHER_DOMAIN_VERSION // CreatePositionWithoutDatum (no part), call/conversion of another domain version (CS1503)
                var position = settingDatum == LandXmlDatumKind.None
                    ? CreatePositionWithoutDatum(application.RefLineCoordSysKind, application.RefLineEast,
                        application.RefLineNorth, application.RefLineOrthoHt)
                    : CreatePosition(
                        application.RefLineCoordSysKind, application.RefLineEast, application.RefLineNorth, 
                        application.RefLineOrthoHt, application.RefLineDatumKind, application.RefLineDatumKindSpecified,
                        application.RefLineGeoidalHt, double.NaN, false);
#endif

                var result = new ReferenceLineStakeoutResult
                             {
                                 TechnicalPoint = null,
#if OTHER_DOMAIN_VERSION // ReferenceLineStakeoutResult.ProjectCoordinateSystem stands in no part
                                 ProjectCoordinateSystem = position.ProjectCoordinateSystem,
#endif

#if OTHER_DOMAIN_VERSION // ReferenceLineStakeoutResult.DesignPointNorthing stands in no part
                                 DesignPointNorthing = position.Y,
#endif
#if OTHER_DOMAIN_VERSION // ReferenceLineStakeoutResult.DesignPointEasting stands in no part
                                 DesignPointEasting = position.X,
#endif
#if OTHER_DOMAIN_VERSION // ReferenceLineStakeoutResult.DesignPointOrthoHeight stands in no part
                                 DesignPointOrthoHeight = position.H,
#endif
#if OTHER_DOMAIN_VERSION // ReferenceLineStakeoutResult.DesignPointGeoHeight stands in no part
                                 DesignPointGeoHeight = position.Datum,
#endif

                                 DesignOffsetAlongStart = application.RefLineChainage.ToDistance(LinearUnit),
                                 DesignOffsetAcross = application.RefLineCutFill.ToDistance(HeightUnit)
                             };

                // Each optional value is copied only when its Specified flag is set. Otherwise the
                // result property keeps its default, so an absent field never becomes a zero.
                if (application.RefLineLeftRightDiffSpecified)
                {
#if OTHER_DOMAIN_VERSION // ReferenceLineStakeoutResult.ToCenterlineVariation stands in no part
                    result.ToCenterlineVariation = application.RefLineLeftRightDiff.ToDistance(LinearUnit);
#endif
                }

                if (application.RefLine2DDiffSpecified)
                {
                    result.DifferenceLength = application.RefLine2DDiff.ToDistance(LinearUnit);
                }

                if (application.RefLineAlongDiffSpecified)
                {
#if OTHER_DOMAIN_VERSION // ReferenceLineStakeoutResult.ToRequiredDistance stands in no part
                    result.ToRequiredDistance = application.RefLineAlongDiff.ToDistance(LinearUnit);
#endif
                }

                if (application.RefLine3DDiffSpecified)
                {
#if OTHER_DOMAIN_VERSION // ReferenceLineStakeoutResult.ToDesignPointDistance stands in no part
                    result.ToDesignPointDistance = application.RefLine3DDiff.ToDistance(LinearUnit);
#endif
                }

                if (application.RefLineHeightDiffSpecified)
                {
#if OTHER_DOMAIN_VERSION // ReferenceLineStakeoutResult.HeightVariationShift stands in no part
                    result.HeightVariationShift = application.RefLineHeightDiff.ToDistance(HeightUnit);
#endif
                }

                if (application.RefLineDesignHtOffsetSpecified)
                {
                    // This design height offset is converted with the linear unit, while the other
                    // height differences of this result use HeightUnit.
#if OTHER_DOMAIN_VERSION // ReferenceLineStakeoutResult.HeightOffsetShift stands in no part
                    result.HeightOffsetShift = application.RefLineDesignHtOffset.ToDistance(LinearUnit);
#endif
                }

                if (application.RefLineNorthingDiffSpecified)
                {
#if OTHER_DOMAIN_VERSION // ReferenceLineStakeoutResult.DifferenceNorthingShift stands in no part
                    result.DifferenceNorthingShift = application.RefLineNorthingDiff.ToDistance(LinearUnit);
#endif
                }

                if (application.RefLineEastingDiffSpecified)
                {
#if OTHER_DOMAIN_VERSION // ReferenceLineStakeoutResult.DifferenceEastingShift stands in no part
                    result.DifferenceEastingShift = application.RefLineEastingDiff.ToDistance(LinearUnit);
#endif
                }

                if (application.RefLineDTMSpecified)
                {
                    result.UseDTMHeight = application.RefLineDTM;
                }

                if (application.RefLineDeltaHtStartSpecified)
                {
                    result.HeightDifferenceStart = application.RefLineDeltaHtStart.ToDistance(HeightUnit);
                }

                // Copied without a Specified check. A missing element becomes whatever the
                // explicit string conversion yields.
                result.DesignPointHorizontalType = (string)application.RefLineDesignPtHorizType;

                // Shared reference-line fields are filled after the type-specific ones, so
                // anything that step sets takes precedence.
                ProcessReferenceLinmiviLorResult(application, result);

                return result;
            }

            return null;
        }

        IStakeoutResult CreateReferenceLinmiviLorResult(HeXml.V17.ApplicationType applicationType)
        {
            if (applicationType is HexagonLandXMLApplicationResultsApplicationReflineMeasure application)
            {
                // A measurement whose point cannot be resolved produces no result at all, not a
                // result without a point.
                var technicalPoint = GetTechnicalPoint((string)application.RefLinePoint);

                if (technicalPoint == null)
                {
                    return null;
                }

                var result = new ReferenceLinmiviLorResult
                             {
                                 TechnicalPoint = technicalPoint,
                                 CutFill = application.RefLineMeasSD > 0
                                     ? CutFillKind.Fill
                                     : CutFillKind.Cut
                             };

                if (application.RefLineMeasSdHingeSpecified)
                {
                    result.HeightDifferenceHinge = application.RefLineMeasSdHinge.ToDistance(LinearUnit);
                }

                ProcessReferenceLinmiviLorResult(application, result);

                return result;
            }

            return null;
        }

        /// <summary>
        /// A null application yields null. A missing creator is a programming error and throws. A
        /// creator that returns null also yields null, so no half-filled result is returned.
        /// </summary>
        IStakeoutResult CreateRoadCrownResult(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad, ITechnicalPoint technicalPoint, Func<IRoadCrownSurveyResult> creator)
        {
            if (applicationRoadRunnerRoad == null)
            {
                return null;
            }

            if (creator == null)
            {
                throw new ArgumentNullException(nameof(creator));
            }

            var result = creator();

            if (result == null)
            {
                return null;
            }

            // The active surface grade is set unconditionally, unlike the optional values that
            // follow.
            result.ActiveSurfaceGrade = ToSurfaceGradeKind(applicationRoadRunnerRoad.RoadActiveCrossSlope);

            if (applicationRoadRunnerRoad.RoadHeightDiffLeftStringlineSpecified)
            {
                result.DeltaHeightLeftStringline = applicationRoadRunnerRoad.RoadHeightDiffLeftStringline.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadHeightDiffRightStringlineSpecified)
            {
                result.DeltaHeightRightStringline = applicationRoadRunnerRoad.RoadHeightDiffRightStringline.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadHeightDiffMidStringlineSpecified)
            {
                result.DeltaHeightMiddleStringline = applicationRoadRunnerRoad.RoadHeightDiffMidStringline.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadLeftCrossSlopeHeightDiffSpecified)
            {
                result.DeltaHeightLeftSurfaceGrade = applicationRoadRunnerRoad.RoadLeftCrossSlopeHeightDiff.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadRightCrossSlopeHeightDiffSpecified)
            {
                result.DeltaHeightRightSurfaceGrade = applicationRoadRunnerRoad.RoadRightCrossSlopeHeightDiff.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadOffsetLeftStringlineSpecified)
            {
                result.OffsetLeftStringline = applicationRoadRunnerRoad.RoadOffsetLeftStringline.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadOffsetRightStringlineSpecified)
            {
                result.OffsetRightStringline = applicationRoadRunnerRoad.RoadOffsetRightStringline.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadOffsetMidStringlineSpecified)
            {
                result.OffsetMiddleStringline = applicationRoadRunnerRoad.RoadOffsetMidStringline.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadLeftCrossSlopeRatioSpecified)
            {
                // Stored as the reciprocal of the file's cross slope after converting it to a
                // plain fraction, so a slope of 0.02 becomes a ratio of 50 (1:50). A zero slope
                // divides to infinity rather than throwing, because this is double arithmetic.
                result.LeftSurfaceGradeRatio = 1 / applicationRoadRunnerRoad.RoadLeftCrossSlopeRatio.ToSlope(SlopeUnit.Fraction);
            }
            if (applicationRoadRunnerRoad.RoadRightCrossSlopeRatioSpecified)
            {
                result.RightSurfaceGradeRatio = 1 / applicationRoadRunnerRoad.RoadRightCrossSlopeRatio.ToSlope(SlopeUnit.Fraction);
            }

            if (applicationRoadRunnerRoad.RoadRightCrossSlopeWidthSpecified)
            {
                result.RightSurfaceGradeWidth = applicationRoadRunnerRoad.RoadRightCrossSlopeWidth.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadHeightDiffCrownSpecified)
            {
                result.DeltaHeightCrown = applicationRoadRunnerRoad.RoadHeightDiffCrown.ToDistance(LinearUnit);
            }

            // Common road fields and the technical point are applied last, after the
            // crown-specific values.
            ProcessRoadSurveyResult(applicationRoadRunnerRoad, result, technicalPoint);

            return result;
        }

        /// <summary>
        /// Follows the same null rules as CreateRoadCrownResult: a null application gives null, a
        /// null creator throws, and a null created result gives null.
        /// </summary>
        IStakeoutResult CreateRoadDtmResult(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad, ITechnicalPoint technicalPoint, Func<IRoadDTMSurveyResult> creator)
        {
            if (applicationRoadRunnerRoad == null)
            {
                return null;
            }

            if (creator == null)
            {
                throw new ArgumentNullException(nameof(creator));
            }

            var result = creator();

            if (result == null)
            {
                return null;
            }

            if (applicationRoadRunnerRoad.RRDTMHeightSpecified)
            {
                result.DTMHeight = applicationRoadRunnerRoad.RRDTMHeight.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RRDTMDeltaHeightSpecified)
            {
                result.DeltaHeightDTM = applicationRoadRunnerRoad.RRDTMDeltaHeight.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RRDTMHeightDiffSpecified)
            {
                result.HeightDifference = applicationRoadRunnerRoad.RRDTMHeightDiff.ToDistance(LinearUnit);
            }

            // The flow direction is a string, so it has no Specified flag. It is copied only when
            // it parses as an invariant-culture number, and empty, null or malformed text leaves
            // FlowDirection unset.
            if (double.TryParse(applicationRoadRunnerRoad.RRDTMTriangleFlowDirection, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var range))
            {
                result.FlowDirection = range.ToAngle(AngularUnit);
            }

            if (applicationRoadRunnerRoad.RRDTMTriangleFlowRatioSpecified)
            {
                // The flow ratio is read as an angle in the job's angular unit, turned into a
                // fractional slope and then inverted. A slope fraction of 0.25 gives a ratio of 4,
                // and a flat triangle gives infinity.
                result.FlowRatio = 1 / applicationRoadRunnerRoad.RRDTMTriangleFlowRatio.ToAngle(AngularUnit).ToSlope(SlopeUnit.Fraction);
            }

            ProcessRoadSurveyResult(applicationRoadRunnerRoad, result, technicalPoint);

            return result;
        }

        /// <summary>
        /// Follows the same null rules as CreateRoadCrownResult. Only the stringline, offset and
        /// cross-slope values relevant to a layer are copied.
        /// </summary>
        IStakeoutResult CreateRoadLayerResult(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad, ITechnicalPoint technicalPoint, Func<IRoadLayerSurveyResult> creator)
        {
            if (applicationRoadRunnerRoad == null)
            {
                return null;
            }

            if (creator == null)
            {
                throw new ArgumentNullException(nameof(creator));
            }

            var result = creator();

            if (result == null)
            {
                return null;
            }

            if (applicationRoadRunnerRoad.RoadHeightDiffLeftStringlineSpecified)
            {
                result.DeltaHeightLeftStringline = applicationRoadRunnerRoad.RoadHeightDiffLeftStringline.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadHeightDiffRightStringlineSpecified)
            {
                result.DeltaHeightRightStringline = applicationRoadRunnerRoad.RoadHeightDiffRightStringline.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadOffsetLeftStringlineSpecified)
            {
                result.OffsetLeftStringline = applicationRoadRunnerRoad.RoadOffsetLeftStringline.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadOffsetRightStringlineSpecified)
            {
                result.OffsetRightStringline = applicationRoadRunnerRoad.RoadOffsetRightStringline.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadSquareOffsetSpecified)
            {
                result.PerpendicularOffset = applicationRoadRunnerRoad.RoadSquareOffset.ToDistance(LinearUnit);
            }

            // The layer offset is also a string. It is accepted only when it parses with invariant
            // culture, so a comma decimal separator from another locale is not taken as a decimal
            // point.
            if (double.TryParse(applicationRoadRunnerRoad.RoadHzOffsetLayer, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var paramRange))
            {
                result.OffsetLayer = paramRange.ToDistance(LinearUnit);
            }

            if (applicationRoadRunnerRoad.RoadCrossSlopeRatioSpecified)
            {
                // Inverted the same way as the crown cross slopes, so a fraction of 0.04 gives a
                // ratio of 25.
                result.SurfaceGradeRatio = 1 / applicationRoadRunnerRoad.RoadCrossSlopeRatio.ToSlope(SlopeUnit.Fraction);
            }

            ProcessRoadSurveyResult(applicationRoadRunnerRoad, result, technicalPoint);

            return result;
        }

        #endregion
    }
}
