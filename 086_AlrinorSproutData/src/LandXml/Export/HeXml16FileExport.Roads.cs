using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V16;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    /// <summary>
    /// Implements the creation of a LandXML 1.2.XX file containing proprietary extensions.
    /// </summary>
    internal sealed partial class HeXml16FileExport : LandXml12FileExport
    {
        #region Private Methods

        private HexagonLandXMLAlignmentsRRStringLineLayer CreateHexagonRoadRunnerStringlineLayer(IRoadElement roadElement)
        {
            // A null road element gives a null layer, so callers have to accept null.
            if (roadElement == null) return null;

            var stringLineLayer = new HexagonLandXMLAlignmentsRRStringLineLayer();

            // A blank or whitespace-only name falls back to a generated id, so the layer always
            // has a usable name.
            stringLineLayer.name = !string.IsNullOrWhiteSpace(roadElement.Name) ? roadElement.Name : GetUniqueId();
            stringLineLayer.ent3D = false;
            stringLineLayer.useExcl = true;

            var inclStringlines = new List<string>();
            var excludedStringlines = new List<string>();

            // A road element without a feature gets no centreLine, and the string-line list then
            // starts with its first component. The centre line, when there is one, always comes
            // first.
#if OTHER_DOMAIN_VERSION
            if (roadElement.Feature != null)
            {
                var centreLine = GetOrAddAlignmentName(roadElement.Feature);
                inclStringlines.Add(centreLine);

                stringLineLayer.centreLine = centreLine;
            }
#endif

            foreach (var component in roadElement.Components)
            {
                // GetOrAddAlignmentName runs for every component, whether it is included or not.
                // That way an excluded feature still gets an alignment name that the excluded list
                // can point to.
#if OTHER_DOMAIN_VERSION // calls a base member that is guarded in the base files (GetOrAddAlignmentName/GetFeatureStyle)
                var name = GetOrAddAlignmentName(component.Feature);
#endif

#if OTHER_DOMAIN_VERSION // uses a guarded local or member
                inclStringlines.Add(name);
#endif

#if OTHER_DOMAIN_VERSION
                if (!component.IsIncluded)
                    excludedStringlines.Add(name);
#endif
            }

            // Every feature, including the excluded ones, is listed in inclStringlines, and the
            // excluded list is a subset of it. With useExcl set, a reader takes the excluded names
            // out of the included set instead of reading a separate list of active lines.
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
            stringLineLayer.inclStringlines = string.Join(LandXmlElementDescriptions.AlignmentsNamesSeparator, inclStringlines);
#endif
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
            stringLineLayer.excluded = string.Join(LandXmlElementDescriptions.AlignmentsNamesSeparator, excludedStringlines);
#endif

            return stringLineLayer;
        }

        /// <summary>
        /// This builds the alignments that the export options ask for. Roads come first, then plain
        /// alignments. With both options off, the result is an empty list, never null.
        /// </summary>
        private List<HexagonLandXMLAlignments> CreateHexagonXmlAlignments()
        {
            var hexagonXmlAlignments = new List<HexagonLandXMLAlignments>();

            if (Options.IncludeInfrastructures)
            {
                var roadAlignments = CreateRoads();

                if (roadAlignments != null)
                    hexagonXmlAlignments.AddRange(roadAlignments.Where(hexagonAlignments => hexagonAlignments != null));
            }
            if (Options.IncludeAlignments)
            {
                var alignments = CreateAlignments();

                // The alignments container is added only when it holds at least one alignment, so
                // no empty element is written.
                if (alignments != null && alignments.Alignment.Length > 0)
                    hexagonXmlAlignments.Add(alignments);
            }
            return hexagonXmlAlignments;
        }

        private IEnumerable<HexagonLandXMLAlignments> CreateRoads()
        {
            // Only roads that pass the data context filter are exported.
            IEnumerable<Road> roads = DataContext.GetFiltered(DataContext.QueryCache.Roads);
            var alignments = new List<HexagonLandXMLAlignments>();

            foreach (var road in roads)
                alignments.AddIfNotNull(CreateHexagonAlignments(road));

            return alignments;
        }

        private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateCommonHexagonApplicationRoadRunnerRoad(IRoadSurveyResult roadSurveyResult, IStakeoutApplication stakeoutApplication)
        {
            if (roadSurveyResult == null || roadSurveyResult.TechnicalPoint == null)
                return null;

            if (stakeoutApplication == null)
                return null;

            // The cast assumes the survey result's TechnicalPoint always implements
            // ITechnicalPoint; anything else throws InvalidCastException.
            ITechnicalPoint technicalPoint = (ITechnicalPoint)roadSurveyResult.TechnicalPoint;

            string pointId;
            // Without a unique id the point cannot be referenced from the result, so the whole
            // entry is dropped with a warning rather than written half-complete.
            if (!TryGetUniqueId(technicalPoint, out pointId))
            {
                Logger.Warn("No unique id found for technical point {0}.", technicalPoint);
                return null;
            }

            var roadRunnerRoad = new HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad
                {
                    RRPointID = pointId
                };

            var unit = LinearUnit;

            // Each result value is optional. NaN means it was not measured, so the value is left
            // out and its Specified flag stays false. Distances are converted to the export linear
            // unit and angles to the export angular unit.
            if (!double.IsNaN(roadSurveyResult.HorizontalOffsetReferenceFeature))
            {
                roadRunnerRoad.RoadHorizontalAlignmentOffset = roadSurveyResult.HorizontalOffsetReferenceFeature.ToDistanceInUnit(unit);
                roadRunnerRoad.RoadHorizontalAlignmentOffsetSpecified = true;
            }

            if (!double.IsNaN(roadSurveyResult.PerpendicularSlopeDistance))
            {
                roadRunnerRoad.RoadSquareSlopeDist = roadSurveyResult.PerpendicularSlopeDistance.ToDistanceInUnit(unit);
                roadRunnerRoad.RoadSquareSlopeDistSpecified = true;
            }
#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(roadSurveyResult.PerpendicularOffsetReferenceFeature))
            {
                roadRunnerRoad.RoadVerticalAlignmentSquareOffset = roadSurveyResult.PerpendicularOffsetReferenceFeature.ToDistanceInUnit(unit);
                roadRunnerRoad.RoadVerticalAlignmentSquareOffsetSpecified = true;
            }
#endif

#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(roadSurveyResult.SlopeDistance))
            {
                roadRunnerRoad.RoadSlopeDist = roadSurveyResult.SlopeDistance.ToDistanceInUnit(unit);
                roadRunnerRoad.RoadSlopeDistSpecified = true;
            }
#endif

#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(roadSurveyResult.OffsetDistance))
            {
                // This offset goes into a string field that has no Specified flag. It is formatted
                // with the invariant culture, so the decimal separator is always a dot whatever
                // the machine locale. For example, 1.5 is written as "1.5", never "1,5".
                roadRunnerRoad.RROffsetCentreLine = roadSurveyResult.OffsetDistance.ToDistanceInUnit(unit).ToString(CultureInfo.InvariantCulture);
            }
#endif


#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(roadSurveyResult.HeightOfTargetInVerticalAlignment))
            {
                roadRunnerRoad.RoadTargetHeight = roadSurveyResult.HeightOfTargetInVerticalAlignment.ToDistanceInUnit(unit);
                roadRunnerRoad.RoadTargetHeightSpecified = true;
            }
#endif


            // The offset direction is always written as the enum name, even when no offset
            // distance is present.
            roadRunnerRoad.RROffsetDirection = roadSurveyResult.OffsetDirection.ToString();


#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(roadSurveyResult.HorizontalAlignmentTangentTravelledFromStart))
            {
                roadRunnerRoad.RoadBackCentreLineDistance = roadSurveyResult.HorizontalAlignmentTangentTravelledFromStart.ToDistanceInUnit(unit);
                roadRunnerRoad.RoadBackCentreLineDistanceSpecified = true;
            }
#endif

#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(roadSurveyResult.HeightOfReferenceContinousFeature))
            {
                roadRunnerRoad.RoadReferenceContinousFeature = roadSurveyResult.HeightOfReferenceContinousFeature.ToDistanceInUnit(unit);
                roadRunnerRoad.RoadReferenceContinousFeatureSpecified = true;
            }
#endif

            if (!double.IsNaN(roadSurveyResult.CenterlineTangent))
            {
                roadRunnerRoad.RRCentreLineTangent = roadSurveyResult.CenterlineTangent.ToRawAngleInUnit(AngularUnit);
                roadRunnerRoad.RRCentreLineTangentSpecified = true;
            }

            if (!double.IsNaN(roadSurveyResult.CenterlineRadius))
            {
                roadRunnerRoad.RRCentreLineRadius = roadSurveyResult.CenterlineRadius.ToDistanceInUnit(unit);
                roadRunnerRoad.RRCentreLineRadiusSpecified = true;
            }

#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(roadSurveyResult.HeightOfCenterLineReferenceElement))
            {
                roadRunnerRoad.RRStakeCheckHeightDiff = roadSurveyResult.HeightOfCenterLineReferenceElement.ToDistanceInUnit(unit);
                roadRunnerRoad.RRStakeCheckHeightDiffSpecified = true;
            }
#endif

            if (!double.IsNaN(roadSurveyResult.CurrentChainage))
            {
                roadRunnerRoad.RRCurrentChainage = roadSurveyResult.CurrentChainage.ToDistanceInUnit(unit);
                roadRunnerRoad.RRCurrentChainageSpecified = true;
            }

#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(roadSurveyResult.SuperelevationBanking))
            {
                roadRunnerRoad.RRSuperElevationValue = roadSurveyResult.SuperelevationBanking.ToRawAngleInUnit(AngularUnit);
                roadRunnerRoad.RRSuperElevationValueSpecified = true;
            }
#endif


#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(roadSurveyResult.AngleAlongCenterline))
            {
                roadRunnerRoad.RoadDefinedAngleToAlignment = roadSurveyResult.AngleAlongCenterline.ToRawAngleInUnit(AngularUnit);
                roadRunnerRoad.RoadDefinedAngleToAlignmentSpecified = true;
            }
#endif

#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(roadSurveyResult.AngleToApproachHorizontalAboutCenterline))
            {
                roadRunnerRoad.RRToApproachHorizontalCentreLineAngle = roadSurveyResult.AngleToApproachHorizontalAboutCenterline.ToRawAngleInUnit(AngularUnit);
                roadRunnerRoad.RRToApproachHorizontalCentreLineAngleSpecified = true;
            }
#endif

#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(roadSurveyResult.SuperelevationProfile))
            {
                // The superelevation profile goes through the distance conversion, not the angle
                // conversion, unlike the superelevation banking value above.
                roadRunnerRoad.RRSuperElevationProfile = roadSurveyResult.SuperelevationProfile.ToDistanceInUnit(unit);
                roadRunnerRoad.RRSuperElevationProfileSpecified = true;
            }
#endif

            if (!double.IsNaN(roadSurveyResult.DeltaChainageToHorizontalTangentPoint))
            {
                roadRunnerRoad.RRNearestTangentPoint = roadSurveyResult.DeltaChainageToHorizontalTangentPoint.ToDistanceInUnit(unit);
                roadRunnerRoad.RRNearestTangentPointSpecified = true;
            }

#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(roadSurveyResult.HeightOfVerticalChainageTangentPoint))
            {
                roadRunnerRoad.RRNearestVerticalTangentPoint = roadSurveyResult.HeightOfVerticalChainageTangentPoint.ToDistanceInUnit(unit);
                roadRunnerRoad.RRNearestVerticalTangentPointSpecified = true;
            }
#endif

#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(roadSurveyResult.RemainingDistanceSinceEvaluationError))
            {
                roadRunnerRoad.RREvaluatedDistance = roadSurveyResult.RemainingDistanceSinceEvaluationError.ToDistanceInUnit(unit);
                roadRunnerRoad.RREvaluatedDistanceSpecified = true;
            }
#endif

#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(roadSurveyResult.HeightDifferenceCenterline))
            {
                roadRunnerRoad.RRHeightDiffCentreLine = roadSurveyResult.HeightDifferenceCenterline.ToDistanceInUnit(unit);
                roadRunnerRoad.RRHeightDiffCentreLineSpecified = true;
            }
#endif
            if (roadSurveyResult.CurrentDesignPosition != null)
            {
                // The X and Y swap is deliberate: East is written from Y and North from X, so the
                // design position's X is the northing. Keep the pairing if either side changes.
                roadRunnerRoad.RRCurrentDesignEast = roadSurveyResult.CurrentDesignPosition.Y.ToDistanceInUnit(unit);
                roadRunnerRoad.RRCurrentDesignNorth = roadSurveyResult.CurrentDesignPosition.X.ToDistanceInUnit(unit);
            }
            // The job name is only set when the application parameter is a road stakeout
            // parameter. Otherwise it stays unset.
            var application = stakeoutApplication.Parameter as IStakeoutRoadParameter;

            if (application != null)
                roadRunnerRoad.RoadJobName = application.RoadJobName;

            if (!double.IsNaN(roadSurveyResult.HeightAtEndOfVerticalAlignment))
            {
                roadRunnerRoad.RoadActualHeight = roadSurveyResult.HeightAtEndOfVerticalAlignment.ToDistanceInUnit(unit);
                roadRunnerRoad.RoadActualHeightSpecified = true;
            }

#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(roadSurveyResult.DistanceToRoadEdge))
            {
                roadRunnerRoad.RoadDistanceToNearestKerb = roadSurveyResult.DistanceToRoadEdge.ToDistanceInUnit(unit);
                roadRunnerRoad.RoadDistanceToNearestKerbSpecified = true;
            }
#endif

            roadRunnerRoad.RoadSideName = GetApplicationNumber(stakeoutApplication);

            // DateTime.MinValue is treated as "no time recorded", so the start time is left out
            // instead of being written as year 1.
            if (stakeoutApplication.DateTime != DateTime.MinValue)
            {
                roadRunnerRoad.ApplicationStartDateTimeSpecified = true;
                roadRunnerRoad.ApplicationStartDateTime = stakeoutApplication.DateTime;
            }

            return roadRunnerRoad;
        }

        #endregion Private Methods 
    }
}
