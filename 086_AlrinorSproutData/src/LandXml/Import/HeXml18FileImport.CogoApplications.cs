namespace Alrinor.Sprout.Data.LandXml.Import {
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Data.LandXml.Base;
    using Alrinor.Sprout.Data.LandXml.HeXml.V18;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Cogo.Applications;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Dom.CoordinateSystems;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Geomatics.Math;
    using Alrinor.Sprout.Math.Units;

    internal sealed partial class HeXml18FileImport : LandXml12FileImport {
        /// <summary>
        /// Builds a bearing-bearing intersection from a hidden-point record. It returns null if the
        /// record or either aux point is missing, so the caller skips the application.
        /// </summary>
        private ICogoParameter CreateDoubleBearingCogoParameter(HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint applicationGPSHiddenPoint) {
            if (applicationGPSHiddenPoint == null) {
                return null;
            }

            var point1 = GetTechnicalPoint(applicationGPSHiddenPoint.GPSHiddenPointAuxPoint1);

            if (point1 == null) {
                return null;
            }

            var point2 = GetTechnicalPoint(applicationGPSHiddenPoint.GPSHiddenPointAuxPoint2);

            if (point2 == null) {
                return null;
            }

            var bearingPoint1 = GetTechnicalPoint(applicationGPSHiddenPoint.GPSHiddenPointBearingPoint1);
            var bearingPoint2 = GetTechnicalPoint(applicationGPSHiddenPoint.GPSHiddenPointBearingPoint2);

            var cogoIntersection = new CogoIntersectionParameter {
                DistanceKind = CogoDistanceKind.Slope,
#if OTHER_DOMAIN_VERSION
                ElevationBasedReductionEnabled = true
#endif
            };

            // An explicit bearing wins over one derived from the bearing point. If neither is
            // present, the bearing stays unset, and the DoubleBearing method is still chosen
            // below.
            if (applicationGPSHiddenPoint.GPSHiddenPointBearing1Specified) {
                cogoIntersection.Bearing1 = applicationGPSHiddenPoint.GPSHiddenPointBearing1.ToAngle(AngularUnit);
            } else if (bearingPoint1 != null) {
                // The azimuth runs from aux point 1 toward its bearing point, so swapping the
                // arguments would reverse the direction.
                cogoIntersection.Bearing1 = Numerics.ComputeAzimuth(point1.Position, bearingPoint1.Position);
            }

            if (applicationGPSHiddenPoint.GPSHiddenPointBearing2Specified) {
                cogoIntersection.Bearing2 = applicationGPSHiddenPoint.GPSHiddenPointBearing2.ToAngle(AngularUnit);
            } else if (bearingPoint2 != null) {
                cogoIntersection.Bearing2 = Numerics.ComputeAzimuth(point2.Position, bearingPoint2.Position);
            }

            // The four-point method is chosen only when both bearing points resolve. It pairs each
            // aux point with its own bearing point, so Point2 here is bearingPoint1, not point2.
            if (bearingPoint1 != null && bearingPoint2 != null) {
                cogoIntersection.Method = CogoIntersectionMethod.FourPoint;
                cogoIntersection.Point1 = point1;
                cogoIntersection.Point2 = bearingPoint1;
                cogoIntersection.Point3 = point2;
                cogoIntersection.Point4 = bearingPoint2;
            } else {
                cogoIntersection.Method = CogoIntersectionMethod.BearingAndBearing;
                cogoIntersection.Point1 = point1;
                cogoIntersection.Point2 = point2;
            }

            ProcessHeightCalculationParameters(applicationGPSHiddenPoint, cogoIntersection);

            return cogoIntersection;
        }

        /// <summary>
        /// Builds a distance-distance intersection from a hidden-point record. It returns null when
        /// an aux point or either horizontal distance cannot be obtained.
        /// </summary>
        private ICogoParameter CreateDoubleDistanceCogoParameter(HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint applicationGPSHiddenPoint) {
            if (applicationGPSHiddenPoint == null) {
                return null;
            }

            var point1 = GetTechnicalPoint(applicationGPSHiddenPoint.GPSHiddenPointAuxPoint1);

            if (point1 == null) {
                return null;
            }

            var point2 = GetTechnicalPoint(applicationGPSHiddenPoint.GPSHiddenPointAuxPoint2);

            if (point2 == null) {
                return null;
            }

            var cogoIntersection = new CogoIntersectionParameter {
                DistanceKind = CogoDistanceKind.Slope,
                Method = CogoIntersectionMethod.DistanceAndDistance,
                Point1 = point1,
                Point2 = point2,
#if OTHER_DOMAIN_VERSION
                ElevationBasedReductionEnabled = true
#endif
            };

            // A stated horizontal distance takes precedence over slope plus zenith. If neither is
            // usable, the whole parameter is dropped, because a double-distance intersection
            // cannot be solved with only one distance.
            if (applicationGPSHiddenPoint.GPSHiddenPointHzDistance1Specified) {
                cogoIntersection.Distance1 = applicationGPSHiddenPoint.GPSHiddenPointHzDistance1.ToDistance(LinearUnit);
            } else if (applicationGPSHiddenPoint.GPSHiddenPointSlopeDistanceSpecified &&
                       applicationGPSHiddenPoint.GPSHiddenPointZenithAngle1Specified) {
                var slopeDistance1 = applicationGPSHiddenPoint.GPSHiddenPointSlopeDistance.ToDistance(LinearUnit);
                // Zenith angles are measured down from the vertical, so pi/2 minus zenith gives
                // the elevation angle, and cos(elevation) equals sin(zenith). For example, a 100 m
                // slope at a zenith of 60° has a 30° elevation and an 86.6 m product.
                var elevationAngle1 = Math.PI / 2 - applicationGPSHiddenPoint.GPSHiddenPointZenithAngle1.ToAngle(AngularUnit);

                cogoIntersection.Distance1 = slopeDistance1 * Math.Cos(elevationAngle1);
            } else {
                return null;
            }

            // The second distance follows the same order of choice as the first. Note that slope
            // distance 1 is read from the field without a numeric suffix.
            if (applicationGPSHiddenPoint.GPSHiddenPointHzDistance2Specified) {
                cogoIntersection.Distance2 = applicationGPSHiddenPoint.GPSHiddenPointHzDistance2.ToDistance(LinearUnit);
            } else if (applicationGPSHiddenPoint.GPSHiddenPointSlopeDist2Specified &&
                       applicationGPSHiddenPoint.GPSHiddenPointZenithAngle2Specified) {
                var slopeDistance2 = applicationGPSHiddenPoint.GPSHiddenPointSlopeDist2.ToDistance(LinearUnit);
                var elevationAngle2 = Math.PI / 2 - applicationGPSHiddenPoint.GPSHiddenPointZenithAngle2.ToAngle(AngularUnit);

                cogoIntersection.Distance2 = slopeDistance2 * Math.Cos(elevationAngle2);
            } else {
                return null;
            }

            // An empty side leaves Solution at its default, so the choice between the two
            // intersection points is not overridden.
            if (String.IsNullOrEmpty(applicationGPSHiddenPoint.GPSHiddenPointSide) == false) {
#if OTHER_DOMAIN_VERSION
                cogoIntersection.Solution = ToCogoIntersectionSolution(applicationGPSHiddenPoint.GPSHiddenPointSide);
#endif
            }

            ProcessHeightCalculationParameters(applicationGPSHiddenPoint, cogoIntersection);

            return cogoIntersection;
        }

        /// <summary>
        /// Groups results by application number. The parameter is created only the first time a
        /// number is seen, and every later call only appends a result to that existing application.
        /// </summary>
        private void GetAndProcessCogoApplication(ApplicationType applicationType, Func<ApplicationType, ICogoParameter> createCogoParameter, Func<ApplicationType, ICogoResult> createCogoResult) {
            // Records without an application number cannot be keyed, so they are ignored.
            if (String.IsNullOrEmpty(applicationType?.ApplicationNumber)) {
                return;
            }

            if (!CogoApplications.TryGetValue(applicationType.ApplicationNumber, out var cogoApplication)) {
                cogoApplication = new CogoApplication();

                if (applicationType.ApplicationStartDateTimeSpecified) {
                    // The start time is preferred, with the end time as a fallback. The kind is
                    // forced to Local, so the file's clock value is kept as-is rather than being
                    // converted.
                    cogoApplication.DateTime = DateTime.SpecifyKind(applicationType.ApplicationStartDateTime,
                                                                    DateTimeKind.Local);
                } else if (applicationType.ApplicationEndDateTimeSpecified) {
                    cogoApplication.DateTime = DateTime.SpecifyKind(applicationType.ApplicationEndDateTime,
                                                                    DateTimeKind.Local);
                }

                cogoApplication.Parameter = createCogoParameter?.Invoke(applicationType);

                // The application is not stored when no parameter could be built. Later records
                // with the same number will try again, and any result from this call is discarded.
                if (cogoApplication.Parameter == null) {
                    return;
                }

                CogoApplications.TryAdd(applicationType.ApplicationNumber, cogoApplication);
            }

            cogoApplication.Results.AddIfNotNull(createCogoResult?.Invoke(applicationType));
        }

        /// <summary>
        /// Copies the height data for both sides onto the parameter. Side 1 is fully processed
        /// before side 2 is started.
        /// </summary>
        private void ProcessHeightCalculationParameters(HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint applicationGPSHiddenPoint, ICogoCalculationParameter cogoCalculationParameter) {
#if OTHER_DOMAIN_VERSION
            cogoCalculationParameter.CalculationKind = ToCogoHeightCalculationKind(
                                                           applicationGPSHiddenPoint
                                                               .GPSHiddenPointHeightKind);
#endif

            var heightPoint1 = GetTechnicalPoint(applicationGPSHiddenPoint.GPSHiddenPointHeightPoint1);

            if (heightPoint1 != null) {
                cogoCalculationParameter.HeightPoint1 = heightPoint1;
            }

            // Slope measurements are used only when the kind is exactly "slope" (ordinal,
            // case-sensitive) and both slope and angle are present. Otherwise a plain height
            // difference is used, and if neither applies, the side is left unset.
            if (String.Equals(applicationGPSHiddenPoint.GPSHiddenPointVDistKind1, "slope") &&
                applicationGPSHiddenPoint.GPSHiddenPointVSlopeDist1Specified &&
                applicationGPSHiddenPoint.GPSHiddenPointVAngle1Specified) {
                cogoCalculationParameter.SlopeDistance1 =
                    applicationGPSHiddenPoint.GPSHiddenPointVSlopeDist1.ToDistance(LinearUnit);
#if OTHER_DOMAIN_VERSION
                cogoCalculationParameter.Angle1 =
                    applicationGPSHiddenPoint.GPSHiddenPointVAngle1.ToAngle(AngularUnit);
#endif
            } else if (applicationGPSHiddenPoint.GPSHiddenPointHDist1Specified) {
                cogoCalculationParameter.HeightDifference1 =
                    applicationGPSHiddenPoint.GPSHiddenPointHDist1.ToDistance(LinearUnit);
            }

            // For a free station, no instrument or target height is applied, so HeightOffset1
            // keeps whatever value the parameter already had. Otherwise, missing heights count as
            // 0. For example, an instrument at 1.60 and a target at 2.00 give an offset of -0.40.
            if (String.Equals(applicationGPSHiddenPoint.GPSHiddenPointHeightDiffKind, "freeStation") == false) {
                double instrumentHeight1 = 0.0, targetHeight1 = 0.0;

                if (applicationGPSHiddenPoint.GPSHiddenPointInstrumentHeight1Specified) {
                    instrumentHeight1 = applicationGPSHiddenPoint.GPSHiddenPointInstrumentHeight1.ToDistance(LinearUnit);
                }

                if (applicationGPSHiddenPoint.GPSHiddenPointTargetHeight1Specified) {
                    targetHeight1 = applicationGPSHiddenPoint.GPSHiddenPointTargetHeight1.ToDistance(LinearUnit);
                }

                cogoCalculationParameter.HeightOffset1 = instrumentHeight1 - targetHeight1;
            }

            var heightPoint2 = GetTechnicalPoint(applicationGPSHiddenPoint.GPSHiddenPointHeightPoint2);

            if (heightPoint2 != null) {
                cogoCalculationParameter.HeightPoint2 = heightPoint2;
            }

            if (String.Equals(applicationGPSHiddenPoint.GPSHiddenPointVDistKind2, "slope") &&
                applicationGPSHiddenPoint.GPSHiddenPointVSlopeDist2Specified &&
                applicationGPSHiddenPoint.GPSHiddenPointVAngle2Specified) {
                cogoCalculationParameter.SlopeDistance2 =
                    applicationGPSHiddenPoint.GPSHiddenPointVSlopeDist2.ToDistance(LinearUnit);
#if OTHER_DOMAIN_VERSION
                cogoCalculationParameter.Angle2 =
                    applicationGPSHiddenPoint.GPSHiddenPointVAngle2.ToAngle(AngularUnit);
#endif
            } else if (applicationGPSHiddenPoint.GPSHiddenPointHDist2Specified) {
                cogoCalculationParameter.HeightDifference2 =
                    applicationGPSHiddenPoint.GPSHiddenPointHDist2.ToDistance(LinearUnit);
            }

            // The early return skips only the side-2 offset. Height point 2 and the vertical data
            // for side 2 have already been set above.
            if (String.Equals(applicationGPSHiddenPoint.GPSHiddenPointHeightDiffKind, "freeStation")) {
                return;
            }

            double instrumentHeight2 = 0.0, targetHeight2 = 0.0;

            if (applicationGPSHiddenPoint.GPSHiddenPointInstrumentHeight2Specified) {
                instrumentHeight2 = applicationGPSHiddenPoint.GPSHiddenPointInstrumentHeight2.ToDistance(LinearUnit);
            }

            if (applicationGPSHiddenPoint.GPSHiddenPointTargetHeight2Specified) {
                targetHeight2 = applicationGPSHiddenPoint.GPSHiddenPointTargetHeight2.ToDistance(LinearUnit);
            }

            cogoCalculationParameter.HeightOffset2 = instrumentHeight2 - targetHeight2;
        }

        private Boolean IsCurrentTransformationSet(ITransformationSet transformationSet) {
            // This is an ordinal, case-sensitive name match, and two null names count as equal.
            return String.Equals(transformationSet.Name, TransformationSet.Name);
        }

#if OTHER_DOMAIN_VERSION
        private IEnumerable<LandXmlFileImport.CurveInfo> CreateParcelCurves(V12.CoordGeom c) {
            return CreateCurves(c, CoordGeomKind.Parcel);
        }
#endif

#if OTHER_DOMAIN_VERSION
        private IEnumerable<LandXmlFileImport.CurveInfo> CreatePlanFeatureCurves(V12.CoordGeom c) {
            return CreateCurves(c, CoordGeomKind.PlanFeature);
        }
#endif
    }
}
