using static Alrinor.Sprout.Math.Units.UnitExtensions;
using System;
using System.Globalization;
using System.Linq;
using AutoMapper;
using Alrinor.Sprout.Data.LandXml.HeXml.V17;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    #region using


    #endregion

    internal sealed partial class HeXml17FileImport : LandXml12FileImport
    {
        #region Private Methods

        

        /// <summary>
        /// Copies road stakeout differences and the design position from the exchange record. It
        /// does nothing if either argument is null.
        /// </summary>
        private void ProcessRoadStakeoutResult(
            HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad,
            IRoadStakeoutResult stakeoutRoadResult)
        {
            if (applicationRoadRunnerRoad == null)
                return;

            if (stakeoutRoadResult == null)
                return;

            // Each terrain-model difference is assigned only when present, so an absent value
            // leaves the property untouched instead of setting it to NaN.
#if OTHER_DOMAIN_VERSION // IRoadStakeoutResult.ExtraDTMGridDeltaPosition stands in no part
            if (applicationRoadRunnerRoad.RRStake1DDiffSpecified)
                stakeoutRoadResult.ExtraDTMGridDeltaPosition =
                    applicationRoadRunnerRoad.RRStake1DDiffSpecified
                        ? applicationRoadRunnerRoad.RRStake1DDiff.ToDistance(LinearUnit)
                        : double.NaN;
#endif

#if OTHER_DOMAIN_VERSION // IRoadStakeoutResult.ExtraDTMDeltaPosition stands in no part
            if (applicationRoadRunnerRoad.RRStake3DDiffSpecified)
                stakeoutRoadResult.ExtraDTMDeltaPosition =
                    applicationRoadRunnerRoad.RRStake3DDiffSpecified
                        ? applicationRoadRunnerRoad.RRStake3DDiff.ToDistance(LinearUnit) : double.NaN;
#endif

#if OTHER_DOMAIN_VERSION // IRoadStakeoutResult.ExtraDTMDeltaHeight stands in no part
            if (applicationRoadRunnerRoad.RRStakeHeightDiffSpecified)
                stakeoutRoadResult.ExtraDTMDeltaHeight =
                    applicationRoadRunnerRoad.RRStakeHeightDiffSpecified
                        ? applicationRoadRunnerRoad.RRStakeHeightDiff.ToDistance(LinearUnit)
                        : double.NaN;
#endif

            // The reference system follows the ellipsoid flag. Missing northing and height values
            // are passed as NaN together with their Specified flags.
#if OTHER_DOMAIN_VERSION // call/conversion of another domain version (CS1503)
            stakeoutRoadResult.DesignPosition = CreatePosition(
                new CoordinateReferenceSystem(applicationRoadRunnerRoad.IsLocalEllipsoid
                    ? CoordinateReferenceSystem.LocalEllipsoid
                    : CoordinateReferenceSystem.LocalGrid),
                applicationRoadRunnerRoad.RRDesignPointEasting,
                applicationRoadRunnerRoad.RRDesignPointNorthingSpecified
                    ? applicationRoadRunnerRoad.RRDesignPointNorthing
                    : double.NaN,
                applicationRoadRunnerRoad.RRDesignPointNorthingSpecified
                    ? applicationRoadRunnerRoad.RRDesignPointNorthing
                    : double.NaN,
                applicationRoadRunnerRoad.RRDesignPointNorthingSpecified,
                applicationRoadRunnerRoad.RRDesignPointHeight,
                applicationRoadRunnerRoad.RRDesignPointHeightSpecified,
                applicationRoadRunnerRoad.RRDesignPointEllHeight,
                applicationRoadRunnerRoad.IsLocalEllipsoid);
#endif
        }

        /// <summary>
        /// Fills a road survey result from the exchange record: design and centreline positions,
        /// chainages, offsets, slopes, the reference line and terrain-model values. Distances are
        /// converted to LinearUnit and angles from AngularUnit. It does nothing if the record or
        /// the result is null.
        /// </summary>
        private void ProcessRoadSurveyResult(
            HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad,
            IRoadSurveyResult roadSurveyResult, ITechnicalPoint technicalPoint)
        {
            if (applicationRoadRunnerRoad == null)
                return;

            if (roadSurveyResult == null)
                return;

#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.IsInOutStationBoundary stands in no part
            roadSurveyResult.IsInOutStationBoundary = applicationRoadRunnerRoad.IsWithinBoundary;
#endif
            // The current design position is always built in the local grid. Every absent
            // coordinate becomes NaN and its flag is false.
            roadSurveyResult.CurrentDesignPosition = CreatePosition(
                new CoordinateReferenceSystem(CoordinateReferenceSystem.LocalGrid),
                applicationRoadRunnerRoad.RRCurrentDesignEastingSpecified
                    ? applicationRoadRunnerRoad.RRCurrentDesignEasting
                    : double.NaN,
                applicationRoadRunnerRoad.RRCurrentDesignEastingSpecified,
                applicationRoadRunnerRoad.RRCurrentDesignNorthSpecified
                    ? applicationRoadRunnerRoad.RRCurrentDesignNorth
                    : double.NaN,
                applicationRoadRunnerRoad.RRCurrentDesignNorthSpecified,
                applicationRoadRunnerRoad.RRCurrentDesignEllHeightSpecified
                    ? applicationRoadRunnerRoad.RRCurrentDesignEllHeight
                    : double.NaN,
                applicationRoadRunnerRoad.RRCurrentDesignEllHeightSpecified,
                double.NaN, false);

#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.SquareSlopeDistance stands in no part
            if (applicationRoadRunnerRoad.RoadSquareSlopeDistSpecified)
                roadSurveyResult.SquareSlopeDistance = applicationRoadRunnerRoad.RoadSquareSlopeDist.ToDistance(LinearUnit);
#endif

            // Absent vertical values become NaN rather than zero, so callers can tell missing data
            // from a real zero.
#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.SquareHeightDifference stands in no part
            roadSurveyResult.SquareHeightDifference = !applicationRoadRunnerRoad.RoadVerticalAlignmentSquareOffsetSpecified ? double.NaN : applicationRoadRunnerRoad.RoadVerticalAlignmentSquareOffset.ToDistance(LinearUnit);
#endif
#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.ExistingTerrainHeight stands in no part
            roadSurveyResult.ExistingTerrainHeight = applicationRoadRunnerRoad.RoadLengthVerticalAlignmentSpecified ? applicationRoadRunnerRoad.RoadLengthVerticalAlignment.ToDistance(LinearUnit) : double.NaN;
#endif

            // The enum is parsed only for non-blank text. A blank value leaves the option as it
            // was.
#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.CenterlineOffsetDirectionOption stands in no part
            if (!string.IsNullOrWhiteSpace(applicationRoadRunnerRoad.RROffsetDirectionMethod))
                roadSurveyResult.CenterlineOffsetDirectionOption = applicationRoadRunnerRoad.RROffsetDirectionMethod.ToEnum<RoadOffsetDirectionOption>();
#endif

#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.CenterLinePosition stands in no part
            roadSurveyResult.CenterLinePosition = CreatePosition(
                new CoordinateReferenceSystem(CoordinateReferenceSystem.LocalGrid),
                applicationRoadRunnerRoad.RRCentreLineNearestEasting, double.NaN,
                applicationRoadRunnerRoad.RRCentreLineNearestNorthing, true,
                applicationRoadRunnerRoad.RRCentreLineHeightSpecified ? applicationRoadRunnerRoad.RRCentreLineHeight : double.NaN,
                applicationRoadRunnerRoad.RRCentreLineHeightSpecified, double.NaN, false);
#endif
#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.RoadAlignmentName stands in no part
            roadSurveyResult.RoadAlignmentName = applicationRoadRunnerRoad.RoadRunnerRadius;
#endif
#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.ProfileAlignmentName stands in no part
            roadSurveyResult.ProfileAlignmentName = applicationRoadRunnerRoad.RRAlignmentStartStation;
#endif
            // IsPositive is true for a curve direction of exactly "right" or "left". The
            // comparison is ordinal and case-sensitive, so "Right" gives false, as do blank and
            // null.
#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.IsPositive stands in no part
            roadSurveyResult.IsPositive =
                !string.IsNullOrWhiteSpace(applicationRoadRunnerRoad.RRCentreLineCurveDirection) &&
                (applicationRoadRunnerRoad.RRCentreLineCurveDirection.Equals("right") ||
                 applicationRoadRunnerRoad.RRCentreLineCurveDirection.Equals("left"));
#endif


            // The grade is inverted before it becomes a slope ratio, so a raw grade of 0.02 gives
            // 50. A raw grade of zero divides to infinity in double arithmetic rather than
            // throwing.
#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.CenterLineSlopeRatio stands in no part
            if (applicationRoadRunnerRoad.RRCentreLineGradeSpecified)
                roadSurveyResult.CenterLineSlopeRatio =
                    (1.0/applicationRoadRunnerRoad.RRCentreLineGrade.ToRawAngle(AngularUnit))
                    .ToSlope(Math.Units.SlopeUnit.Ratio);
#endif
#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.ActualChainage stands in no part
            if (applicationRoadRunnerRoad.RRStakeDefinedChainageSpecified)
                roadSurveyResult.ActualChainage =
                    applicationRoadRunnerRoad.RRStakeDefinedChainageSpecified
                        ? applicationRoadRunnerRoad.RRStakeDefinedChainage.ToDistance(LinearUnit)
                        : double.NaN;
#endif

#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.ActualOffset stands in no part
            roadSurveyResult.ActualOffset =
                applicationRoadRunnerRoad.RRNearestTangentPointSpecified
                    ? applicationRoadRunnerRoad.RRNearestTangentPoint.ToDistance(LinearUnit)
                    : double.NaN;
#endif

            // CenterlineChainage is written again further down. That later write sets NaN when the
            // chainage is absent, so this value never survives on its own.
#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.CenterlineChainage stands in no part
            if (applicationRoadRunnerRoad.Road2ndLineChainageSpecified)
                roadSurveyResult.CenterlineChainage =
                    applicationRoadRunnerRoad.Road2ndLineChainage.ToDistance(LinearUnit);
#endif
#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.Radius stands in no part
            if (applicationRoadRunnerRoad.RRCentreLineRadiusSpecified)
                roadSurveyResult.Radius = applicationRoadRunnerRoad.RRCentreLineRadius.ToDistance(LinearUnit);
#endif
            // CenterlineOffset is written again below from the defined horizontal offset. When
            // both values are present, the defined horizontal offset is the one kept.
            if (applicationRoadRunnerRoad.RoadOutOffsetMagSpecified)
                roadSurveyResult.CenterlineOffset = applicationRoadRunnerRoad.RoadOutOffsetMag.ToDistance(LinearUnit);
#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.ActualHeightOffset stands in no part
            if (applicationRoadRunnerRoad.Road2ndLineActualVertOffsetSpecified)
                roadSurveyResult.ActualHeightOffset =
                    applicationRoadRunnerRoad.Road2ndLineActualVertOffset.ToDistance(LinearUnit);
#endif
#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.AbsoluteOffset stands in no part
            if (applicationRoadRunnerRoad.Road2ndLineShortestLatOffsetSpecified)
                roadSurveyResult.AbsoluteOffset =
                    applicationRoadRunnerRoad.Road2ndLineShortestLatOffset.ToDistance(LinearUnit);
#endif

            if (applicationRoadRunnerRoad.Road2ndLineDefinedHzOffsetSpecified)
                roadSurveyResult.CenterlineOffset = applicationRoadRunnerRoad.Road2ndLineDefinedHzOffsetSpecified
                    ? applicationRoadRunnerRoad.Road2ndLineDefinedHzOffset.ToDistance(LinearUnit)
                    : double.NaN;

            // The bearing is converted from the file's angular unit to degrees-minutes-seconds and
            // stored as text. It is empty when absent.
#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.CenterlineBearing stands in no part
            roadSurveyResult.CenterlineBearing = applicationRoadRunnerRoad.Road2ndLineInBearingSpecified
                ? applicationRoadRunnerRoad.Road2ndLineInBearing.ToRawAngle(AngularUnit)
                    .ToAngle(Math.Units.AngularUnit.DegreesMinutesSeconds)
                    .ToString()
                : string.Empty;
#endif

#if OTHER_DOMAIN_VERSION // call/conversion of another domain version (CS0029)
            roadSurveyResult.VerticalOffsetReferenceFeature = applicationRoadRunnerRoad.Road2ndLineNameSpecified
                ? applicationRoadRunnerRoad.Road2ndLineName
                : string.Empty;
#endif

#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.CenterlineChainage stands in no part
            roadSurveyResult.CenterlineChainage = applicationRoadRunnerRoad.Road2ndLineChainageSpecified
                ? applicationRoadRunnerRoad.Road2ndLineChainage.ToDistance(LinearUnit)
                : double.NaN;
#endif
            roadSurveyResult.ExtraLine =
                new RoadReferenceLinmiviLorResult
                {
                    Name = applicationRoadRunnerRoad.Road2ndLineNameSpecified
                        ? applicationRoadRunnerRoad.Road2ndLineName
                        : string.Empty,
                    Chainage = applicationRoadRunnerRoad.Road2ndLineChainageSpecified
                        ? applicationRoadRunnerRoad.Road2ndLineChainage.ToDistance(LinearUnit)
                        : double.NaN,
#if OTHER_DOMAIN_VERSION // RoadReferenceLinmiviLorResult.Offset stands in no part
                    Offset = applicationRoadRunnerRoad.Road2ndLineShortestLatOffsetSpecified
                        ? applicationRoadRunnerRoad.Road2ndLineShortestLatOffset.ToDistance(LinearUnit)
                        : double.NaN,
#endif
#if OTHER_DOMAIN_VERSION // RoadReferenceLinmiviLorResult.Height stands in no part
                    Height = applicationRoadRunnerRoad.Road2ndLineActualVertOffsetSpecified
                        ? applicationRoadRunnerRoad.Road2ndLineActualVertOffset.ToDistance(LinearUnit)
                        : double.NaN,
#endif
#if OTHER_DOMAIN_VERSION // RoadReferenceLinmiviLorResult.VerticalAlignment stands in no part
                    VerticalAlignment =
                        applicationRoadRunnerRoad.RRDTM2ndLayerNameSpecified &&
                        string.Equals(applicationRoadRunnerRoad.RRDTM2ndLayerName.Trim(),
                            "vertical@" + applicationRoadRunnerRoad.RoadRunnerRadiusName,
                            StringComparison.InvariantCultureIgnoreCase),
#endif
#if OTHER_DOMAIN_VERSION // RoadReferenceLinmiviLorResult.SlopeRatio stands in no part
                    SlopeRatio =
                         applicationRoadRunnerRoad.Road2ndLineInGradeSpecified && Equals(technicalPoint, null) == false
                        ? (1.0 / applicationRoadRunnerRoad.Road2ndLineInGrade.ToRawAngle(AngularUnit))
                        .ToSlope(Math.Units.SlopeUnit.Ratio)
                        : double.NaN
#endif
                };

            // When an in-station value is present, the chainage is taken from Road2ndLineChainage
            // without checking its own Specified flag, and the position is cleared.
            if (applicationRoadRunnerRoad.Road2ndLineInStationSpecified)
            {
                roadSurveyResult.ExtraLine.Chainage =
                    applicationRoadRunnerRoad.Road2ndLineChainage.ToDistance(LinearUnit);
#if OTHER_DOMAIN_VERSION // IRoadReferenceLinmiviLorResult.Position stands in no part
                roadSurveyResult.ExtraLine.Position = null;
#endif
            }

            const string kHorizontalAlignment = "horizontal";
            // DTMId is "horizontal" when the trimmed layer name equals the radius name, and
            // "vertical" when it equals "vertical@" plus that name. Both comparisons ignore case
            // and use the invariant culture. Any other name, or no name, gives an empty id.
#if OTHER_DOMAIN_VERSION // IRoadReferenceLinmiviLorResult.DTMId stands in no part
            if (applicationRoadRunnerRoad.RRDTM2ndLayerNameSpecified &&
                string.Equals(applicationRoadRunnerRoad.RRDTM2ndLayerName.Trim(),
                    applicationRoadRunnerRoad.RoadRunnerRadiusName,
                    StringComparison.InvariantCultureIgnoreCase))
                roadSurveyResult.ExtraLine.DTMId = kHorizontalAlignment;
            else if (applicationRoadRunnerRoad.RRDTM2ndLayerNameSpecified &&
                     string.Equals(applicationRoadRunnerRoad.RRDTM2ndLayerName.Trim(),
                         "vertical@" + applicationRoadRunnerRoad.RoadRunnerRadiusName,
                         StringComparison.InvariantCultureIgnoreCase))
                roadSurveyResult.ExtraLine.DTMId = "vertical";
            else
                roadSurveyResult.ExtraLine.DTMId = string.Empty;
#endif


            // The profile chainage is always overwritten, and becomes NaN when absent.
#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.ProfileChainage stands in no part
            roadSurveyResult.ProfileChainage =
                applicationRoadRunnerRoad.RRAlignmentStChainageAlongBackSpecified
                    ? applicationRoadRunnerRoad.RRAlignmentStChainageAlongBack.ToDistance(LinearUnit)
                    : double.NaN;
#endif

#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.ProfileOffset stands in no part
            if (applicationRoadRunnerRoad.RRProfileOffsetSpecified)
                roadSurveyResult.ProfileOffset =
                    applicationRoadRunnerRoad.RRProfileOffsetSpecified
                        ? applicationRoadRunnerRoad.RRProfileOffset.ToDistance(LinearUnit)
                        : double.NaN;
#endif
#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.ProfileHeightOffset stands in no part
            roadSurveyResult.ProfileHeightOffset = applicationRoadRunnerRoad.RRProfileOffsetHeightSpecified
                ? applicationRoadRunnerRoad.RRProfileOffsetHeight.ToDistance(LinearUnit)
                : double.NaN;
#endif

            // ExtraDTM is always replaced with a fresh object before the early return below, so a
            // result without terrain-model data still carries an empty ExtraDTM instead of one
            // from an earlier import.
            roadSurveyResult.ExtraDTM = new RoadReferenceDTMSurveyResult();
            // The terrain-model fields are filled only when the shortest horizontal distance is
            // present and the second layer name is not blank. Otherwise ExtraDTM keeps its
            // defaults and nothing after this point runs.
            if (!applicationRoadRunnerRoad.RegShortestHorizontalDistanceSpecified ||
                string.IsNullOrWhiteSpace(applicationRoadRunnerRoad.RRDTM2ndLayerName))
                return;

            double dTmp;
            // The distance arrives as text and is parsed with the invariant culture, so "1.25"
            // reads the same on every machine locale. If parsing fails, both shortest distances
            // keep their defaults and the rest of the terrain-model values are still read.
            if (double.TryParse(applicationRoadRunnerRoad.RegShortestHorizontalDistance,
                NumberStyles.Any,
                CultureInfo.InvariantCulture, out dTmp))
            {
#if OTHER_DOMAIN_VERSION // IRoadReferenceDTMSurveyResult.PointShortestDistance stands in no part
                roadSurveyResult.ExtraDTM.PointShortestDistance = dTmp.ToDistance(LinearUnit);
#endif
#if OTHER_DOMAIN_VERSION // IRoadReferenceDTMSurveyResult.DTMShortestDistance stands in no part
                roadSurveyResult.ExtraDTM.DTMShortestDistance = dTmp.ToDistance(LinearUnit);
#endif
            }

            roadSurveyResult.ExtraDTM.DTMHeight =
                applicationRoadRunnerRoad.RRDTM2ndLayerHzDistSpecified
                    ? applicationRoadRunnerRoad.RRDTM2ndLayerHzDist.ToDistance(LinearUnit)
                    : double.NaN;

            // The horizontal offset comes from the first value present, in this order: the second
            // layer's own offset, then the nearest offset, then the shortest horizontal offset.
            // NaN is used only when none of them is present.
#if OTHER_DOMAIN_VERSION // IRoadReferenceDTMSurveyResult.HorizontalOffset stands in no part
            if (applicationRoadRunnerRoad.RRDTM2ndLayerHzOffsetSpecified)
                roadSurveyResult.ExtraDTM.HorizontalOffset 
                    =  applicationRoadRunnerRoad.RRDTM2ndLayerHzOffset.ToDistance(LinearUnit);
            else if (applicationRoadRunnerRoad.RegNearestOffsetSpecified)
                roadSurveyResult.ExtraDTM.HorizontalOffset = applicationRoadRunnerRoad.RegNearestOffset.ToDistance(LinearUnit);
            else if (applicationRoadRunnerRoad.RegShortestHorizontalOffsetSpecified)
                roadSurveyResult.ExtraDTM.HorizontalOffset = applicationRoadRunnerRoad.RegShortestHorizontalOffset.ToDistance(LinearUnit);
            else
                roadSurveyResult.ExtraDTM.HorizontalOffset = double.NaN;
#endif

            // The bearing is assigned only when present. Otherwise HzBearing keeps the value it
            // had on the new object.
#if OTHER_DOMAIN_VERSION // IRoadReferenceDTMSurveyResult.HzBearing stands in no part
            if (applicationRoadRunnerRoad.RRDTM2ndLayerHzInBearingSpecified)
                roadSurveyResult.ExtraDTM.HzBearing
                    = applicationRoadRunnerRoad.RRDTM2ndLayerHzInBearing.ToRawAngle(AngularUnit)
                        .ToAngle(Math.Units.AngularUnit.DegreesMinutesSeconds)
                        .ToString();
#endif

#if OTHER_DOMAIN_VERSION // IRoadReferenceDTMSurveyResult.SlopeRatio stands in no part
            if (applicationRoadRunnerRoad.RRDTM2ndLayerInGradeSpecified)
                roadSurveyResult.ExtraDTM.SlopeRatio =
                    (1.0/
                     applicationRoadRunnerRoad.RRDTM2ndLayerInGrade.ToRawAngle(AngularUnit))
                    .ToSlope(Math.Units.SlopeUnit.Ratio);
#endif
#if OTHER_DOMAIN_VERSION // IRoadReferenceDTMSurveyResult.DTMChainage stands in no part
            if (applicationRoadRunnerRoad.RRDTM2ndLayerInStationSpecified)
                roadSurveyResult.ExtraDTM.DTMChainage =
                    applicationRoadRunnerRoad.RRDTM2ndLayerInStation.ToDistance(LinearUnit);
#endif
            roadSurveyResult.ExtraDTM.Name = applicationRoadRunnerRoad.RRDTM2ndLayerName;


            // Contains is ordinal and case-sensitive, so only the lowercase "vertical" marks the
            // terrain model as vertical. The blank check protects Contains from a null name.
#if OTHER_DOMAIN_VERSION // IRoadReferenceDTMSurveyResult.IsVerticalDTM stands in no part
            roadSurveyResult.ExtraDTM.IsVerticalDTM =
                !string.IsNullOrWhiteSpace(applicationRoadRunnerRoad.RRDTM2ndLayerName) &&
                applicationRoadRunnerRoad.RRDTM2ndLayerName.Contains("vertical");
#endif
        }
        #endregion
    }
}
