using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence;
using JetBrains.Annotations;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Extensions.Collections;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Data.LandXml.HeXml.V17;
using Alrinor.Sprout.Geometry.Contracts;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml17FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Turns every application result in the file into a stakeout result. Each kind of
        /// application is handled in its own loop, and a missing section (null array) is skipped.
        /// The kinds are processed in a fixed order: point stakeouts, reference line measurements,
        /// reference line stakeouts, road stakeouts, then level stakeouts.
        /// </summary>
        private void CreateStakeoutApplications()
        {
            var hexagonLandXMLApplicationResults = this.rawHexagonLandXml.ApplicationResults;

            if (hexagonLandXMLApplicationResults != null)
            {
                var stakeouts = hexagonLandXMLApplicationResults.ApplicationStakeout;
                if (stakeouts != null)
                {
                    for (int i = 0; i < stakeouts.Length; i++)
                    {
                        var stakeout = stakeouts[i];
                        // Point stakeouts have no reference geometry, so no parameter factory is
                        // passed.
                        this.GetAndProcessStakeoutApplication(stakeout, null, this.CreatePointStakeoutResult);
                    }
                }

                var referenceLineMeasurements = hexagonLandXMLApplicationResults.ApplicationReflineMeasure;
                if (referenceLineMeasurements != null)
                {
                    for (int i = 0; i < referenceLineMeasurements.Length; i++)
                    {
                        var referenceLineMeasurement = referenceLineMeasurements[i];
                        // Reference line measurements and stakeouts both get their reference
                        // geometry through CreateStakeoutParameters.
                        this.GetAndProcessStakeoutApplication(referenceLineMeasurement, CreateStakeoutParameters, CreateReferenceLinmiviLorResult);
                    }
                }

                var referenceLineStakeouts = hexagonLandXMLApplicationResults.ApplicationRefLineStakeout;
                if (referenceLineStakeouts != null)
                {
                    for (int i = 0; i < referenceLineStakeouts.Length; i++)
                    {
                        var referenceLineStakeout = referenceLineStakeouts[i];
                        this.GetAndProcessStakeoutApplication(referenceLineStakeout, CreateStakeoutParameters, CreateReferenceLineStakeoutResult);
                    }
                }

                var roadStakeouts = hexagonLandXMLApplicationResults.ApplicationRoadRunnerRoad;
                if (roadStakeouts != null)
                {
                    for (int i = 0; i < roadStakeouts.Length; i++)
                    {
                        var roadStakeout = roadStakeouts[i];
                        this.GetAndProcessStakeoutApplication(roadStakeout, CreateStakeoutParameters, CreateRoadStakeoutResult);
                    }
                }

                var pointLevelStakeouts = hexagonLandXMLApplicationResults.ApplicationLevelStakeout;
                if (pointLevelStakeouts != null)
                {
                    for (int i = 0; i < pointLevelStakeouts.Length; i++)
                    {
                        var pointLevelStakeout = pointLevelStakeouts[i];
                        // Level stakeouts have no reference geometry, so no parameter factory is
                        // passed.
                        this.GetAndProcessStakeoutApplication(pointLevelStakeout, null, this.CreatePointLevelStakeoutResult);
                    }
                }
            }
        }

        /// <summary>
        /// Builds an arc parameter from the arc fields of a reference line. Returns null when the
        /// input is null or has no reference line type, so callers must handle a missing parameter.
        /// </summary>
        private IStakeoutParameter CreateStakeoutArcParameter(RefLineCommon refLineCommon)
        {
            if (string.IsNullOrEmpty(refLineCommon?.RefLineType))
            {
                return null;
            }

            var stakeoutArcParameter = new StakeoutArcParameter()
            {
                FeatureId = refLineCommon.RefLine_ID
            };

            ICoordinateReferenceSystem coordinateReferenceSystem = null;

            // One coordinate reference system is built per reference line and shared by every
            // position below. Start, mid and end positions therefore always use the same datum and
            // projection.
            coordinateReferenceSystem = CreateCoordinateReferenceSystem(refLineCommon.RefLineCoordinateGeodeticDatum,
                refLineCommon.RefLineCoordinateGridCoordinateSystem, refLineCommon.RefLineDatumKind,
                refLineCommon.RefLineDatumKindSpecified, refLineCommon.RefLineCoordinateGridProjection, refLineCommon.RefLineDatumProjectedZoneNameSpecified);

            stakeoutArcParameter.StartPointId = refLineCommon.RefLineArcStartPointID;

            // Each coordinate is passed with its Specified flag, so CreatePosition can tell an
            // absent value from a recorded zero.
            stakeoutArcParameter.StartPosition = this.CreatePosition(coordinateReferenceSystem,
                refLineCommon.RefLineArcStartPointEasting, refLineCommon.RefLineArcStartPointEastingSpecified,
                refLineCommon.RefLineArcStartPointNorthing, refLineCommon.RefLineArcStartPointNorthingSpecified, refLineCommon.RefLineArcStartPointOrthoHt, 
                refLineCommon.RefLineArcStartPointOrthoHtSpecified);

            stakeoutArcParameter.MidPointId = refLineCommon.RefLineArc2ndPointID;

            stakeoutArcParameter.MidPosition = this.CreatePosition(
                                coordinateReferenceSystem,
                                refLineCommon.RefLineArc2ndPointEasting, refLineCommon.RefLineArc2ndPointEastingSpecified,
                                refLineCommon.RefLineArc2ndPointNorthing, refLineCommon.RefLineArc2ndPointNorthingSpecified, refLineCommon.RefLineArc2ndPointOrthoHt,
                                refLineCommon.RefLineArc2ndPointOrthoHtSpecified);

            stakeoutArcParameter.EndPointId = refLineCommon.RefLineArcEndPointID;

            stakeoutArcParameter.EndPosition = this.CreatePosition(
                                coordinateReferenceSystem,
                                refLineCommon.RefLineArcEndPointEasting, refLineCommon.RefLineArcEndPointEastingSpecified,
                                refLineCommon.RefLineArcEndPointNorthing, refLineCommon.RefLineArcEndPointNorthingSpecified, refLineCommon.RefLineArcEndPointOrthoHt,
                                refLineCommon.RefLineArcEndPointOrthoHtSpecified);

            // Radius and length are set only when the file marks them as specified, so a missing
            // value leaves the property at its default instead of a zero distance. Both are
            // converted with the file's linear unit.
            if (refLineCommon.RefLineArcRadiusSpecified)
            {
                stakeoutArcParameter.Radius = refLineCommon.RefLineArcRadius.ToDistance(this.LinearUnit);
            }
            if (refLineCommon.RefLineLengthSpecified)
            {
                stakeoutArcParameter.Length = refLineCommon.RefLineLength.ToDistance(this.LinearUnit);
            }

            // Runs after all arc fields are filled, so the shared processing sees the complete
            // parameter.
            ProcessStakeoutParameter(refLineCommon, stakeoutArcParameter);

            return stakeoutArcParameter;
        }

        /// <summary>
        /// Builds a line segment parameter from the start and end fields of a reference line.
        /// Returns null when the input is null or has no reference line type.
        /// </summary>
        private IStakeoutParameter CreateStakeoutLineSegmentParameter(RefLineCommon refLineCommon)
        {
            if (string.IsNullOrEmpty(refLineCommon?.RefLineType))
            {
                return null;
            }

            // This check cannot fail after the guard above, so the final return null is reached
            // only through that guard.
            if (!refLineCommon.RefLineType.IsNullOrEmpty())
            {
                var stakeoutLineSegmentParameter = new StakeoutLineSegmentParameter()
                {
                    FeatureId = refLineCommon.RefLine_ID
                };

                ICoordinateReferenceSystem coordinateReferenceSystem = null;

                coordinateReferenceSystem = CreateCoordinateReferenceSystem(refLineCommon.RefLineCoordinateGeodeticDatum,
                    refLineCommon.RefLineCoordinateGridCoordinateSystem, refLineCommon.RefLineDatumKind,
                    refLineCommon.RefLineDatumKindSpecified, refLineCommon.RefLineCoordinateGridProjection, refLineCommon.RefLineDatumProjectedZoneNameSpecified);

                stakeoutLineSegmentParameter.StartPointId = refLineCommon.RefLineStartPointID;

                stakeoutLineSegmentParameter.StartPosition = this.CreatePosition(coordinateReferenceSystem,
                    refLineCommon.RefLineStartPointEast, refLineCommon.RefLineStartPointEastSpecified,
                    refLineCommon.RefLineStartPointNorth, refLineCommon.RefLineStartPointNorthSpecified, refLineCommon.RefLineStartPointOrthoHeight, 
                    refLineCommon.RefLineStartPointOrthoHeightSpecified);

                stakeoutLineSegmentParameter.EndPointId = refLineCommon.RefLineEndPointID;

                stakeoutLineSegmentParameter.EndPosition = this.CreatePosition(
                    coordinateReferenceSystem,
                    refLineCommon.RefLineEndPointEast, refLineCommon.RefLineEndPointEastSpecified,
                    refLineCommon.RefLineEndPointNorth, refLineCommon.RefLineEndPointNorthSpecified, refLineCommon.RefLineEndPointOrthoHeight, 
                    refLineCommon.RefLineEndPointOrthoHeightSpecified);

                if (refLineCommon.RefLineLengthSpecified)
                {
                    stakeoutLineSegmentParameter.Length = refLineCommon.RefLineLength.ToDistance(this.LinearUnit);
                }
                if (refLineCommon.RefLineAzimuthSpecified)
                {
                    // The azimuth is converted with the file's angular unit.
                    stakeoutLineSegmentParameter.Azimuth = refLineCommon.RefLineAzimuth.ToAngle(this.AngularUnit);
                }
                if (refLineCommon.RefLineSlopeSpecified)
                {
                    // The slope is copied without unit conversion.
#if OTHER_DOMAIN_VERSION // StakeoutLineSegmentParameter.Slope stands in no part
                    stakeoutLineSegmentParameter.Slope = refLineCommon.RefLineSlope;
#endif
                }

                // Runs after all segment fields are filled, so the shared processing sees the
                // complete parameter.
                ProcessStakeoutParameter(refLineCommon, stakeoutLineSegmentParameter);

                return stakeoutLineSegmentParameter;
            }

            return null;
        }

        /// <summary>
        /// Chooses the parameter kind from the reference line type. Null input and an empty type
        /// both give null, which GetAndProcessStakeoutApplication receives as "no parameter".
        /// </summary>
        private IStakeoutParameter CreateStakeoutParameters(RefLineCommon refLineCommon)
        {
            if (refLineCommon == null)
            {
                return null;
            }

            string featureType = refLineCommon.RefLineType;

            if (string.IsNullOrEmpty(featureType))
            {
                return null;
            }

            // The type string is compared by exact, case-sensitive equality with the site, line
            // and arc type values. A type that matches none of them yields null, not an error.
            if (featureType == this.SiteFeatureType)
            {
                return CreateStakeoutReferenceFeatureParameter(refLineCommon);
            }
            else if (featureType == this.LineFeatureType)
            {
                return CreateStakeoutLineSegmentParameter(refLineCommon);
            }
            else if (featureType == this.ArcFeatureType)
            {
                return CreateStakeoutArcParameter(refLineCommon);
            }

            return null;
        }

        /// <summary>
        /// Overload used as the parameter factory for application results. A reference line type
        /// goes to the RefLineCommon overload. A road runner road result goes to its own overload.
        /// Any other application type gives null.
        /// </summary>
        private IStakeoutParameter CreateStakeoutParameters(ApplicationType applicationType)
        {
            // The RefLineCommon check must stay ahead of the road check, so that an object
            // matching both is treated as a reference line.
            var referenceLine = applicationType as RefLineCommon;

            if (referenceLine != null)
            {
                return this.CreateStakeoutParameters(referenceLine);
            }

            var roadRole = applicationType as HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad;
            if (roadRole != null)
            {
                return this.CreateStakeoutParameters(roadRole);
            }

            return null;
        }
    }
}
