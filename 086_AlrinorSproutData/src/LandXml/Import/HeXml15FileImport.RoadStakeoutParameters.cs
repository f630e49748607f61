using Alrinor.Sprout.Data.LandXml.HeXml.V15;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math.Units;
using System;
using System.Collections.Generic;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml15FileImport : LandXml12FileImport
    {
        #region Stakeout import

        /// <summary>
        /// Builds a slope parameter whose hinge is the variable reference line, then fills in the
        /// shared road parameter fields.
        /// </summary>
        private IStakeoutParameter CreateStakeoutRoadSlopeParameter(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad)
        {
            IStakeoutParameter stakeoutParameter = null;

            var stakeoutRoadSlopeParameter = new StakeoutRoadSlopeParameter
            {
                HingeName = applicationRoadRunnerRoad.RRVariableReferenceLine
            };
            stakeoutRoadSlopeParameter.SecondLineName = applicationRoadRunnerRoad.Road2ndLineName;
            stakeoutParameter = stakeoutRoadSlopeParameter;

            // Shared road fields are applied after the slope-specific names are set on the same
            // instance that is returned.
            ProcessStakeoutParameter(applicationRoadRunnerRoad, stakeoutRoadSlopeParameter);

            return stakeoutParameter;
        }

        /// <summary>
        /// Builds a stringline parameter from the record's stringline name and applies the shared
        /// road fields.
        /// </summary>
        private IStakeoutParameter CreateStakeoutRoadStringlineParameter(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad)
        {
            var stakeoutRoadStringlineParameter = new StakeoutRoadStringlineParameter();
            stakeoutRoadStringlineParameter.StringlineName = applicationRoadRunnerRoad.RRStringlineName;

            ProcessStakeoutParameter(applicationRoadRunnerRoad, stakeoutRoadStringlineParameter);

            return stakeoutRoadStringlineParameter;
        }

        /// <summary>
        /// The left stringline comes from the first string name and the right stringline from the
        /// second.
        /// </summary>
        private IStakeoutParameter CreateStakeoutRoadXSlopeParameter(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad)
        {
            IStakeoutParameter stakeoutParameter = null;

            var stakeoutRoadXslopeParameter = new StakeoutRoadXSlopeParameter
            {
                LeftStringlineName = applicationRoadRunnerRoad.RRString1Name
            };
            stakeoutRoadXslopeParameter.RightStringlineName = applicationRoadRunnerRoad.RRString2Name;
            stakeoutParameter = stakeoutRoadXslopeParameter;

            ProcessStakeoutParameter(applicationRoadRunnerRoad, stakeoutRoadXslopeParameter);

            return stakeoutParameter;
        }

        private void GetAndProcessStakeoutApplication(ApplicationType applicationType,
                                                      Func<ApplicationType, IStakeoutParameter> createStakeoutParameter,
                                                      Func<ApplicationType, IStakeoutResult> createStakeoutResult)
        {
            // A record without an application number cannot be grouped with others, so it is
            // skipped entirely and neither a parameter nor a result is created.
            if (string.IsNullOrEmpty(applicationType?.ApplicationNumber))
            {
                return;
            }

            // Applications are keyed by ApplicationNumber, so only the first record with a given
            // number sets the date and parameter; later records with that number only add results.
            if (!StakeoutApplications.TryGetValue(applicationType.ApplicationNumber, out StakeoutApplication stakeoutApplication))
            {
                stakeoutApplication = new StakeoutApplication();

                // The start time takes precedence; the end time is used only when no start time is
                // present. If neither is present the application keeps its default DateTime.
                if (applicationType.ApplicationStartDateTimeSpecified)
                {
                    // SpecifyKind changes only the Kind flag and not the ticks, so the file's
                    // clock value is kept as local time without any conversion.
                    stakeoutApplication.DateTime = DateTime.SpecifyKind(applicationType.ApplicationStartDateTime, DateTimeKind.Local);
                }
                else if (applicationType.ApplicationEndDateTimeSpecified)
                {
                    stakeoutApplication.DateTime = DateTime.SpecifyKind(applicationType.ApplicationEndDateTime, DateTimeKind.Local);
                }
                // Either factory may be null; a null parameter factory leaves Parameter null, and
                // a null result factory or null result adds nothing.
                stakeoutApplication.Parameter = createStakeoutParameter?.Invoke(applicationType);

                // TryAdd runs only after TryGetValue found no entry, so a second record with the
                // same number never replaces the first application.
                StakeoutApplications.TryAdd(applicationType.ApplicationNumber, stakeoutApplication);
            }

            stakeoutApplication.Results.AddIfNotNull(createStakeoutResult?.Invoke(applicationType));
        }

        private void ProcessReferenceLinmiviLorResult(RefLineCommon refLineCommon,
                                                      ReferenceLinmiviLorResult referenceLinmiviLorResult)
        {
            // The datum from the record's horizontal and vertical settings determines how the
            // design point position below is interpreted.
#if OTHER_DOMAIN_VERSION // RefLineCommon.RefLineHorizontalSRSOrDatum, RefLineCommon.RefLineVerticalSRSOrDatum
            var referenceLinmiviLorResultReferencmiviLorDatum =
                CreateCoordinateReferenceSystem(refLineCommon.RefLineHorizontalSRSOrDatum,
                                                refLineCommon.RefLineHorizontalCoordinateSystemName,
                                                refLineCommon.RefLineHorizontalZone,
                                                refLineCommon.RefLineDatumKindSpecified,
                                                refLineCommon.RefLineHeightKind,
                                                refLineCommon.RefLineVerticalSRSOrDatum);
#endif

            // The design point's northing-specified flag is the one passed, so easting and
            // elevation are interpreted under that same flag.
#if OTHER_DOMAIN_VERSION // RefLineCommon.RefLineDesignPointNorth, ReferenceLinmiviLorResult.Position
            referenceLinmiviLorResult.Position = CreatePosition(referenceLinmiviLorResultReferencmiviLorDatum,
                                                                refLineCommon.RefLineDesignPointEast,
                                                                refLineCommon.RefLineDesignPointNorth,
                                                                refLineCommon.RefLineDesignPointElevation,
                                                                refLineCommon.RefLineDesignPointNorthSpecified);
#endif

            // Each measured value is copied only when its Specified flag is set; otherwise the
            // result keeps its existing value rather than receiving zero.
            if (refLineCommon.RefLineMeasHDHingeSpecified)
            {
                referenceLinmiviLorResult.HorizontalDistanceHinge = refLineCommon.RefLineMeasHDHinge.ToDistance(LinearUnit);
            }

            if (refLineCommon.RefLineMeasSDHingeSpecified)
            {
                referenceLinmiviLorResult.SlopeDistanceHinge = refLineCommon.RefLineMeasSDHinge.ToDistance(LinearUnit);
            }

            // Delta chainage needs both the measured and the design chainage; for example,
            // measured 105.250 and design 105.000 give 0.250, which is then converted to the
            // linear unit.
            if (refLineCommon.RefLineMeasStkChainageSpecified && refLineCommon.RefLineMeasStkDesignChainageSpecified)
            {
                referenceLinmiviLorResult.DeltaChainage = (refLineCommon.RefLineMeasStkChainage - refLineCommon.RefLineMeasStkDesignChainage).ToDistance(LinearUnit);
            }

            if (refLineCommon.RefLineMeasHDSpecified)
            {
                referenceLinmiviLorResult.HorizontalDistance = refLineCommon.RefLineMeasHD.ToDistance(LinearUnit);
            }

            if (refLineCommon.RefLineMeasSDSpecified)
            {
                referenceLinmiviLorResult.SlopeDistance = refLineCommon.RefLineMeasSD.ToDistance(LinearUnit);
            }

            if (refLineCommon.RefLineMeasHtDiffSpecified)
            {
#if OTHER_DOMAIN_VERSION // ReferenceLinmiviLorResult.HeightDifference
                referenceLinmiviLorResult.HeightDifference = refLineCommon.RefLineMeasHtDiff.ToDistance(LinearUnit);
#endif
            }

            if (refLineCommon.RefLineMeasStkDistStartSpecified)
            {
                referenceLinmiviLorResult.HorizontalDistanceStartPoint = refLineCommon.RefLineMeasStkDistStart.ToDistance(LinearUnit);
            }

            if (refLineCommon.RefLineMeasStkDistEndSpecified)
            {
                referenceLinmiviLorResult.HorizontalDistanceEndPoint = refLineCommon.RefLineMeasStkDistEnd.ToDistance(LinearUnit);
            }

            if (refLineCommon.RefLineMeasStkSideSpecified)
            {
#if OTHER_DOMAIN_VERSION // ReferenceLinmiviLorResult.StakeoutSide
                referenceLinmiviLorResult.StakeoutSide = refLineCommon.RefLineMeasStkSide;
#endif
            }
        }

        /// <summary>
        /// Fills position, angle and delta height of a road result from the matching road record.
        /// </summary>
        private void ProcessRoadStakeoutResult(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad,
                                               IRoadStakeoutResult stakeoutRoadResult)
        {
            // A missing record or result target leaves everything unchanged, including Position.
            if (applicationRoadRunnerRoad == null)
            {
                return;
            }

            if (stakeoutRoadResult == null)
            {
                return;
            }

            // NE coordinates
#if OTHER_DOMAIN_VERSION // CoordinateReferenceSystem.Wgs84, IRoadStakeoutResult.Position
            stakeoutRoadResult.Position = CreatePosition(new CoordinateReferenceSystem(applicationRoadRunnerRoad.RRCoordinateSystemIsGlobal
                                                                ? CoordinateReferenceSystem.Wgs84
                                                                : CoordinateReferenceSystem.LocalGrid),
                                                          applicationRoadRunnerRoad.RRDesignPointNorthing,
                                                          applicationRoadRunnerRoad.RRDesignPointEasting,
                                                          applicationRoadRunnerRoad.RRDesignPointElevation,
                                                          applicationRoadRunnerRoad.RRDesignPointNorthingSpecified,
                                                          applicationRoadRunnerRoad.RRDesignPointGeoidSeparation,
                                                          applicationRoadRunnerRoad.RRDesignPointGeoidSeparationSpecified,
                                                          applicationRoadRunnerRoad.RRDesignPointEllHeight,
                                                          applicationRoadRunnerRoad.RRDesignPointEllHeightSpecified);
#endif

            // The angle is converted with the importer's angular unit and the delta height with
            // its linear unit, matching the units of the project.
            if (applicationRoadRunnerRoad.RRAngle02Specified)
            {
#if OTHER_DOMAIN_VERSION // IRoadStakeoutResult.Angle
                stakeoutRoadResult.Angle = applicationRoadRunnerRoad.RRAngle02.ToAngle(AngularUnit);
#endif
            }

            if (applicationRoadRunnerRoad.RRDeltaHeightSpecified)
            {
                stakeoutRoadResult.DeltaHeight = applicationRoadRunnerRoad.RRDeltaHeight.ToDistance(LinearUnit);
            }
        }

        #endregion
    }
}
