using System;
using System.Collections.Generic;
using Alrinor.Sprout.Data.LandXml.HeXml.V17;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml17FileImport : LandXml12FileImport
    {
        private IStakeoutParameter CreateStakeoutParameters(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad)
        {
            // A null road or an empty task type gives no parameter.
            var roadTaskType = applicationRoadRunnerRoad?.RoadTaskType;

            if (string.IsNullOrEmpty(roadTaskType))
            {
                return null;
            }

            // Each pair of task types shares one parameter kind. Any unlisted task type gives no
            // parameter, just like a missing one.
            switch (roadTaskType)
            {
                case "view_cross_slope_layout":
                case "view_stakeout_crown":
                    return CreateStakeoutRoadCrownParameter(applicationRoadRunnerRoad);
                case "view_dtm_match":
                    return CreateStakeoutRoadDtmParameter(applicationRoadRunnerRoad);
                case "view_plan_declination":
                case "view_intersection_profiler":
                    return CreateStakeoutRoadSlopeParameter(applicationRoadRunnerRoad);
                case "view_plan_stringline":
                case "view_stakeout_string_line":
                    return CreateStakeoutRoadStringlineParameter(applicationRoadRunnerRoad);
                case "view_cut_fill":
                case "view_profile_declination":
                    return CreateStakeoutRoadLayerParameter(applicationRoadRunnerRoad);
                case "view_superelevation":
                case "view_3d_stringline":
                    return CreateStakeoutRoadXSlopeParameter(applicationRoadRunnerRoad);
                default:
                    return null;
            }
        }

        private IStakeoutParameter CreateStakeoutReferenceFeatureParameter(RefLineCommon refLineCommon)
        {
            var applicationName = refLineCommon?.RefLineType;

            if (string.IsNullOrEmpty(applicationName))
            {
                return null;
            }

            // A reference line type without an ID gives no parameter, because there is nothing to
            // look up.
            if (string.IsNullOrEmpty(refLineCommon.RefLine_ID))
            {
                return null;
            }

            var result = new StakeoutReferenceFeatureParameter();

            // If the ID matches neither a line nor an area, the parameter is still returned with
            // no value set.
            if (Lines.TryGetValue(refLineCommon.RefLine_ID, out var line))
            {
#if OTHER_DOMAIN_VERSION // StakeoutReferenceFeatureParameter.SetValue stands in no part
                result.SetValue(line);
#endif
            }

            // A line with this ID takes precedence over an area with the same ID. The area lookup
            // only runs when no line matched.
#if OTHER_DOMAIN_VERSION // StakeoutReferenceFeatureParameter.Value, StakeoutReferenceFeatureParameter.SetValue stand in no part
            if (result.Value == null && Areas.TryGetValue(refLineCommon.RefLine_ID, out var area))
            {
                result.SetValue(area);
            }
#endif

            ProcessStakeoutParameter(refLineCommon, result);

            return result;
        }

        /// <summary>
        /// The mid stringline name becomes the alignment name, and the left and right stringline
        /// names are carried over as they are.
        /// </summary>
        private IStakeoutParameter CreateStakeoutRoadCrownParameter(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad)
        {
            var result = new StakeoutRoadCrownParameter();
            result.LeftStringlineName = applicationRoadRunnerRoad.RoadLeftStringlineName;
            result.RightStringlineName = applicationRoadRunnerRoad.RoadRightStringlineName;
#if OTHER_DOMAIN_VERSION // StakeoutRoadCrownParameter.AlignmentName stands in no part
            result.AlignmentName = applicationRoadRunnerRoad.RoadMidStringlineName;
#endif

            ProcessStakeoutParameter(applicationRoadRunnerRoad, result);

            return result;
        }

        private IStakeoutParameter CreateStakeoutRoadDtmParameter(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad)
        {
            // The terrain-model job name is read from the last stakeout task field of the road
            // record.
            var result = new StakeoutRoadDTMParameter
            {
                DTMJobName = applicationRoadRunnerRoad.RoadLastStakeoutTask,
            };

            ProcessStakeoutParameter(applicationRoadRunnerRoad, result);

            return result;
        }

        private IStakeoutParameter CreateStakeoutRoadLayerParameter(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad)
        {
            var result = new StakeoutRoadLayerParameter();
            result.LeftStringlineName = applicationRoadRunnerRoad.RoadLeftStringlineName;
            result.RightStringlineName = applicationRoadRunnerRoad.RoadRightStringlineName;

            ProcessStakeoutParameter(applicationRoadRunnerRoad, result);

            return result;
        }

        private IStakeoutParameter CreateStakeoutRoadSlopeParameter(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad)
        {
            var result = new StakeoutRoadSlopeParameter();
            // The fall line flag and view mode are copied directly into the slope and declination
            // settings.
#if OTHER_DOMAIN_VERSION // StakeoutRoadSlopeParameter.InvertedSlope stands in no part
            result.InvertedSlope = applicationRoadRunnerRoad.BlankFallLine;
#endif
#if OTHER_DOMAIN_VERSION // StakeoutRoadSlopeParameter.DeclinationMode stands in no part
            result.DeclinationMode = applicationRoadRunnerRoad.CSViewMode;
#endif

            ProcessStakeoutParameter(applicationRoadRunnerRoad, result);

            return result;
        }

        private IStakeoutParameter CreateStakeoutRoadStringlineParameter(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad)
        {
            var result = new StakeoutRoadStringlineParameter();
            // The right-side stationing comes from the left-station-right-side flag.
#if OTHER_DOMAIN_VERSION // StakeoutRoadStringlineParameter.RightSideStationing stands in no part
            result.RightSideStationing = applicationRoadRunnerRoad.LeftStationRightSide;
#endif

            ProcessStakeoutParameter(applicationRoadRunnerRoad, result);

            return result;
        }

        private IStakeoutParameter CreateStakeoutRoadXSlopeParameter(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad)
        {
            var result = new StakeoutRoadXSlopeParameter();
            result.LeftStringlineName = applicationRoadRunnerRoad.RoadLeftStringlineName;
            result.RightStringlineName = applicationRoadRunnerRoad.RoadRightStringlineName;

            ProcessStakeoutParameter(applicationRoadRunnerRoad, result);

            return result;
        }

        private void GetAndProcessStakeoutApplication(ApplicationType applicationType, Func<ApplicationType, IStakeoutParameter> createStakeoutParameter, Func<ApplicationType, IStakeoutResult> createStakeoutResult)
        {
            // Records without an application number are dropped entirely. No application is
            // created and no result is kept.
            if (string.IsNullOrEmpty(applicationType?.ApplicationNumber))
            {
                return;
            }

            // The first record seen for an application number creates the application. Its date
            // and parameter are set only then, so later records with the same number never change
            // them and only add results.
            if (!StakeoutApplications.TryGetValue(applicationType.ApplicationNumber, out var application))
            {
                application = new StakeoutApplication();

                // The start time wins over the end time. Both are only labelled local, not
                // converted. If neither is specified, the date keeps its default.
                if (applicationType.ApplicationStartDateTimeSpecified)
                {
                    application.DateTime = DateTime.SpecifyKind(applicationType.ApplicationStartDateTime, DateTimeKind.Local);
                }
                else if (applicationType.ApplicationEndDateTimeSpecified)
                {
                    application.DateTime = DateTime.SpecifyKind(applicationType.ApplicationEndDateTime, DateTimeKind.Local);
                }

                // The parameter factory is optional. Without it the application has no parameter.
                application.Parameter = createStakeoutParameter?.Invoke(applicationType);

                ((IDictionary<string, StakeoutApplication>)StakeoutApplications).TryAdd(applicationType.ApplicationNumber, application);
            }

            // This runs for every record with a number, including ones matching an existing
            // application, so one application collects results from all of them. A null result is
            // skipped.
            application.Results.AddIfNotNull(createStakeoutResult?.Invoke(applicationType));
        }

        private void ProcessReferenceLinmiviLorResult(RefLineCommon refLineCommon, IReferenceLinmiviLorResult referenceLinmiviLorResult)
        {
            // Both values are needed for the difference. With either missing, the chainage
            // difference stays unset.
            if (refLineCommon.ChainageSpecified && refLineCommon.RefLineMeasStkChainageSpecified)
            {
                // The difference is the measured chainage minus the design chainage. For example,
                // 105.20 measured against 100.00 gives +5.20, and 98.50 gives -1.50.
                referenceLinmiviLorResult.DeltaChainage = (refLineCommon.RefLineMeasStkChainage - refLineCommon.Chainage).ToDistance(LinearUnit);
            }

            // Each measured value below is copied only when its specified flag is set, so an
            // absent value leaves the result property untouched rather than zero.
            if (refLineCommon.RefLineMeasSDHingeSpecified)
            {
                referenceLinmiviLorResult.SlopeDistanceHinge = refLineCommon.RefLineMeasSDHinge.ToDistance(LinearUnit);
            }

            if (refLineCommon.RefLineMeasHDSpecified)
            {
#if OTHER_DOMAIN_VERSION // IReferenceLinmiviLorResult.HorizontalDistanceToLine stands in no part
                referenceLinmiviLorResult.HorizontalDistanceToLine = refLineCommon.RefLineMeasHD.ToDistance(LinearUnit);
#endif
            }

            if (refLineCommon.RefLineMeasSDSpecified)
            {
                referenceLinmiviLorResult.SlopeDistance = refLineCommon.RefLineMeasSD.ToDistance(LinearUnit);
            }

            if (refLineCommon.RefLineMeasHorDistFromRefPointSpecified)
            {
                referenceLinmiviLorResult.HorizontalDistance = refLineCommon.RefLineMeasHorDistFromRefPoint.ToDistance(LinearUnit);
            }

            if (refLineCommon.RefLineMeasHorDistEndPointSpecified)
            {
                referenceLinmiviLorResult.HorizontalDistanceEndPoint = refLineCommon.RefLineMeasHorDistEndPoint.ToDistance(LinearUnit);
            }

            if (refLineCommon.RefLineMeasHorOffsetHingeSpecified)
            {
                referenceLinmiviLorResult.HorizontalOffsetHinge = refLineCommon.RefLineMeasHorOffsetHinge.ToDistance(LinearUnit);
            }

            if (refLineCommon.RefLineMeasVertOffsetHingeSpecified)
            {
                referenceLinmiviLorResult.VerticalOffsetHinge = refLineCommon.RefLineMeasVertOffsetHinge.ToDistance(LinearUnit);
            }

            // The reference system is built from whichever coordinate system, datum and height
            // kinds are flagged as specified.
            ICoordinateReferenceSystem coordinateReferenceSystem = CreateCoordinateReferenceSystem(
                refLineCommon.RefLineCoordSysKind,
                refLineCommon.RefLineCoordSysKindSpecified,
                refLineCommon.RefLineDatumKind,
                refLineCommon.RefLineDatumKindSpecified,
                refLineCommon.RefLineHeightKind,
                refLineCommon.RefLineHeightKindSpecified);

            // The position is assigned on every call, whether or not the elevation is specified.
            // The elevation flag is passed along with the coordinates.
#if OTHER_DOMAIN_VERSION // IReferenceLinmiviLorResult.Position stands in no part
            referenceLinmiviLorResult.Position = CreatePosition(coordinateReferenceSystem, refLineCommon.RefLineMeasNorthing, refLineCommon.RefLineMeasEasting, refLineCommon.RefLineMeasElevation, refLineCommon.RefLineMeasElevationSpecified);
#endif

            if (refLineCommon.RefLineMeasRelHeightSpecified)
            {
#if OTHER_DOMAIN_VERSION // IReferenceLinmiviLorResult.HeightDifference stands in no part
                referenceLinmiviLorResult.HeightDifference = refLineCommon.RefLineMeasRelHeight.ToDistance(LinearUnit);
#endif
            }
        }
    }
}
