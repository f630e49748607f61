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
            if (applicationRoadRunnerRoad.RRStake1DDiffSpecified)
                stakeoutRoadResult.ExtraDTMGridDeltaPosition =
                    applicationRoadRunnerRoad.RRStake1DDiffSpecified
                        ? applicationRoadRunnerRoad.RRStake1DDiff.ToDistance(LinearUnit)
                        : double.NaN;

            if (applicationRoadRunnerRoad.RRStake3DDiffSpecified)
                stakeoutRoadResult.ExtraDTMDeltaPosition =
                    applicationRoadRunnerRoad.RRStake3DDiffSpecified
                        ? applicationRoadRunnerRoad.RRStake3DDiff.ToDistance(LinearUnit) : double.NaN;

            if (applicationRoadRunnerRoad.RRStakeHeightDiffSpecified)
                stakeoutRoadResult.ExtraDTMDeltaHeight =
                    applicationRoadRunnerRoad.RRStakeHeightDiffSpecified
                        ? applicationRoadRunnerRoad.RRStakeHeightDiff.ToDistance(LinearUnit)
                        : double.NaN;

            // The reference system follows the ellipsoid flag. Missing northing and height values
            // are passed as NaN together with their Specified flags.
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

            roadSurveyResult.IsInOutStationBoundary = applicationRoadRunnerRoad.IsWithinBoundary;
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

            if (applicationRoadRunnerRoad.RoadSquareSlopeDistSpecified)
                roadSurveyResult.SquareSlopeDistance = applicationRoadRunnerRoad.RoadSquareSlopeDist.ToDistance(LinearUnit);

            // Absent vertical values become NaN rather than zero, so callers can tell missing data
            // from a real zero.
            roadSurveyResult.SquareHeightDifference = !applicationRoadRunnerRoad.RoadVerticalAlignmentSquareOffsetSpecified ? double.NaN : applicationRoadRunnerRoad.RoadVerticalAlignmentSquareOffset.ToDistance(LinearUnit);
            roadSurveyResult.ExistingTerrainHeight = applicationRoadRunnerRoad.RoadLengthVerticalAlignmentSpecified ? applicationRoadRunnerRoad.RoadLengthVerticalAlignment.ToDistance(LinearUnit) : double.NaN;

            // The enum is parsed only for non-blank text. A blank value leaves the option as it
            // was.
            if (!string.IsNullOrWhiteSpace(applicationRoadRunnerRoad.RROffsetDirectionMethod))
                roadSurveyResult.CenterlineOffsetDirectionOption = applicationRoadRunnerRoad.RROffsetDirectionMethod.ToEnum<RoadOffsetDirectionOption>();

            roadSurveyResult.CenterLinePosition = CreatePosition(
                new CoordinateReferenceSystem(CoordinateReferenceSystem.LocalGrid),
                applicationRoadRunnerRoad.RRCentreLineNearestEasting, double.NaN,
                applicationRoadRunnerRoad.RRCentreLineNearestNorthing, true,
                applicationRoadRunnerRoad.RRCentreLineHeightSpecified ? applicationRoadRunnerRoad.RRCentreLineHeight : double.NaN,
                applicationRoadRunnerRoad.RRCentreLineHeightSpecified, double.NaN, false);
            roadSurveyResult.RoadAlignmentName = applicationRoadRunnerRoad.RoadRunnerRadius;
            roadSurveyResult.ProfileAlignmentName = applicationRoadRunnerRoad.RRAlignmentStartStation;
            // IsPositive is true for a curve direction of exactly "right" or "left". The
            // comparison is ordinal and case-sensitive, so "Right" gives false, as do blank and
            // null.
            roadSurveyResult.IsPositive =
                !string.IsNullOrWhiteSpace(applicationRoadRunnerRoad.RRCentreLineCurveDirection) &&
                (applicationRoadRunnerRoad.RRCentreLineCurveDirection.Equals("right") ||
                 applicationRoadRunnerRoad.RRCentreLineCurveDirection.Equals("left"));


            // The grade is inverted before it becomes a slope ratio, so a raw grade of 0.02 gives
            // 50. A raw grade of zero divides to infinity in double arithmetic rather than
            // throwing.
            if (applicationRoadRunnerRoad.RRCentreLineGradeSpecified)
                roadSurveyResult.CenterLineSlopeRatio =
                    (1.0/applicationRoadRunnerRoad.RRCentreLineGrade.ToRawAngle(AngularUnit))
                    .ToSlopeRatio(Math.Units.SlopeUnit.Ratio);
            if (applicationRoadRunnerRoad.RRStakeDefinedChainageSpecified)
                roadSurveyResult.ActualChainage =
                    applicationRoadRunnerRoad.RRStakeDefinedChainageSpecified
                        ? applicationRoadRunnerRoad.RRStakeDefinedChainage.ToDistance(LinearUnit)
                        : double.NaN;

            roadSurveyResult.ActualOffset =
                applicationRoadRunnerRoad.RRNearestTangentPointSpecified
                    ? applicationRoadRunnerRoad.RRNearestTangentPoint.ToDistance(LinearUnit)
                    : double.NaN;

            // CenterlineChainage is written again further down. That later write sets NaN when the
            // chainage is absent, so this value never survives on its own.
            if (applicationRoadRunnerRoad.Road2ndLineChainageSpecified)
                roadSurveyResult.CenterlineChainage =
                    applicationRoadRunnerRoad.Road2ndLineChainage.ToDistance(LinearUnit);
            if (applicationRoadRunnerRoad.RRCentreLineRadiusSpecified)
                roadSurveyResult.Radius = applicationRoadRunnerRoad.RRCentreLineRadius.ToDistance(LinearUnit);
            // CenterlineOffset is written again below from the defined horizontal offset. When
            // both values are present, the defined horizontal offset is the one kept.
            if (applicationRoadRunnerRoad.RoadOutOffsetMagSpecified)
                roadSurveyResult.CenterlineOffset = applicationRoadRunnerRoad.RoadOutOffsetMag.ToDistance(LinearUnit);
            if (applicationRoadRunnerRoad.Road2ndLineActualVertOffsetSpecified)
                roadSurveyResult.ActualHeightOffset =
                    applicationRoadRunnerRoad.Road2ndLineActualVertOffset.ToDistance(LinearUnit);
            if (applicationRoadRunnerRoad.Road2ndLineShortestLatOffsetSpecified)
                roadSurveyResult.AbsoluteOffset =
                    applicationRoadRunnerRoad.Road2ndLineShortestLatOffset.ToDistance(LinearUnit);

            if (applicationRoadRunnerRoad.Road2ndLineDefinedHzOffsetSpecified)
                roadSurveyResult.CenterlineOffset = applicationRoadRunnerRoad.Road2ndLineDefinedHzOffsetSpecified
                    ? applicationRoadRunnerRoad.Road2ndLineDefinedHzOffset.ToDistance(LinearUnit)
                    : double.NaN;

            // The bearing is converted from the file's angular unit to degrees-minutes-seconds and
            // stored as text. It is empty when absent.
            roadSurveyResult.CenterlineBearing = applicationRoadRunnerRoad.Road2ndLineInBearingSpecified
                ? applicationRoadRunnerRoad.Road2ndLineInBearing.ToRawAngle(AngularUnit)
                    .ToAngle(Math.Units.AngularUnit.DegreesMinutesSeconds)
                    .ToString()
                : Global.Empty;

            roadSurveyResult.VerticalOffsetReferenceFeature = applicationRoadRunnerRoad.Road2ndLineNameSpecified
                ? applicationRoadRunnerRoad.Road2ndLineName
                : Global.Empty;

            roadSurveyResult.CenterlineChainage = applicationRoadRunnerRoad.Road2ndLineChainageSpecified
                ? applicationRoadRunnerRoad.Road2ndLineChainage.ToDistance(LinearUnit)
                : double.NaN;
            roadSurveyResult.ExtraLine =
                new RoadReferenceLinmiviLorResult
                {
                    Name = applicationRoadRunnerRoad.Road2ndLineNameSpecified
                        ? applicationRoadRunnerRoad.Road2ndLineName
                        : Global.Empty,
                    Chainage = applicationRoadRunnerRoad.Road2ndLineChainageSpecified
                        ? applicationRoadRunnerRoad.Road2ndLineChainage.ToDistance(LinearUnit)
                        : double.NaN,
                    Offset = applicationRoadRunnerRoad.Road2ndLineShortestLatOffsetSpecified
                        ? applicationRoadRunnerRoad.Road2ndLineShortestLatOffset.ToDistance(LinearUnit)
                        : double.NaN,
                    Height = applicationRoadRunnerRoad.Road2ndLineActualVertOffsetSpecified
                        ? applicationRoadRunnerRoad.Road2ndLineActualVertOffset.ToDistance(LinearUnit)
                        : double.NaN,
                    VerticalAlignment =
                        applicationRoadRunnerRoad.RRDTM2ndLayerNameSpecified &&
                        string.Equals(applicationRoadRunnerRoad.RRDTM2ndLayerName.Trim(),
                            "vertical@" + applicationRoadRunnerRoad.RoadRunnerRadiusName,
                            StringComparison.InvariantCultureIgnoreCase),
                    SlopeRatio =
                         applicationRoadRunnerRoad.Road2ndLineInGradeSpecified && Equals(technicalPoint, null) == false
                        ? (1.0 / applicationRoadRunnerRoad.Road2ndLineInGrade.ToRawAngle(AngularUnit))
                        .ToSlopeRatio(Math.Units.SlopeUnit.Ratio)
                        : double.NaN
                };

            // When an in-station value is present, the chainage is taken from Road2ndLineChainage
            // without checking its own Specified flag, and the position is cleared.
            if (applicationRoadRunnerRoad.Road2ndLineInStationSpecified)
            {
                roadSurveyResult.ExtraLine.Chainage =
                    applicationRoadRunnerRoad.Road2ndLineChainage.ToDistance(LinearUnit);
                roadSurveyResult.ExtraLine.Position = null;
            }

            const string kHorizontalAlignment = "horizontal";
            // DTMId is "horizontal" when the trimmed layer name equals the radius name, and
            // "vertical" when it equals "vertical@" plus that name. Both comparisons ignore case
            // and use the invariant culture. Any other name, or no name, gives an empty id.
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
                roadSurveyResult.ExtraLine.DTMId = Global.Empty;


            // The profile chainage is always overwritten, and becomes NaN when absent.
            roadSurveyResult.ProfileChainage =
                applicationRoadRunnerRoad.RRAlignmentStChainageAlongBackSpecified
                    ? applicationRoadRunnerRoad.RRAlignmentStChainageAlongBack.ToDistance(LinearUnit)
                    : double.NaN;

            if (applicationRoadRunnerRoad.RRProfileOffsetSpecified)
                roadSurveyResult.ProfileOffset =
                    applicationRoadRunnerRoad.RRProfileOffsetSpecified
                        ? applicationRoadRunnerRoad.RRProfileOffset.ToDistance(LinearUnit)
                        : double.NaN;
            roadSurveyResult.ProfileHeightOffset = applicationRoadRunnerRoad.RRProfileOffsetHeightSpecified
                ? applicationRoadRunnerRoad.RRProfileOffsetHeight.ToDistance(LinearUnit)
                : double.NaN;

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
                roadSurveyResult.ExtraDTM.PointShortestDistance = dTmp.ToDistance(LinearUnit);
                roadSurveyResult.ExtraDTM.DTMShortestDistance = dTmp.ToDistance(LinearUnit);
            }

            roadSurveyResult.ExtraDTM.DTMHeight =
                applicationRoadRunnerRoad.RRDTM2ndLayerHzDistSpecified
                    ? applicationRoadRunnerRoad.RRDTM2ndLayerHzDist.ToDistance(LinearUnit)
                    : double.NaN;

            // The horizontal offset comes from the first value present, in this order: the second
            // layer's own offset, then the nearest offset, then the shortest horizontal offset.
            // NaN is used only when none of them is present.
            if (applicationRoadRunnerRoad.RRDTM2ndLayerHzOffsetSpecified)
                roadSurveyResult.ExtraDTM.HorizontalOffset 
                    =  applicationRoadRunnerRoad.RRDTM2ndLayerHzOffset.ToDistance(LinearUnit);
            else if (applicationRoadRunnerRoad.RegNearestOffsetSpecified)
                roadSurveyResult.ExtraDTM.HorizontalOffset = applicationRoadRunnerRoad.RegNearestOffset.ToDistance(LinearUnit);
            else if (applicationRoadRunnerRoad.RegShortestHorizontalOffsetSpecified)
                roadSurveyResult.ExtraDTM.HorizontalOffset = applicationRoadRunnerRoad.RegShortestHorizontalOffset.ToDistance(LinearUnit);
            else
                roadSurveyResult.ExtraDTM.HorizontalOffset = double.NaN;

            // The bearing is assigned only when present. Otherwise HzBearing keeps the value it
            // had on the new object.
            if (applicationRoadRunnerRoad.RRDTM2ndLayerHzInBearingSpecified)
                roadSurveyResult.ExtraDTM.HzBearing
                    = applicationRoadRunnerRoad.RRDTM2ndLayerHzInBearing.ToRawAngle(AngularUnit)
                        .ToAngle(Math.Units.AngularUnit.DegreesMinutesSeconds)
                        .ToString();

            if (applicationRoadRunnerRoad.RRDTM2ndLayerInGradeSpecified)
                roadSurveyResult.ExtraDTM.SlopeRatio =
                    (1.0/
                     applicationRoadRunnerRoad.RRDTM2ndLayerInGrade.ToRawAngle(AngularUnit))
                    .ToSlopeRatio(Math.Units.SlopeUnit.Ratio);
            if (applicationRoadRunnerRoad.RRDTM2ndLayerInStationSpecified)
                roadSurveyResult.ExtraDTM.DTMChainage =
                    applicationRoadRunnerRoad.RRDTM2ndLayerInStation.ToDistance(LinearUnit);
            roadSurveyResult.ExtraDTM.Name = applicationRoadRunnerRoad.RRDTM2ndLayerName;


            // Contains is ordinal and case-sensitive, so only the lowercase "vertical" marks the
            // terrain model as vertical. The blank check protects Contains from a null name.
            roadSurveyResult.ExtraDTM.IsVerticalDTM =
                !string.IsNullOrWhiteSpace(applicationRoadRunnerRoad.RRDTM2ndLayerName) &&
                applicationRoadRunnerRoad.RRDTM2ndLayerName.Contains("vertical");
        }
        #endregion
    }
}
