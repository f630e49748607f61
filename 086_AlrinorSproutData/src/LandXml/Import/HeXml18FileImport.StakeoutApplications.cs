using JetBrains.Annotations;
using Alrinor.Sprout.Data.LandXml.HeXml.V18;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml18FileImport : LandXml12FileImport
    {
        private void CreateStakeoutApplications()
        {
            // A file without an application results section has nothing to import, so all five
            // kinds are skipped.
            var applicationResult = rawHexagonLandXml.ApplicationResults;
            if (applicationResult == null)
            {
                return;
            }

            // Could be null.
            var refLinmiviLorApplications = applicationResult.ApplicationReflineMeasure;

            // Could be null.
            var refLineStakeoutApplications = applicationResult.ApplicationRefLineStakeout;

            // Could be null.
            var roadRunnerApplications = applicationResult.ApplicationRoadRunnerRoad;

            // Unlike the collections above, these two are used directly. Each one is still
            // null-checked before its loop.
            var pointStakeoutApplications = applicationResult.ApplicationStakeout;

            var pointLevelApplications = applicationResult.ApplicationLevelStakeout;

            // The kinds are processed in a fixed order: point stakeouts, reference line surveys,
            // reference line stakeouts, roads, then level stakeouts. Within each kind the file
            // order is kept.
            if (pointStakeoutApplications != null)
            {
                for (var i = 0; i < pointStakeoutApplications.Length; i++)
                {
                    var pointStakeoutApplication = pointStakeoutApplications[i];

                    // Point and level stakeouts pass no parameter factory, because they have no
                    // reference line geometry.
                    GetAndProcessStakeoutApplication(pointStakeoutApplication, null, CreatePointStakeoutResult);
                }
            }

            if (refLinmiviLorApplications != null)
            {
                for (var i = 0; i < refLinmiviLorApplications.Length; i++)
                {
                    var refLinmiviLorApplication = refLinmiviLorApplications[i];

                    // Reference line surveys, reference line stakeouts and roads all share the
                    // CreateStakeoutParameters dispatcher. Each kind has its own result builder.
                    GetAndProcessStakeoutApplication(refLinmiviLorApplication, CreateStakeoutParameters, CreateReferenceLinmiviLorResult);
                }
            }

            if (refLineStakeoutApplications != null)
            {
                for (var i = 0; i < refLineStakeoutApplications.Length; i++)
                {
                    var refLineStakeoutApplication = refLineStakeoutApplications[i];

                    GetAndProcessStakeoutApplication(refLineStakeoutApplication, CreateStakeoutParameters, CreateReferenceLineStakeoutResult);
                }
            }

            if (roadRunnerApplications != null)
            {
                for (var i = 0; i < roadRunnerApplications.Length; i++)
                {
                    var roadRunnerApplication = roadRunnerApplications[i];

                    GetAndProcessStakeoutApplication(roadRunnerApplication, CreateStakeoutParameters, CreateRoadStakeoutResult);
                }
            }

            if (pointLevelApplications != null)
            {
                for (var i = 0; i < pointLevelApplications.Length; i++)
                {
                    var pointLevelApplication = pointLevelApplications[i];

                    GetAndProcessStakeoutApplication(pointLevelApplication, null, CreatePointLevelStakeoutResult);
                }
            }
        }

        [CanBeNull]
        private IStakeoutParameter CreateStakeoutArcParameter([NotNull] RefLineCommon refLineCommon)
        {
            // The [NotNull] annotation is not enforced at runtime, so null is still checked and
            // returns null.
            if (refLineCommon == null)
            {
                return null;
            }

            var refLineType = refLineCommon.RefLineType;

            // Without a type the reference line cannot be classified, so no parameter is built.
            if (string.IsNullOrEmpty(refLineType))
            {
                return null;
            }

            // Both endpoints share one coordinate reference system built from the reference line's
            // grid system, zone, descriptor, UTM convergence and height kind.
            var coordinateReferenceSystem = CreateCoordinateReferenceSystem(refLineCommon.RefLineCoordinateGridSystem,
                                                                            refLineCommon.RefLineCoordinateGridZone,
                                                                            refLineCommon.RefLineCoordinateGridDescriptor,
                                                                            refLineCommon.RefLineUtmProjectionConvergence,
                                                                            refLineCommon.RefLineHeightKind,
                                                                            refLineCommon.RefLineHeightKindSpecified);

            // The arc is named after its start point ID. Start and end positions carry only
            // easting, north and orthometric height. The fourth coordinate is always passed as NaN
            // with its flag false.
            var result = new StakeoutArcParameter
            {
#if OTHER_DOMAIN_VERSION
                Name = refLineCommon.RefLineArcStartPointID,
#endif
                StartPosition = CreatePosition(coordinateReferenceSystem,
                                               refLineCommon.RefLineArcStartPointEasting,
                                               refLineCommon.RefLineArcStartPointEastingSpecified,
                                               refLineCommon.RefLineArcStartPointNorthing,
                                               refLineCommon.RefLineArcStartPointNorthingSpecified,
                                               refLineCommon.RefLineArcStartPointOrthoHt,
                                               refLineCommon.RefLineArcStartPointOrthoHtSpecified,
                                               double.NaN,
                                               false),
                EndPosition = CreatePosition(coordinateReferenceSystem,
                                             refLineCommon.RefLineArcEndPointEasting,
                                             refLineCommon.RefLineArcEndPointEastingSpecified,
                                             refLineCommon.RefLineArcEndPointNorthing,
                                             refLineCommon.RefLineArcEndPointNorthingSpecified,
                                             refLineCommon.RefLineArcEndPointOrthoHt,
                                             refLineCommon.RefLineArcEndPointOrthoHtSpecified,
                                             double.NaN,
                                             false)
            };

            // Radius stays at its default unless the file marks it as specified. The raw value is
            // read in the project's linear unit.
            if (refLineCommon.RefLineRadiusSpecified)
            {
                result.Radius = refLineCommon.RefLineRadius.ToDistance(LinearUnit);
            }

            // Settings common to every parameter kind are applied after the kind-specific fields,
            // so they see a fully built result.
            ProcessStakeoutParameter(refLineCommon, result);

            return result;
        }

        [CanBeNull]
        private IStakeoutParameter CreateStakeoutLineSegmentParameter([NotNull] RefLineCommon refLineCommon)
        {
            if (refLineCommon == null)
            {
                return null;
            }

            // Unlike the arc, a line segment also needs a non-empty RefLine_ID. Without one the
            // segment is dropped and null is returned.
            if (string.IsNullOrEmpty(refLineCommon.RefLineType) || string.IsNullOrEmpty(refLineCommon.RefLine_ID))
            {
                return null;
            }

            var coordinateReferenceSystem = CreateCoordinateReferenceSystem(refLineCommon.RefLineCoordinateGridSystem,
                                                                            refLineCommon.RefLineCoordinateGridZone,
                                                                            refLineCommon.RefLineCoordinateGridDescriptor,
                                                                            refLineCommon.RefLineUtmProjectionConvergence,
                                                                            refLineCommon.RefLineHeightKind,
                                                                            refLineCommon.RefLineHeightKindSpecified);

            var result = new StakeoutLineSegmentParameter
            {
#if OTHER_DOMAIN_VERSION
                Name = refLineCommon.RefLineStartPointID,
#endif
                StartPosition = CreatePosition(coordinateReferenceSystem,
                                               refLineCommon.RefLineStartPointEast,
                                               refLineCommon.RefLineStartPointEastSpecified,
                                               refLineCommon.RefLineStartPointNorth,
                                               refLineCommon.RefLineStartPointNorthSpecified,
                                               refLineCommon.RefLineStartPointOrthoHt,
                                               refLineCommon.RefLineStartPointOrthoHtSpecified,
                                               double.NaN,
                                               false),
                EndPosition = CreatePosition(coordinateReferenceSystem,
                                             refLineCommon.RefLineEndPointEast,
                                             refLineCommon.RefLineEndPointEastSpecified,
                                             refLineCommon.RefLineEndPointNorth,
                                             refLineCommon.RefLineEndPointNorthSpecified,
                                             refLineCommon.RefLineEndPointOrthoHt,
                                             refLineCommon.RefLineEndPointOrthoHtSpecified,
                                             double.NaN,
                                             false),
#if OTHER_DOMAIN_VERSION
                AngularTolerance = refLineCommon.RefLineAngularTolerance.ToAngle(AngularUnit),
                PositionalTolerance = !refLineCommon.RefLineGradeSpecified ? 0 : (double)refLineCommon.RefLineGrade.ToPercentage()
#endif
            };

            // Length follows the same rule: it is set only when flagged as specified, and it is
            // converted from the project's linear unit.
            if (refLineCommon.RefLineLengthSpecified)
            {
                result.Length = refLineCommon.RefLineLength.ToDistance(LinearUnit);
            }

            ProcessStakeoutParameter(refLineCommon, result);

            return result;
        }

        [CanBeNull]
        private IStakeoutParameter CreateStakeoutParameters([NotNull] RefLineCommon refLineCommon)
        {
            if (refLineCommon == null)
            {
                return null;
            }

            // An empty string is treated the same as a missing type.
            string refLineType = refLineCommon.RefLineType;

            if (string.IsNullOrEmpty(refLineType))
            {
                return null;
            }

            // Matching is case-insensitive and tried in a fixed order: reference feature, then
            // arc, then line. Any other type text yields null, so an unknown reference line type
            // produces no stakeout parameter rather than an error.
            if (RefLineType.ReferenceFeature.EqualsIgnoreCase(refLineType))
            {
                return CreateStakeoutReferenceFeatureParameter(refLineCommon);
            }

            if (RefLineType.Arc.EqualsIgnoreCase(refLineType))
            {
                return CreateStakeoutArcParameter(refLineCommon);
            }

            if (RefLineType.Line.EqualsIgnoreCase(refLineType))
            {
                return CreateStakeoutLineSegmentParameter(refLineCommon);
            }

            return null;
        }

        [CanBeNull]
        private IStakeoutParameter CreateStakeoutParameters([NotNull] ApplicationType applicationType)
        {
            // Reference line survey and stakeout applications arrive here as RefLineCommon, and
            // road applications as the road type. Any other application type, including point and
            // level stakeouts, gets null.
            var stakeoutApplication = applicationType as RefLineCommon;
            if (stakeoutApplication != null)
            {
                return CreateStakeoutParameters(stakeoutApplication);
            }

            // The road overload is a distinct method. The check above runs first, so an
            // application that is also a RefLineCommon never reaches the road path.
            var roadRunnerRoadApplication = applicationType as HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad;
            if (roadRunnerRoadApplication != null)
            {
                return CreateStakeoutParameters(roadRunnerRoadApplication);
            }

            return null;
        }
    }
}
