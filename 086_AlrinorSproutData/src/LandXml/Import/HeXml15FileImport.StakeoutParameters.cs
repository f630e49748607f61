using Alrinor.Sprout.Data.LandXml.HeXml.V15;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml15FileImport : LandXml12FileImport
    {
        /// <summary>
        ///     Creates the stakeout parameter for an arc.
        /// </summary>
        /// <param name="refLineCommon">The reference line.</param>
        /// <returns>
        ///     <see cref="StakeoutArcParameter" />
        /// </returns>
        private IStakeoutParameter CreateStakeoutArcParameter(RefLineCommon refLineCommon)
        {
            // If the reference line object is null, we are unable to proceed.
            if (refLineCommon == null)
            {
                return null;
            }

            // If the reference line type is not a valid type, no processing is required.
            if (string.IsNullOrEmpty(refLineCommon.RefLineType))
            {
                return null;
            }

            // Create a new instance of the parameter object.
            var parameter = new StakeoutArcParameter
            {
                FeatureId = refLineCommon.RefLine_ID
            };

            // The arc's three points share one reference system built from the line's own system
            // kind, name, epoch and height kind, so all points are read in the same frame.
#if OTHER_DOMAIN_VERSION // RefLineCommon.RefLineHeightKindAttribute
            ICoordinateReferenceSystem coordinateReferenceSystem = CreateCoordinateReferenceSystem(
                refLineCommon.RefLineCoordSysKind,
                refLineCommon.RefLineCoordSysKindSpecified,
                refLineCommon.RefLineCoordSysName,
                refLineCommon.RefLineCoordinateSystemEpoch,
                refLineCommon.RefLineHeightKind,
                refLineCommon.RefLineHeightKindAttribute);
#endif

            // Set the arc start coordinate.
#if OTHER_DOMAIN_VERSION // CS0122
            parameter.StartPosition = CreatePosition(
                coordinateReferenceSystem,
                refLineCommon.RefLineArcStartPointEasting,
                refLineCommon.RefLineArcStartPointEastingSpecified,
                refLineCommon.RefLineArcStartPointNorthing,
                refLineCommon.RefLineArcStartPointNorthingSpecified,
                refLineCommon.RefLineArcStartPointOrthoHt,
                refLineCommon.RefLineArcStartPointOrthoHtSpecified,
                double.NaN,
                false);
#endif

            // Set the arc constraint.
#if OTHER_DOMAIN_VERSION // CS0122
            parameter.MidPosition = CreatePosition(
                coordinateReferenceSystem,
                refLineCommon.RefLineArc2ndPointEasting,
                refLineCommon.RefLineArc2ndPointEastingSpecified,
                refLineCommon.RefLineArc2ndPointNorthing,
                refLineCommon.RefLineArc2ndPointNorthingSpecified,
                refLineCommon.RefLineArc2ndPointOrthoHt,
                refLineCommon.RefLineArc2ndPointOrthoHtSpecified,
                double.NaN,
                false);
#endif

            // Set the arc length.
            if (refLineCommon.RefLineArcLengthSpecified)
            {
                // Arc length and radius are copied only when the file marks them as specified, so
                // absent values keep whatever defaults the parameter type has.
                parameter.Length = refLineCommon.RefLineArcLength.ToDistance(LinearUnit);
            }

            // Set the arc radius.
            if (refLineCommon.RefLineArcRadiusSpecified)
            {
                parameter.Radius = refLineCommon.RefLineArcRadius.ToDistance(LinearUnit);
            }

            // Set the arc end coordinate.
#if OTHER_DOMAIN_VERSION // CS0122
            parameter.EndPosition = CreatePosition(
                coordinateReferenceSystem,
                refLineCommon.RefLineArcEndPointEasting,
                refLineCommon.RefLineArcEndPointEastingSpecified,
                refLineCommon.RefLineArcEndPointNorthing,
                refLineCommon.RefLineArcEndPointNorthingSpecified,
                refLineCommon.RefLineArcEndPointOrthoHt,
                refLineCommon.RefLineArcEndPointOrthoHtSpecified,
                double.NaN,
                false);
#endif

            // Set the parameters applied to all parameter types.
            ProcessStakeoutParameter(refLineCommon, parameter);
            return parameter;
        }

        /// <summary>
        ///     Creates the stakeout parameter for a line segment.
        /// </summary>
        /// <param name="refLineCommon">The reference line.</param>
        /// <returns>
        ///     <see cref="StakeoutLineSegmentParameter" />
        /// </returns>
        private IStakeoutParameter CreateStakeoutLineSegmentParameter(RefLineCommon refLineCommon)
        {
            // If the reference line object is null, we are unable to proceed.
            if (refLineCommon == null)
            {
                return null;
            }

            // If the reference line has no identifier, no processing is required.
            if (string.IsNullOrEmpty(refLineCommon.RefLine_ID))
            {
                return null;
            }

            // If the reference line type is not a valid type, no processing is required.
            if (string.IsNullOrEmpty(refLineCommon.RefLineType))
            {
                return null;
            }

            // Create a new instance of the parameter object.
            var parameter = new StakeoutLineSegmentParameter
            {
                FeatureId = refLineCommon.RefLine_ID
            };

            // The start and end points are read with this one reference system, so both ends of
            // the segment share a frame.
#if OTHER_DOMAIN_VERSION // RefLineCommon.RefLineHeightKindAttribute
            ICoordinateReferenceSystem coordinateReferenceSystem =
                CreateCoordinateReferenceSystem(refLineCommon.RefLineCoordSysKind, refLineCommon
                        .RefLineCoordSysKindSpecified, refLineCommon.RefLineCoordSysName,
                    refLineCommon.RefLineCoordinateSystemEpoch, refLineCommon.RefLineHeightKind,
                    refLineCommon.RefLineHeightKindAttribute);
#endif

            // Set the starting coordinate.
#if OTHER_DOMAIN_VERSION // CS0122
            parameter.StartPosition = CreatePosition(
                coordinateReferenceSystem,
                refLineCommon.RefLineStartPointEasting,
                refLineCommon.RefLineStartPointEastingSpecified,
                refLineCommon.RefLineStartPointNorth,
                refLineCommon.RefLineStartPointNorthSpecified,
                refLineCommon.RefLineStartPointOrthoHt,
                refLineCommon.RefLineStartPointOrthoHtSpecified,
                double.NaN,
                false);
#endif

            // Set the ending coordinate.
#if OTHER_DOMAIN_VERSION // CS0122
            parameter.EndPosition = CreatePosition(
                coordinateReferenceSystem,
                refLineCommon.RefLineEndPointEasting,
                refLineCommon.RefLineEndPointEastingSpecified,
                refLineCommon.RefLineEndPointNorth,
                refLineCommon.RefLineEndPointNorthSpecified,
                refLineCommon.RefLineEndPointOrthoHt,
                refLineCommon.RefLineEndPointOrthoHtSpecified,
                double.NaN,
                false);
#endif

            // Set the grade.
            if (refLineCommon.RefLineGradeSpecified)
            {
                parameter.Grade = refLineCommon.RefLineGrade;
            }

            // Set the gradient.
            if (refLineCommon.RefLineGradientSpecified)
            {
#if OTHER_DOMAIN_VERSION // StakeoutLineSegmentParameter.Gradient
                parameter.Gradient = refLineCommon.RefLineGradient.ToAngle(AngularUnit);
#endif
            }

            // Set the ending point identifier.
            parameter.EndPointId = refLineCommon.RefLinePntID;

            // Set the length.
            if (refLineCommon.RefLineLengthSpecified)
            {
                parameter.Length = refLineCommon.RefLineLength.ToDistance(LinearUnit);
            }

            // Set the parameters applied to all parameter types.
            ProcessStakeoutParameter(refLineCommon, parameter);
            return parameter;
        }

        /// <summary>
        ///     Creates the stakeout parameter.
        /// </summary>
        /// <param name="refLineCommon">The reference line.</param>
        /// <returns>
        ///     <see cref="IStakeoutParameter" />
        /// </returns>
        private IStakeoutParameter CreateStakeoutParameters(RefLineCommon refLineCommon)
        {
            if (refLineCommon == null)
            {
                return null;
            }

            // Dispatch is on the type string, so an empty type leaves nothing to match and ends
            // here before any builder runs.
            if (string.IsNullOrEmpty(refLineCommon.RefLineType))
            {
                return null;
            }

            // Obtain the reference line type.
            string objectType = refLineCommon.RefLineType;

            // If the reference line refers to an existing feature.
#if OTHER_DOMAIN_VERSION // StakeoutReferenceFeatureParameter.ParameterNameClassType
            if (objectType == StakeoutReferenceFeatureParameter.ParameterNameClassType)
            {
                // Create and return the reference feature stakeout instance.
                return CreateStakeoutReferenceFeatureParameter(refLineCommon);
            }
#endif

#if OTHER_DOMAIN_VERSION // StakeoutLineSegmentParameter.ParameterNameClassType
            if (objectType == StakeoutLineSegmentParameter.ParameterNameClassType)
            {
                // Create and return the line stakeout instance.
                return CreateStakeoutLineSegmentParameter(refLineCommon);
            }
#endif

            // If the reference line type is of type "Arc".
#if OTHER_DOMAIN_VERSION // StakeoutArcParameter.ParameterNameClassType
            if (objectType == StakeoutArcParameter.ParameterNameClassType)
            {
                // Create and return the arc stakeout instance.
                return CreateStakeoutArcParameter(refLineCommon);
            }
#endif

            // An unknown reference line type gives null, as every other failed check here does, so
            // callers have to expect null.
            return null;
        }

        /// <summary>
        ///     Creates the stakeout parameter.
        /// </summary>
        /// <param name="applicationType">The application type.</param>
        /// <returns>
        ///     <see cref="IStakeoutParameter" />
        /// </returns>
        private IStakeoutParameter CreateStakeoutParameters(ApplicationType applicationType)
        {
            // If the application type is a reference line.
            if (applicationType is RefLineCommon)
            {
                // A reference line and a road task take separate overloads; any other application
                // type gives no parameter.
                return CreateStakeoutParameters(applicationType as RefLineCommon);
            }

            // If the application type is a road.
            if (applicationType is HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)
            {
                return CreateStakeoutParameters(applicationType as
                    HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad);
            }

            return null;
        }

        /// <summary>
        ///     Creates the stakeout parameter.
        /// </summary>
        /// <param name="applicationRoadRunnerRoad">The application road runner road.</param>
        /// <returns>
        ///     <see cref="IStakeoutParameter" />
        /// </returns>
        private IStakeoutParameter CreateStakeoutParameters(
            HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad)
        {
            // The road builders below read fields without a null check of their own, so they
            // depend on this guard and the task type check running first.
            if (applicationRoadRunnerRoad == null)
            {
                return null;
            }

            if (string.IsNullOrEmpty(applicationRoadRunnerRoad.RoadTaskType))
            {
                return null;
            }

            // Obtain the road task type.
            string roadTaskType = applicationRoadRunnerRoad.RoadTaskType;

            // Create the parameter matching the road task type.
            switch (roadTaskType)
            {
                case "Crown":
                    return CreateStakeoutRoadCrownParameter(applicationRoadRunnerRoad);
                case "DTM":
                    return CreateStakeoutRoadDtmParameter(applicationRoadRunnerRoad);
                case "Layer":
                    return CreateStakeoutRoadLayerParameter(applicationRoadRunnerRoad);
                case "Slope":
                    return CreateStakeoutRoadSlopeParameter(applicationRoadRunnerRoad);
                case "Stringline":
                    // Stringline and XSlope checks are built by their own helpers; only crown, DTM
                    // and layer are built in this part of the class.
                    return CreateStakeoutRoadStringlineParameter(applicationRoadRunnerRoad);
                case "XSlope":
                    return CreateStakeoutRoadXSlopeParameter(applicationRoadRunnerRoad);
            }

            return null;
        }

        /// <summary>
        ///     Creates the stakeout reference feature parameter.
        /// </summary>
        /// <param name="refLineCommon">The reference line.</param>
        /// <returns>StakeoutReferenceFeatureParameter.</returns>
        private IStakeoutParameter CreateStakeoutReferenceFeatureParameter(RefLineCommon refLineCommon)
        {
            if (refLineCommon == null)
            {
                return null;
            }

            if (string.IsNullOrEmpty(refLineCommon.RefLineType))
            {
                return null;
            }

            // The identifier is the key into the line and area maps, so without it there is
            // nothing to resolve and no parameter is produced.
            if (string.IsNullOrEmpty(refLineCommon.RefLine_ID))
            {
                return null;
            }

            var parameter = new StakeoutReferenceFeatureParameter();

            // Lines are looked up before areas, so an identifier present in both maps resolves to
            // the line and the area is never assigned.
            if (Lines.TryGetValue(refLineCommon.RefLine_ID, out Line featureLine))
            {
#if OTHER_DOMAIN_VERSION // StakeoutReferenceFeatureParameter.FeatureLine
                parameter.FeatureLine = featureLine;
#endif
            }

            // An area is only tried when no line matched; if neither map holds the identifier, the
            // parameter still goes out with both features unset rather than returning null.
#if OTHER_DOMAIN_VERSION // StakeoutReferenceFeatureParameter.FeatureArea, StakeoutReferenceFeatureParameter.FeatureLine
            if (parameter.FeatureLine == null && Areas.TryGetValue(refLineCommon.RefLine_ID, out Alrinor.Sprout.Dom.Features.Area featureArea))
            {
                parameter.FeatureArea = featureArea;
            }
#endif

            // Set the parameters applied to all parameter types.
            ProcessStakeoutParameter(refLineCommon, parameter);

            return parameter;
        }

        /// <summary>
        ///     Creates the stakeout road crown parameter.
        /// </summary>
        /// <param name="applicationRoadRunnerRoad">The application road runner road.</param>
        /// <returns>
        ///     <see cref="IStakeoutParameter" />
        /// </returns>
        private IStakeoutParameter CreateStakeoutRoadCrownParameter(
            HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad)
        {
            // A crown check needs the alignment, an offset from the centreline and the design
            // surface; the offset is copied as read, with no unit conversion.
            var parameter = new StakeoutRoadCrownParameter();
#if OTHER_DOMAIN_VERSION // StakeoutRoadCrownParameter.AlignmentId
            parameter.AlignmentId = applicationRoadRunnerRoad.RoadCentreLineRefName;
#endif
#if OTHER_DOMAIN_VERSION // StakeoutRoadCrownParameter.CenterlineOffset
            parameter.CenterlineOffset = applicationRoadRunnerRoad.RoadCentreLineOffset;
#endif
#if OTHER_DOMAIN_VERSION // StakeoutRoadCrownParameter.DesignSurfaceId
            parameter.DesignSurfaceId = applicationRoadRunnerRoad.RoadDTMName;
#endif

            // Set the parameters applied to all parameter types.
            ProcessStakeoutParameter(applicationRoadRunnerRoad, parameter);

            return parameter;
        }

        /// <summary>
        ///     Creates the stakeout road DTM parameter.
        /// </summary>
        /// <param name="applicationRoadRunnerRoad">The application road runner road.</param>
        /// <returns>
        ///     <see cref="IStakeoutParameter" />
        /// </returns>
        private IStakeoutParameter CreateStakeoutRoadDtmParameter(
            HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad)
        {
            // A DTM check only needs the design surface, so no alignment is read.
            var parameter = new StakeoutRoadDTMParameter();
#if OTHER_DOMAIN_VERSION // StakeoutRoadDTMParameter.DesignSurfaceId
            parameter.DesignSurfaceId = applicationRoadRunnerRoad.RoadDTMName;
#endif

            // Set the parameters applied to all parameter types.
            ProcessStakeoutParameter(applicationRoadRunnerRoad, parameter);

            return parameter;
        }

        /// <summary>
        ///     Creates the stakeout road layer parameter.
        /// </summary>
        /// <param name="applicationRoadRunnerRoad">The application road runner road.</param>
        /// <returns>
        ///     <see cref="IStakeoutParameter" />
        /// </returns>
        private IStakeoutParameter CreateStakeoutRoadLayerParameter(
            HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad applicationRoadRunnerRoad)
        {
            var parameter = new StakeoutRoadLayerParameter();
            // A layer check uses the right-hand stringline name only; the left-hand side is not
            // read here.
#if OTHER_DOMAIN_VERSION // StakeoutRoadLayerParameter.AlignmentId
            parameter.AlignmentId = applicationRoadRunnerRoad.RoadCentreLineRefName;
#endif
#if OTHER_DOMAIN_VERSION // StakeoutRoadLayerParameter.StringlineName
            parameter.StringlineName = applicationRoadRunnerRoad.RoadRightStringlineName;
#endif

            // Set the parameters applied to all parameter types.
            ProcessStakeoutParameter(applicationRoadRunnerRoad, parameter);

            return parameter;
        }
    }
}
