using System;
using System.Globalization;
using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml19FileExport : LandXml12FileExport
    {
        #region Hexagon Extensions

        /// <summary>
        /// Builds one road stakeout record, or null when there is no result, no technical point, no
        /// application, or no unique identifier. Values that are NaN are treated as not measured
        /// and are left out of the record.
        /// </summary>
        private HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad CreateCommonHexagonApplicationRoadRunnerRoad(Alrinor.Sprout.Dom.Stakeout.Applications.IRoadSurveyResult roadSurveyResult, Dom.Stakeout.Applications.IStakeoutApplication stakeoutApplication)
        {
            var technicalPoint = roadSurveyResult?.TechnicalPoint;
            if (technicalPoint == null || stakeoutApplication == null)
                return null;
            // Records are keyed by the point's unique identifier, so a point without one is logged
            // and skipped. Nothing is exported for it.
            if (!TryGetUniqueId(technicalPoint, out var UID))
            {
                Logger.Warn("Skipping measure point {0} that has no unique identifier", roadSurveyResult.TechnicalPoint);
                return null;
            }
            var measure = new HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad { UID = UID, ApplicationType = nameof(ApplicationResultType.staroadrunner), ApplicationVersionNumber = ToString(1) };
            SetApplicationNumber(measure, GetApplicationNumber(stakeoutApplication));
            // DateTime.MinValue means no start time is set. In that case the element stays
            // unspecified instead of writing the minimum date.
            if (stakeoutApplication.DateTime != DateTime.MinValue)
            {
                measure.ApplicationStartDateTimeSpecified = true;
                measure.ApplicationStartDateTime = stakeoutApplication.DateTime;
            }

#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.CenterlineShift
            if (!double.IsNaN(roadSurveyResult.CenterlineShift))
            {
                measure.RRCentreLineGradeSpecified = true;
                // The centerline shift is inverted before it becomes a 0-to-1 slope and then an
                // angle. For example, a shift of 50 gives a slope of 0.02. A shift of zero gives
                // infinity rather than an exception, because the division is floating point.
                measure.RRCentreLineGrade = (1 / roadSurveyResult.CenterlineShift).ToSlopeInUnit(SlopeUnit.Unit00To01).ToAngleInUnit(AngularUnit);
            }
#endif

            if (!double.IsNaN(roadSurveyResult.CenterlineHeight))
            {
                measure.RRCentreLineHeightSpecified = true;
                measure.RRCentreLineHeight = roadSurveyResult.CenterlineHeight.ToDistanceInUnit(LinearUnit);
            }

            if (!double.IsNaN(roadSurveyResult.CenterlineOffset))
            {
                // This offset is a string field with no Specified flag. It is written with the
                // invariant culture so the decimal separator does not depend on the machine
                // locale.
#if OTHER_DOMAIN_VERSION // RRCentreLineOffset is a number in HeXML 1.9
                measure.RRCentreLineOffset = roadSurveyResult.CenterlineOffset.ToDistanceInUnit(LinearUnit).ToString(CultureInfo.InvariantCulture);
#endif
            }

            if (!double.IsNaN(roadSurveyResult.CenterlineRadius))
            {
                measure.RRCentreLineRadiusSpecified = true;
                measure.RRCentreLineRadius = roadSurveyResult.CenterlineRadius.ToDistanceInUnit(LinearUnit);
            }

#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.AngleFromCenterLineToToSetOutPoint
            if (!double.IsNaN(roadSurveyResult.AngleFromCenterLineToToSetOutPoint))
            {
                measure.AngleFromCenterLineSpecified = true;
                measure.AngleFromCenterLine = roadSurveyResult.AngleFromCenterLineToToSetOutPoint.ToAngleInUnit(AngularUnit);
            }
#endif

            // The centerline type is always written, whether or not it was measured, using the
            // shared mapping from the base class.
            measure.RoadCenterlineType = LandXml12FileExport.ToRoadRunnerCenterlineType(roadSurveyResult.CenterlineType);

            if (!double.IsNaN(roadSurveyResult.ChainageIncrement))
            {
                measure.RRChainageIncrementSpecified = true;
                measure.RRChainageIncrement = roadSurveyResult.ChainageIncrement.ToDistanceInUnit(LinearUnit);
            }

            if (!double.IsNaN(roadSurveyResult.CurrentChainage))
            {
                measure.RRCurrentChainageSpecified = true;
                measure.RRCurrentChainage = roadSurveyResult.CurrentChainage.ToDistanceInUnit(LinearUnit);
            }

            var currentDesignPosition = roadSurveyResult.CurrentDesignPosition;
            if (currentDesignPosition != null)
            {
#if OTHER_DOMAIN_VERSION // IPosition.Easting, IPosition.Northing
                var hasDesignHorizontal = !double.IsNaN(currentDesignPosition.Easting) && !double.IsNaN(currentDesignPosition.Northing);
#endif
#if OTHER_DOMAIN_VERSION // IPosition.Height
                var hasDesignHeight = !double.IsNaN(currentDesignPosition.Height);
#endif
                // Both horizontal values must be present to count as a horizontal position,
                // because a lone easting or northing is treated as missing. The raw values are
                // still assigned below, including NaN. Only the Specified flags decide which ones
                // are serialized.
#if OTHER_DOMAIN_VERSION // hasDesignHeight guarded above, hasDesignHorizontal guarded above
                if (hasDesignHorizontal || hasDesignHeight)
                {
                    measure.RRCurrentDesignEastingSpecified = hasDesignHorizontal;
#if OTHER_DOMAIN_VERSION // IPosition.Easting
                    measure.RRCurrentDesignEasting = currentDesignPosition.Easting.ToDistanceInUnit(LinearUnit);
#endif
                    measure.RRCurrentDesignNorthingSpecified = hasDesignHorizontal;
#if OTHER_DOMAIN_VERSION // IPosition.Northing
                    measure.RRCurrentDesignNorthing = currentDesignPosition.Northing.ToDistanceInUnit(LinearUnit);
#endif
                    measure.RRCurrentDesignElevSpecified = hasDesignHeight;
#if OTHER_DOMAIN_VERSION // IPosition.Height
                    measure.RRCurrentDesignElev = currentDesignPosition.Height.ToDistanceInUnit(LinearUnit);
#endif
                }
#endif
            }

#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.CurrentDesignStation
            if (!double.IsNaN(roadSurveyResult.CurrentDesignStation))
            {
                measure.RRCurrentDesignStationSpecified = true;
                measure.RRCurrentDesignStation = roadSurveyResult.CurrentDesignStation.ToDistanceInUnit(LinearUnit);
            }
#endif

#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.CurrentDesignOffset
            if (!double.IsNaN(roadSurveyResult.CurrentDesignOffset))
            {
                measure.RRCurrentDesignOffsetSpecified = true;
                measure.RRCurrentDesignOffset = roadSurveyResult.CurrentDesignOffset.ToDistanceInUnit(LinearUnit);
            }
#endif

#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.LineOffset
            if (!double.IsNaN(roadSurveyResult.LineOffset))
            {
                measure.RoadMeasOffsetSpecified = true;
                measure.RoadMeasOffset = roadSurveyResult.LineOffset.ToDistanceInUnit(LinearUnit);
            }
#endif

#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.MeasuredStation
            if (!double.IsNaN(roadSurveyResult.MeasuredStation))
            {
                measure.RoadMeasStationSpecified = true;
                measure.RoadMeasStation = roadSurveyResult.MeasuredStation.ToDistanceInUnit(LinearUnit);
            }
#endif

            if (!double.IsNaN(roadSurveyResult.DeltaHeightCenterline))
            {
                measure.RRCurrentDesignOffsetElevationSpecified = true;
                measure.RRCurrentDesignOffsetElevation = roadSurveyResult.DeltaHeightCenterline.ToDistanceInUnit(LinearUnit);
            }

#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.NearestTangentPoint
            if (!double.IsNaN(roadSurveyResult.NearestTangentPoint))
            {
                measure.RRNearestTangentPointSpecified = true;
                measure.RRNearestTangentPoint = roadSurveyResult.NearestTangentPoint.ToDistanceInUnit(LinearUnit);
            }
#endif

#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.StartChainage
            if (!double.IsNaN(roadSurveyResult.StartChainage))
            {
                measure.BeginChainageSpecified = true;
                measure.BeginChainage = roadSurveyResult.StartChainage.ToDistanceInUnit(LinearUnit);
            }
#endif

#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.SquareSlopeDistance
            if (!double.IsNaN(roadSurveyResult.SquareSlopeDistance))
            {
                measure.RoadSquareSlopeDistSpecified = true;
                measure.RoadSquareSlopeDist = roadSurveyResult.SquareSlopeDistance.ToDistanceInUnit(LinearUnit);
            }
#endif

#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.ProjectedDeltaHeightRoad
            if (!double.IsNaN(roadSurveyResult.ProjectedDeltaHeightRoad))
            {
                measure.RoadMeasElevSpecified = true;
                measure.RoadMeasElev = roadSurveyResult.ProjectedDeltaHeightRoad.ToDistanceInUnit(LinearUnit);
            }
#endif

#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.HubHeight
            if (!double.IsNaN(roadSurveyResult.HubHeight))
            {
                measure.RRHubMarkerHeightSpecified = true;
                measure.RRHubMarkerHeight = roadSurveyResult.HubHeight.ToDistanceInUnit(LinearUnit);
            }
#endif

#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.DeflectionAngle
            if (!double.IsNaN(roadSurveyResult.DeflectionAngle))
            {
                measure.RoadAngleToApplySpecified = true;
                measure.RoadAngleToApply = roadSurveyResult.DeflectionAngle.ToAngleInUnit(AngularUnit);
            }
#endif

            if (!double.IsNaN(roadSurveyResult.DefinedOffsetAngletoAlignment))
            {
                measure.RoadDefinedAngleToAlignmentSpecified = true;
                measure.RoadDefinedAngleToAlignment = roadSurveyResult.DefinedOffsetAngletoAlignment.ToAngleInUnit(AngularUnit);
            }

            // The offset direction is always written, using the shared mapping from the base
            // class.
#if OTHER_DOMAIN_VERSION // IRoadSurveyResult.OffSetDirectionKind
            measure.RoadMeasTo = LandXml12FileExport.ToRoadRunnerOffSetDirectionKind(roadSurveyResult.OffSetDirectionKind);
#endif

            // Alignment names are exported only when the application was run with road parameters.
            // Any other parameter type leaves both descriptions empty.
            var stakeoutRoadParameter = stakeoutApplication.Parameter as Alrinor.Sprout.Dom.Stakeout.Applications.IStakeoutRoadParameter;
            if (stakeoutRoadParameter != null)
            {
#if OTHER_DOMAIN_VERSION // IStakeoutRoadParameter.HorizontalAlignment
                measure.HorAlignDescrip = stakeoutRoadParameter.HorizontalAlignment.Name;
#endif
#if OTHER_DOMAIN_VERSION // IStakeoutRoadParameter.VerticalAlignment
                measure.VerAlignDescrip = stakeoutRoadParameter.VerticalAlignment.Name;
#endif
            }

            return measure;
        }

        /// <summary>
        /// Builds one reference line stakeout record. It follows the same null, identifier and
        /// start-time rules as the road record.
        /// </summary>
        private HexagonLandXMLApplicationResultsApplicationReflineMeasure CreateHexagonApplicationRefLineMeasure(Alrinor.Sprout.Dom.Stakeout.Applications.IReferenceLinmiviLorResult referenceLinmiviLorResult, Dom.Stakeout.Applications.IStakeoutApplication stakeoutApplication)
        {
            var technicalPoint = referenceLinmiviLorResult?.TechnicalPoint;
            if (technicalPoint == null || stakeoutApplication == null)
                return null;
            if (!TryGetUniqueId(technicalPoint, out var UID))
            {
                Logger.Warn("Skipping measure point {0} that has no unique identifier", referenceLinmiviLorResult.TechnicalPoint);
                return null;
            }
            var measure = new HexagonLandXMLApplicationResultsApplicationReflineMeasure { UID = UID, ApplicationType = nameof(ApplicationResultType.referenceline), ApplicationVersionNumber = ToString(1) };
            SetApplicationNumber(measure, GetApplicationNumber(stakeoutApplication));
            if (stakeoutApplication.DateTime != DateTime.MinValue)
            {
                measure.ApplicationStartDateTimeSpecified = true;
                measure.ApplicationStartDateTime = stakeoutApplication.DateTime;
            }

            if (!double.IsNaN(referenceLinmiviLorResult.HorizontalDistance))
            {
                measure.RefLineMeasHdSpecified = true;
                measure.RefLineMeasHd = referenceLinmiviLorResult.HorizontalDistance.ToDistanceInUnit(LinearUnit);
            }

            if (!double.IsNaN(referenceLinmiviLorResult.HorizontalDistanceHinge))
            {
                measure.RefLineMeasHdHingeSpecified = true;
                measure.RefLineMeasHdHinge = referenceLinmiviLorResult.HorizontalDistanceHinge.ToDistanceInUnit(LinearUnit);
            }

            if (!double.IsNaN(referenceLinmiviLorResult.HeightDifferenceHinge))
            {
                measure.RefLineMeasDhHingeSpecified = true;
                measure.RefLineMeasDhHinge = referenceLinmiviLorResult.HeightDifferenceHinge.ToDistanceInUnit(LinearUnit);
            }

            // Both the survey result and the application parameter are passed to the same common
            // routine, and they fill one shared record. The parameter is processed second, so any
            // value it also sets overwrites the one taken from the result.
            ProcessRefLineCommon(referenceLinmiviLorResult, measure);
            ProcessRefLineCommon(stakeoutApplication.Parameter, measure);

            return measure;
        }

        #endregion
    }
}
