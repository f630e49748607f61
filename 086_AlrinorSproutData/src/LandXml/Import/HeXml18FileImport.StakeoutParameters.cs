using System;
using System.Collections.Generic;
using Alrinor.Sprout.Data.LandXml.HeXml.V18;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using ApplicationType = Alrinor.Sprout.Data.LandXml.HeXml.V18.ApplicationType;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml18FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Maps a recorded road job to its stakeout parameter by its task type. A null job, an
        /// empty task type or a task type not listed below gives null.
        /// </summary>
        private IStakeoutParameter CreateStakeoutParameters(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad)
        {
            if (applicationRoadRunnerRoad != null)
            {
                var roadTaskType = applicationRoadRunnerRoad.RoadTaskType;
                if (!string.IsNullOrEmpty(roadTaskType))
                {
                    // The task type is matched exactly and case-sensitively, so a value differing
                    // only in case falls through to null.
                    switch (roadTaskType)
                    {
                        case "XSlope":
                            return CreateStakeoutRoadXSlopeParameter(applicationRoadRunnerRoad);
                        case "Slope":
                            return CreateStakeoutRoadSlopeParameter(applicationRoadRunnerRoad);
                        case "Layer":
                            return CreateStakeoutRoadLayerParameter(applicationRoadRunnerRoad);
                        case "DTM":
                            return CreateStakeoutRoadDtmParameter(applicationRoadRunnerRoad);
                        case "Crown":
                            return CreateStakeoutRoadCrownParameter(applicationRoadRunnerRoad);
                        case "Stringline":
                            return CreateStakeoutRoadStringlineParameter(applicationRoadRunnerRoad);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Builds a reference feature parameter only when both the type and the property name are
        /// present. The type is checked for emptiness but not otherwise used here.
        /// </summary>
        private IStakeoutParameter CreateStakeoutReferenceFeatureParameter(RefLineCommon refLineCommon)
        {
            if (refLineCommon != null)
            {
                var refLineType = refLineCommon.RefLineType;
                if (!string.IsNullOrEmpty(refLineType) && !string.IsNullOrEmpty(refLineCommon.RefLinePropName))
                {
                    var stakeoutReferenceFeatureParameter = new StakeoutReferenceFeatureParameter();
                    // Lines are tried before areas, so a line and an area sharing the same name
                    // always resolve to the line.
                    if (Lines.TryGetValue(refLineCommon.RefLinePropName, out var line))
                    {
                        stakeoutReferenceFeatureParameter.ReferenceFeature = line;
                    }
                    // When neither lookup matches, the parameter is still processed and returned
                    // with a null reference feature.
                    if (stakeoutReferenceFeatureParameter.ReferenceFeature == null)
                    {
                        if (Areas.TryGetValue(refLineCommon.RefLinePropName, out var area))
                        {
                            stakeoutReferenceFeatureParameter.ReferenceFeature = area;
                        }
                    }
                    ProcessStakeoutParameter(refLineCommon, stakeoutReferenceFeatureParameter);
                    return stakeoutReferenceFeatureParameter;
                }
            }
            return null;
        }

        private IStakeoutParameter CreateStakeoutRoadCrownParameter(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad)
        {
            var stakeoutParameter = new StakeoutRoadCrownParameter
            {
                LeftStringlineName = applicationRoadRunnerRoad.RoadLeftStringlineName,
                RightStringlineName = applicationRoadRunnerRoad.RoadRightStringlineName,
#if OTHER_DOMAIN_VERSION
                CrownName = applicationRoadRunnerRoad.RoadCenterStringlineName
#endif
            };
            ProcessStakeoutParameter(applicationRoadRunnerRoad, stakeoutParameter);
            return stakeoutParameter;
        }

        private IStakeoutParameter CreateStakeoutRoadDtmParameter(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad)
        {
            var stakeoutParameter = new StakeoutRoadDTMParameter
            {
#if OTHER_DOMAIN_VERSION
                DtmDescription = applicationRoadRunnerRoad.RoadDtmPath
#endif
            };
            ProcessStakeoutParameter(applicationRoadRunnerRoad, stakeoutParameter);
            return stakeoutParameter;
        }

        private IStakeoutParameter CreateStakeoutRoadLayerParameter(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad)
        {
            // This is the only road builder that guards against null. The others dereference their
            // argument and rely on the caller having checked it.
            var stakeoutParameter = default(StakeoutRoadLayerParameter);
            if (applicationRoadRunnerRoad != null)
            {
                stakeoutParameter = new StakeoutRoadLayerParameter
                {
                    LeftStringlineName = applicationRoadRunnerRoad.RoadLeftStringlineName,
                    RightStringlineName = applicationRoadRunnerRoad.RoadRightStringlineName
                };
                ProcessStakeoutParameter(applicationRoadRunnerRoad, stakeoutParameter);
            }
            return stakeoutParameter;
        }

        private IStakeoutParameter CreateStakeoutRoadSlopeParameter(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad)
        {
            var stakeoutParameter = new StakeoutRoadSlopeParameter
            {
#if OTHER_DOMAIN_VERSION
                LeftDesignSlope = applicationRoadRunnerRoad.RoadLeftSlope,
                RightDesignSlope = applicationRoadRunnerRoad.RoadRightSlope
#endif
            };
            ProcessStakeoutParameter(applicationRoadRunnerRoad, stakeoutParameter);
            return stakeoutParameter;
        }

        private IStakeoutParameter CreateStakeoutRoadStringlineParameter(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad)
        {
            var stakeoutParameter = new StakeoutRoadStringlineParameter
            {
                StringlineName = applicationRoadRunnerRoad.RoadCenterStringlineName
            };
            ProcessStakeoutParameter(applicationRoadRunnerRoad, stakeoutParameter);
            return stakeoutParameter;
        }

        private IStakeoutParameter CreateStakeoutRoadXSlopeParameter(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad)
        {
            var stakeoutParameter = new StakeoutRoadXSlopeParameter
            {
                LeftStringlineName = applicationRoadRunnerRoad.RoadLeftStringlineName,
                RightStringlineName = applicationRoadRunnerRoad.RoadRightStringlineName
            };
            ProcessStakeoutParameter(applicationRoadRunnerRoad, stakeoutParameter);
            return stakeoutParameter;
        }

        /// <summary>
        /// Groups results under one stakeout application per application number. The first record
        /// seen for a number creates the application and fixes its time and parameter. Later
        /// records with the same number only add results.
        /// </summary>
        private void GetAndProcessStakeoutApplication(ApplicationType applicationType,
            Func<ApplicationType, IStakeoutParameter> createStakeoutParameter,
            Func<ApplicationType, IStakeoutResult> createStakeoutResult)
        {
            // Without a number there is no key to group by, so the record is dropped.
            if (string.IsNullOrEmpty(applicationType?.ApplicationNumber))
            {
                return;
            }
            if (!StakeoutApplications.TryGetValue(applicationType.ApplicationNumber, out var application))
            {
                application = new StakeoutApplication();
                // The start time wins over the end time. If neither is specified, the
                // application's time stays at its default.
                if (applicationType.ApplicationStartDateTimeSpecified)
                {
                    // The file's time is taken as local wall-clock time. It is relabelled as
                    // Local, not converted.
                    application.DateTime = DateTime.SpecifyKind(applicationType.ApplicationStartDateTime, DateTimeKind.Local);
                }
                else if (applicationType.ApplicationEndDateTimeSpecified)
                {
                    application.DateTime = DateTime.SpecifyKind(applicationType.ApplicationEndDateTime, DateTimeKind.Local);
                }
                // A null factory leaves the application without a parameter and does not fail.
                application.Parameter = createStakeoutParameter?.Invoke(applicationType);
                // The lookup just missed, so this add is expected to insert. Its result is not
                // checked.
                StakeoutApplications.TryAdd(applicationType.ApplicationNumber, application);
            }
            // The result is appended for every record, including the one that created the
            // application. A null result, or a null factory, adds nothing.
            application.Results.AddIfNotNull(createStakeoutResult?.Invoke(applicationType));
        }

        /// <summary>
        /// Copies measured and design values from a reference line record into the result. Each
        /// value is set only when its Specified flag is set, so missing values keep whatever the
        /// result already held.
        /// </summary>
        private void ProcessReferenceLinmiviLorResult(RefLineCommon refLineCommon, IReferenceLinmiviLorResult referenceLinmiviLorResult)
        {
            var coordinateReferenceSystem = CreateCoordinateReferenceSystem(refLineCommon.RefLineCoordSysKind, refLineCommon.RefLineCoordSysKindSpecified,
                refLineCommon.RefLineDatumKind, refLineCommon.RefLineDatumKindSpecified, refLineCommon.RefLineHeightKind, refLineCommon.RefLineHeightKindSpecified);
            // Only the base point coordinates are supplied. The two trailing value and flag pairs
            // are passed as NaN and not specified.
#if OTHER_DOMAIN_VERSION
            referenceLinmiviLorResult.Position = CreatePosition(coordinateReferenceSystem,
                refLineCommon.RefLineBasePointEast,
                refLineCommon.RefLineBasePointNorth,
                refLineCommon.RefLineBasePointElev,
                refLineCommon.RefLineBasePointZ,
                double.NaN,
                false,
                double.NaN,
                false);
#endif
            if (refLineCommon.RefLineDesignSlopeRatioSpecified)
            {
                // The design slope ratio is stored into VerticalAngle as read, with no unit
                // conversion here.
#if OTHER_DOMAIN_VERSION
                referenceLinmiviLorResult.VerticalAngle = refLineCommon.RefLineDesignSlopeRatio;
#endif
            }
            // This hinge distance is overwritten further down when the design hinge value is
            // specified.
            if (refLineCommon.RefLineMeasHDHingeSpecified)
            {
                referenceLinmiviLorResult.HorizontalDistanceHinge = refLineCommon.RefLineMeasHDHinge.ToDistance(LinearUnit);
            }
            if (refLineCommon.RefLineMeasStkOffsetSpecified)
            {
#if OTHER_DOMAIN_VERSION
                referenceLinmiviLorResult.HorizontalDistanceOffsetFromReferenceFeature = refLineCommon.RefLineMeasStkOffset.ToDistance(LinearUnit);
#endif
            }
            if (refLineCommon.RefLineMeasStkDistSpecified)
            {
#if OTHER_DOMAIN_VERSION
                referenceLinmiviLorResult.HorizontalDistanceAhead = refLineCommon.RefLineMeasStkDist.ToDistance(LinearUnit);
#endif
            }
            if (refLineCommon.RefLineMeasStkChainageSpecified)
            {
#if OTHER_DOMAIN_VERSION
                referenceLinmiviLorResult.HorizontalDistanceFromStart = refLineCommon.RefLineMeasStkChainage.ToDistance(LinearUnit) ;
#endif
            }
            // Chainage relative to the design start needs both values. For example, a measured
            // chainage of 125.0 and a design chainage of 100.0 give 25.0 in the file's linear
            // unit.
            if (refLineCommon.RefLineMeasStkChainageSpecified && refLineCommon.RefLineMeasStkDesignChainageSpecified)
            {
#if OTHER_DOMAIN_VERSION
                referenceLinmiviLorResult.HorizontalDistanceFromDesignStart = (refLineCommon.RefLineMeasStkChainage - refLineCommon.RefLineMeasStkDesignChainage).ToDistance(LinearUnit);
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
            // Runs after the measured hinge, so the design hinge takes precedence when both are
            // present.
            if (refLineCommon.RefLineDesignHingeHorSpecified)
            {
                referenceLinmiviLorResult.HorizontalDistanceHinge = refLineCommon.RefLineDesignHingeHor.ToDistance(LinearUnit);
            }
        }
    }
}
