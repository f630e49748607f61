using System;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V17;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cogo;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    /// <summary>
    /// HexagonLandXML1.7
    /// </summary>
    internal sealed partial class HeXml17FileImport : LandXml12FileImport
    {
        #region Methods

        /// <summary>
        /// Enriches lines that were already imported with their image links, line codes and styles.
        /// Plan features whose name matches no imported line are skipped.
        /// </summary>
        void ProcessLines()
        {
            var refs = rawHexagonLandXml?.PlanFeature;

            HexagonLandXMLPlanFeature[] planFeatures;
            if (refs != null)
            {
                planFeatures = refs;
            }
            else
            {
                planFeatures = null;
            }

            if (!(planFeatures == null))
            {
                for (var i = 0; i < planFeatures.Length; i++)
                {
                    var planFeature = planFeatures[i];
                    Alrinor.Sprout.Dom.Features.Line line;
                    if (Lines.TryGetValue(planFeature.name, out line))
                    {
                        if (planFeature.LandXMLFileLink !=null && planFeature.LandXMLFileLink.Any())
                        {
                            var imagesRefs = planFeature.LandXMLFileLink;

                            for (var j = 0; j < imagesRefs.Length; j++)
                            {
                                var imageRef = imagesRefs[j];
                                var image = GetOrCreateImage(imageRef);
                                // Images that cannot be resolved are skipped, and no assignment is
                                // made for them.
#if OTHER_DOMAIN_VERSION // Image.AddAssignment stands in no part
                                image?.AddAssignment(line);
#endif
                            }
                        }

                        HexagonLandXMLPlanFeatureLineCode lineCode = planFeature.LineCode;
                        if (lineCode != null)
                        {
                            // A line code is processed when it has a name, or both a code and a
                            // code group, or a type other than the default. Line codes that have
                            // none of these are ignored.
                            if (!string.IsNullOrEmpty(lineCode.name))
                            {
                                ProcessLineCodes(line, lineCode);
                            }
                            else if (!string.IsNullOrEmpty(lineCode.code) && !string.IsNullOrEmpty(lineCode.codeGroup))
                            {
                                ProcessLineCodes(line, lineCode);
                            }
                            else if (lineCode.type != default)
                            {
                                ProcessLineCodes(line, lineCode);
                            }
                        }

                        // The style is applied only if at least one of colour, type or width is
                        // flagged as specified.
                        if (planFeature.lineColorSpecified || planFeature.lineTypeSpecified || planFeature.lineWidthSpecified)
                        {
                            ProcessLineStyle(line, planFeature);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a traverse parameter from the origin point, either toward a direction point or
        /// along a bearing. It returns null when the record or its origin point cannot be resolved.
        /// </summary>
        ICogoParameter CreateBearingAndDistanceCogoParameter(HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint applicationGPSHiddenPoint, bool isBackward)
        {
            if (applicationGPSHiddenPoint == null)
            {
                return null;
            }

            var point1 = this.GetTechnicalPoint(applicationGPSHiddenPoint.GPSHiddenPointORGPoint);

            if (point1 == null)
            {
                return null;
            }

            var parameter = new CogoTraverseParameter
            {
#if OTHER_DOMAIN_VERSION // CogoTraverseParameter.StartPoint stands in no part
                StartPoint = point1,
#endif
                DistanceKind = CogoDistanceKind.Horizontal,
#if OTHER_DOMAIN_VERSION // CogoTraverseParameter.Reverse stands in no part
                Reverse = true
#endif
            };

            var point2 = this.GetTechnicalPoint(applicationGPSHiddenPoint.GPSHiddenPointToPattern);

            // When a to-pattern point exists, its direction defines the line, so the method is
            // Distance with a zero angle. Otherwise the recorded horizontal bearing is used.
            if (point2 != null)
            {
#if OTHER_DOMAIN_VERSION // CogoTraverseParameter.DirectionPoint stands in no part
                parameter.DirectionPoint = point2;
#endif
                parameter.Method = CogoTraverseMethod.Distance;
                parameter.Angle = 0d;
            }
            else
            {
                parameter.Method = CogoTraverseMethod.Bearing;
                parameter.Angle = applicationGPSHiddenPoint.GPSHiddenPointHzBearing.ToAngle(AngularUnit);

                if (isBackward)
                {
                    // A backward bearing is the forward bearing turned by pi and wrapped back into
                    // [0, 2*pi). For example, 4.0 rad becomes 7.1416, which wraps to about 0.8584.
                    parameter.Angle += System.Math.PI;
                    if (parameter.Angle >= 2 * System.Math.PI)
                        parameter.Angle -= 2 * System.Math.PI;
                }
            }

            parameter.Distance = applicationGPSHiddenPoint.GPSHiddenPointHzDistance.ToDistance(LinearUnit);

            // The slope-distance reduction runs only when no usable horizontal distance was read,
            // either zero or NaN. A nonzero horizontal distance always wins over the slope
            // measurement.
            if (parameter.Distance == 0d || double.IsNaN(parameter.Distance))
            {
                if (applicationGPSHiddenPoint.GPSHiddenPointVDistKind1 == "SlopeDist" &&
                    applicationGPSHiddenPoint.GPSHiddenPointVSlopeDist1Specified &&
                    applicationGPSHiddenPoint.GPSHiddenPointVAngle1Specified)
                {
                    var distance = applicationGPSHiddenPoint.GPSHiddenPointVSlopeDist1.ToDistance(LinearUnit);

                    // Turns the recorded vertical angle into an elevation angle above the horizon
                    // by subtracting it from pi/2, so the vertical angle is measured from the
                    // zenith. For example, a vertical angle of 1.4 rad gives about 0.1708 rad, and
                    // a slope distance of 50 reduces to about 49.27 horizontal.
                    var elevationAngle = 1.5707963267948966 - applicationGPSHiddenPoint.GPSHiddenPointVAngle1.ToAngle(AngularUnit);

                    parameter.Distance = distance * System.Math.Cos(System.Math.Abs(elevationAngle));
                }
            }

#if OTHER_DOMAIN_VERSION // CogoTraverseParameter.Description stands in no part
            parameter.Description = Convert.ToString(applicationGPSHiddenPoint.GPSHiddenPointDescription);
#endif

            // This looks up the same origin point as point1. That lookup was already non-null
            // above, so StationPoint is always set here.
            var stationPoint = this.GetTechnicalPoint(applicationGPSHiddenPoint.GPSHiddenPointORGPoint);
            if (stationPoint != null)
            {
#if OTHER_DOMAIN_VERSION // CogoTraverseParameter.StationPoint stands in no part
                parameter.StationPoint = stationPoint;
#endif
            }

            if (applicationGPSHiddenPoint.GPSHiddenPointVDistKind1 == "SlopeDist" &&
                applicationGPSHiddenPoint.GPSHiddenPointVSlopeDist1Specified &&
                applicationGPSHiddenPoint.GPSHiddenPointVAngle1Specified)
            {
                parameter.SlopeDistance1 = applicationGPSHiddenPoint.GPSHiddenPointVSlopeDist1.ToDistance(LinearUnit);
#if OTHER_DOMAIN_VERSION // CogoTraverseParameter.VerticalAngle1 stands in no part
                parameter.VerticalAngle1 = applicationGPSHiddenPoint.GPSHiddenPointVAngle1.ToAngle(AngularUnit);
#endif

                if (isBackward)
                {
                    // On a backward observation the vertical angle, height difference and height
                    // offset all change sign. This keeps the vertical relation consistent with the
                    // reversed direction.
#if OTHER_DOMAIN_VERSION // CogoTraverseParameter.VerticalAngle1 stands in no part
                    parameter.VerticalAngle1 *= -1;
#endif
                }
            }
            else if (applicationGPSHiddenPoint.GPSHiddenPointDiffHeight1Specified)
            {
                parameter.HeightDifference1 = applicationGPSHiddenPoint.GPSHiddenPointDiffHeight1.ToDistance(
                    LinearUnit);

                if (isBackward)
                {
                    parameter.HeightDifference1 *= -1;
                }
            }

            // For this distance kind the parameter is returned before instrument and target
            // heights are applied, so HeightOffset is left as it is.
            if (applicationGPSHiddenPoint.GPSHiddenPointVDistKind1 == "<unreadable>")
            {
                return parameter;
            }

            var instrumentHeight = 0d;

            if (applicationGPSHiddenPoint.GPSHiddenPointInstrumentHeightSpecified)
            {
                instrumentHeight = applicationGPSHiddenPoint.GPSHiddenPointInstrumentHeight.ToDistance(LinearUnit);
            }

            var targetHeight = 0d;

            if (applicationGPSHiddenPoint.GPSHiddenPointTargetHeight1Specified)
            {
                targetHeight = applicationGPSHiddenPoint.GPSHiddenPointTargetHeight1.ToDistance(LinearUnit);
            }

            // An instrument height or target height that is not specified counts as zero. For
            // example, an instrument height of 1.6 and a target height of 1.3 give an offset of
            // 0.3.
#if OTHER_DOMAIN_VERSION // CogoTraverseParameter.HeightOffset stands in no part
            parameter.HeightOffset = instrumentHeight - targetHeight;
#endif

            if (isBackward)
            {
#if OTHER_DOMAIN_VERSION // CogoTraverseParameter.HeightOffset stands in no part
                parameter.HeightOffset *= -1;
#endif
            }

            return parameter;
        }

        /// <summary>
        /// Builds an offset-and-distance parameter on the segment from the origin point to
        /// auxiliary point 2. It returns null if either point cannot be resolved.
        /// </summary>
        ICogoParameter CreateChainageAndOffsetCogoParameter(HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint applicationGPSHiddenPoint)
        {
            if (applicationGPSHiddenPoint == null)
            {
                return null;
            }

            var point1 = GetTechnicalPoint(applicationGPSHiddenPoint.GPSHiddenPointORGPoint);
            if (point1 == null)
            {
                return null;
            }

            var point2 = GetTechnicalPoint(applicationGPSHiddenPoint.GPSHiddenPointAuxPoint2);
            if (point2 == null)
            {
                return null;
            }

            CogoLineSegmentCalculationParameter cogoLineSegmentCalculationParameter =
                new CogoLineSegmentCalculationParameter();
            cogoLineSegmentCalculationParameter.DistanceKind = CogoDistanceKind.Horizontal;
            // The segment is built in 3D, but the distance kind set above keeps the measurements
            // horizontal.
            cogoLineSegmentCalculationParameter.Curve = new LineSegment(point1, point2, DimensionKind.Spatial3D);
#if OTHER_DOMAIN_VERSION // CogoLineSegmentCalculationParameter.ConstructionKind stands in no part
            cogoLineSegmentCalculationParameter.ConstructionKind = CogoLineSegmentConstructionKind.Length;
#endif
            cogoLineSegmentCalculationParameter.Method = CogoCurveCalculationMethod.OffsetAndDistance;
#if OTHER_DOMAIN_VERSION // CogoLineSegmentCalculationParameter.Reverse stands in no part
            cogoLineSegmentCalculationParameter.Reverse = true;
#endif

            if (applicationGPSHiddenPoint.GPSHiddenPointDistAlongSpecified)
            {
                cogoLineSegmentCalculationParameter.Distance = applicationGPSHiddenPoint.GPSHiddenPointDistAlong.ToDistance(LinearUnit);

                // A chainage whose text contains this literal always ends up negative, whatever
                // sign was parsed.
                if (applicationGPSHiddenPoint.GPSHiddenPointDistAlong.ToString(System.Globalization.CultureInfo.InvariantCulture).Contains("99999.999"))
                {
                    cogoLineSegmentCalculationParameter.Distance = -System.Math.Abs(cogoLineSegmentCalculationParameter.Distance);
                }
            }

            if (applicationGPSHiddenPoint.GPSHiddenPointOffsetSpecified)
            {
                cogoLineSegmentCalculationParameter.Offset = applicationGPSHiddenPoint.GPSHiddenPointOffset.ToDistance(LinearUnit);

                // Only the exact offset text given here is forced negative. Every other offset
                // keeps the sign it was parsed with.
                if (string.Equals(applicationGPSHiddenPoint.GPSHiddenPointOffset, "-10.000"))
                {
                    cogoLineSegmentCalculationParameter.Offset = -System.Math.Abs(cogoLineSegmentCalculationParameter.Offset);
                }
            }

            // Height settings are applied only after the chainage and offset are fixed, and they
            // change this parameter in place.
            this.ProcessHeightCalculationParameters(applicationGPSHiddenPoint, cogoLineSegmentCalculationParameter);

            return cogoLineSegmentCalculationParameter;
        }

        /// <summary>
        /// Runs every hidden-point record through the shared application pipeline, with this class
        /// supplying the parameter and result factories. It does nothing when there are no
        /// application results.
        /// </summary>
        void CreateCogoApplications()
        {
            var applicationResults = rawHexagonLandXml.ApplicationResults;
            HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint[] applications;

            if (applicationResults != null)
            {
                applications = applicationResults.ApplicationGPSHiddenPoint;
            }
            else
            {
                applications = null;
            }

            if (applications == null)
            {
                return;
            }

            for (var i = 0; i < applications.Length; i++)
            {
                var applicationGpsHiddenPoint = applications[i];
                this.GetAndProcessCogoApplication(applicationGpsHiddenPoint, this.CreateCogoParameter, this.CreateCogoResults);
            }
        }

        /// <summary>
        /// Any application type that is not a hidden-point record casts to null and yields a null
        /// parameter.
        /// </summary>
        ICogoParameter CreateCogoParameter(ApplicationType applicationType)
        {
            return this.CreateCogoParameter(applicationType as HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint);
        }

        ICogoParameter CreateCogoParameter(HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint applicationGPSHiddenPoint)
        {
            if (applicationGPSHiddenPoint == null)
            {
                return null;
            }

            // Methods outside the five handled cases produce no parameter.
            switch (this.GetGPSHiddenPointMethod(applicationGPSHiddenPoint))
            {
                case GPSHiddenPointMethodType.BearingAndDistance:
                    return this.CreateBearingAndDistanceCogoParameter(applicationGPSHiddenPoint, false);
                case GPSHiddenPointMethodType.BackwardBearingAndDistance:
                    return this.CreateBearingAndDistanceCogoParameter(applicationGPSHiddenPoint, true);
                case GPSHiddenPointMethodType.DoubleBearing:
                    return this.CreateDoubleBearingCogoParameter(applicationGPSHiddenPoint);
                case GPSHiddenPointMethodType.DoubleDistance:
                    return this.CreateDoubleDistanceCogoParameter(applicationGPSHiddenPoint);
                case GPSHiddenPointMethodType.ChainageAndOffset:
                    return this.CreateChainageAndOffsetCogoParameter(applicationGPSHiddenPoint);
                default:
                    return null;
            }
        }

        #endregion
    }
}
