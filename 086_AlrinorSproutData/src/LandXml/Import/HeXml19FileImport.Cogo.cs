using System;
using System.Collections.Generic;

using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Math.Units;

using Math = System.Math;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml19FileImport : LandXml12FileImport
    {
        private ICogoParameter CreateChainageAndOffsetCogoParameter(HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint applicationGPSHiddenPoint)
        {
            if (applicationGPSHiddenPoint == null) return null;

            TechnicalPoint point1 = null;

            point1 = GetTechnicalPoint(applicationGPSHiddenPoint.GPSHiddenPointBasePoint1);

            // Both base points are required; if either is missing, no parameter is built.
            if (point1 == null) return null;

            TechnicalPoint point2 = null;

            point2 = GetTechnicalPoint(applicationGPSHiddenPoint.GPSHiddenPointBasePoint2);

            if (point2 == null) return null;

            // geometry
            var geometry = new CogoLineSegmentCalculationParameter
                               {
                                   DistanceKind = CogoDistanceKind.Horizontal,
#if OTHER_DOMAIN_VERSION // CogoLineSegmentCalculationParameter.Geometry
                                   Geometry =
                                       new LineSegment(point1, point2, DimensionKind.Horizontal)
#endif
                               };
            // The line is defined by the two base points, and the hidden point is placed by
            // distance along it plus an offset.
#if OTHER_DOMAIN_VERSION // CogoLineSegmentCalculationParameter.LineSegmentMethod
            geometry.LineSegmentMethod = CogoLineSegmentConstructionKind.ByPoints;
#endif
            geometry.Method = CogoCurveCalculationMethod.Distance;
#if OTHER_DOMAIN_VERSION // CogoLineSegmentCalculationParameter.IsConstruction
            geometry.IsConstruction = true;
#endif
            var result = geometry;

            // When no chainage is given, the distance keeps its default value.
            if (applicationGPSHiddenPoint.GPSHiddenPointChainageSpecified)
            {
                result.Distance = applicationGPSHiddenPoint.GPSHiddenPointChainage.ToDistance(LinearUnit);

                if (string.Equals(applicationGPSHiddenPoint.GPSHiddenPointChainageDirection, "")) result.Distance = -System.Math.Abs(result.Distance);
            }

            if (applicationGPSHiddenPoint.GPSHiddenPointOffsetSpecified)
            {
                result.Offset = applicationGPSHiddenPoint.GPSHiddenPointOffset.ToDistance(LinearUnit);

                if (string.Equals(applicationGPSHiddenPoint.GPSHiddenPointOffsetDirection, "")) result.Offset = -System.Math.Abs(result.Offset);
            }

            // Height parameters are applied after the plan geometry is complete.
            ProcessHeightCalculationParameters(applicationGPSHiddenPoint, result);
            return result;
        }

        private void CreateCogoApplications()
        {
            IEnumerable<HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint> applications = null;

            var applicationResults = (HexagonLandXMLApplicationResults)rawHexagonLandXml.Apps;

            if (applicationResults != null)
            {
                applications = applicationResults.ApplicationGPSHiddenPoint;
            }

            if (applications == null) return;

            // The cast requires the collection to be an array.
            var applicationArr = (HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint[]) applications;

            for (var i = 0; i < applicationArr.Length; i++)
            {
                var application = applicationArr[i];

                GetAndProcessCogoApplication(application, CreateCogoParameter, CreateCogoResults);
            }
        }

        /// <summary>
        /// Only hidden-point applications are handled; any other type yields null and is therefore
        /// skipped.
        /// </summary>
        private ICogoParameter CreateCogoParameter(ApplicationType applicationType)
        {
            switch (applicationType)
            {
                case HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint applicationGPSHiddenPoint:
                    {
                        return CreateCogoParameter(applicationGPSHiddenPoint);
                    }

                default:
                    return null;
            }
        }

        private ICogoParameter CreateCogoParameter(HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint applicationGPSHiddenPoint)
        {
            if (applicationGPSHiddenPoint == null) return null;

            // Without a method there is no way to choose a construction, so the application is
            // skipped.
            if (!applicationGPSHiddenPoint.GPSHiddenPointMethodSpecified) return null;

            switch (applicationGPSHiddenPoint.GPSHiddenPointMethod)
            {
                case GPSHiddenPointMethodType.BearingAndDistance:
                    {
                        // The flag selects the backward variant of bearing and distance.
                        return CreateBearingAndDistanceCogoParameter(applicationGPSHiddenPoint, false);
                    }
                case GPSHiddenPointMethodType.BackwardBearingAndDistance:
                    {
                        return CreateBearingAndDistanceCogoParameter(applicationGPSHiddenPoint, true);
                    }
                case GPSHiddenPointMethodType.DoubleBearing:
                    {
                        return CreateDoubleBearingCogoParameter(applicationGPSHiddenPoint);
                    }
                case GPSHiddenPointMethodType.DoubleDistance:
                    {
                        return CreateDoubleDistanceCogoParameter(applicationGPSHiddenPoint);
                    }
                case GPSHiddenPointMethodType.ChainageAndOffset:
                    {
                        return CreateChainageAndOffsetCogoParameter(applicationGPSHiddenPoint);
                    }
                default:
                    return null;
            }
        }

        private ICogoResult CreateCogoResults(HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint applicationGPSHiddenPoint)
        {
            if (applicationGPSHiddenPoint == null) return null;

            var point = GetTechnicalPoint(applicationGPSHiddenPoint.GPSHiddenPointID);

            // Without a matching target point no result is produced, though the application itself
            // may still be kept.
            if (point == null) return null;

            // The computed point is marked hidden and stored back under its ID, replacing any
            // earlier entry for that ID.
            point.PointRole = PointRole.Hidden;

            TechnicalPoints[applicationGPSHiddenPoint.GPSHiddenPointID] = point;

            // Create the point results.
            var result = new CogoPointResult();

#if OTHER_DOMAIN_VERSION // CogoPointResult.Point
            result.Point = point;
#endif

            return result;
        }

        private ICogoResult CreateCogoResults(ApplicationType applicationType)
        {
            switch (applicationType)
            {
                case HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint applicationGPSHiddenPoint:
                    {
                        return CreateCogoResults(applicationGPSHiddenPoint);
                    }

                default:
                    return null;
            }
        }

        private ICogoParameter CreateDoubleBearingCogoParameter(HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint applicationGPSHiddenPoint)
        {
            if (applicationGPSHiddenPoint == null) return null;

            TechnicalPoint point1 = null;

            point1 = GetTechnicalPoint(applicationGPSHiddenPoint.GPSHiddenPointBasePoint1);

            if (point1 == null) return null;

            TechnicalPoint point2 = null;

            point2 = GetTechnicalPoint(applicationGPSHiddenPoint.GPSHiddenPointBasePoint2);

            if (point2 == null) return null;

            // Bearing points are optional here, unlike the base points, so a null result is
            // allowed.
            var point3 = GetTechnicalPoint(applicationGPSHiddenPoint.GPSHiddenPointBearingPoint1);

            var point4 = GetTechnicalPoint(applicationGPSHiddenPoint.GPSHiddenPointBearingPoint2);

            // geometry
            var result = new CogoIntersectionParameter();

            result.DistanceKind = CogoDistanceKind.Horizontal;

#if OTHER_DOMAIN_VERSION // CogoIntersectionParameter.IsConstruction
            result.IsConstruction = true;
#endif

            if (applicationGPSHiddenPoint.GPSHiddenPointBearing1Specified)
            {
                result.Bearing1 = applicationGPSHiddenPoint.GPSHiddenPointBearing1.ToAngle(AngularUnit);
            }
            else if (point3 != null)
            {
                // An explicit bearing takes priority. Without one, the azimuth runs from base
                // point 1 toward its bearing point, and with neither, the bearing is left unset.
                result.Bearing1 = Numerics.ComputeAzimuth(point1.Position, point3.Position);
            }

            if (applicationGPSHiddenPoint.GPSHiddenPointBearing2Specified)
            {
                result.Bearing2 = applicationGPSHiddenPoint.GPSHiddenPointBearing2.ToAngle(AngularUnit);
            }
            else if (point4 != null)
            {
                result.Bearing2 = Numerics.ComputeAzimuth(point2.Position, point4.Position);
            }

            // Bearing points are used only when both exist; with just one, the bearings alone
            // define the intersection.
            if (point3 != null && point4 != null)
            {
                result.Method = CogoIntersectionMethod.BearingPointBearingPoint;

                result.Point1 = point1;

                result.Point2 = point3;

                // The points alternate base and bearing point, so each line runs from a base point
                // through its own bearing point.
                result.Point3 = point2;

                result.Point4 = point4;
            }
            else
            {
                result.Method = CogoIntersectionMethod.BearingBearing;

                result.Point1 = point1;

                result.Point2 = point2;
            }

            ProcessHeightCalculationParameters(applicationGPSHiddenPoint, result);
            return result;
        }

        private ICogoParameter CreateDoubleDistanceCogoParameter(HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint applicationGPSHiddenPoint)
        {
            if (applicationGPSHiddenPoint == null) return null;

            TechnicalPoint point1 = null;

            point1 = GetTechnicalPoint(applicationGPSHiddenPoint.GPSHiddenPointBasePoint1);

            if (point1 == null) return null;

            TechnicalPoint point2 = null;

            point2 = GetTechnicalPoint(applicationGPSHiddenPoint.GPSHiddenPointBasePoint2);

            if (point2 == null) return null;

            // geometry
            var result = new CogoIntersectionParameter();

            result.DistanceKind = CogoDistanceKind.Horizontal;

            result.Method = CogoIntersectionMethod.DistanceDistance;

            result.Point1 = point1;

            result.Point2 = point2;

#if OTHER_DOMAIN_VERSION // CogoIntersectionParameter.IsConstruction
            result.IsConstruction = true;
#endif

            if (applicationGPSHiddenPoint.GPSHiddenPointHzDistance1Specified)
            {
                result.Distance1 = applicationGPSHiddenPoint.GPSHiddenPointHzDistance1.ToDistance(LinearUnit);
            }
            else if (applicationGPSHiddenPoint.GPSHiddenPointElevationAngle1Specified && applicationGPSHiddenPoint.GPSHiddenPointSlopeDist1Specified)
            {
                var num1 = applicationGPSHiddenPoint.GPSHiddenPointSlopeDist1.ToDistance(LinearUnit);

                // The elevation angle is turned into a zenith angle (a quarter turn minus
                // elevation), so sine of the zenith gives the horizontal part of the slope
                // distance. A slope of 10 at 30° elevation gives a zenith of 60° and 10 × 0.866 =
                // 8.66.
                var num2 = 1.5707963267948966 - applicationGPSHiddenPoint.GPSHiddenPointElevationAngle1.ToAngle(AngularUnit);

                // Taking the absolute value keeps the distance non-negative when the elevation is
                // negative: a slope of 10 at −30° gives a zenith of 120° and still yields 8.66.
                result.Distance1 = num1 * System.Math.Sin(System.Math.Abs(num2));
            }
            else
            {
                // A measured horizontal distance is preferred; without it, both slope distance and
                // elevation angle are needed, otherwise no parameter is built and the application
                // is dropped.
                return null;
            }

            if (applicationGPSHiddenPoint.GPSHiddenPointHzDistance2Specified)
            {
                result.Distance2 = applicationGPSHiddenPoint.GPSHiddenPointHzDistance2.ToDistance(LinearUnit);
            }
            else if (applicationGPSHiddenPoint.GPSHiddenPointSlopeDist2Specified && applicationGPSHiddenPoint.GPSHiddenPointElevationAngle2Specified)
            {
                var num3 = applicationGPSHiddenPoint.GPSHiddenPointSlopeDist2.ToDistance(LinearUnit);

                // This is the same zenith conversion as for the first distance, so the second
                // distance is also horizontal.
                var num4 = 1.5707963267948966 - applicationGPSHiddenPoint.GPSHiddenPointElevationAngle2.ToAngle(AngularUnit);

                result.Distance2 = num3 * System.Math.Sin(System.Math.Abs(num4));
            }
            else
            {
                // The second distance is missing, so the whole calculation is abandoned rather
                // than kept with only one distance.
                return null;
            }

            // The location is parsed only when text is present; otherwise the default location of
            // the parameter stays.
            if (!string.IsNullOrEmpty(applicationGPSHiddenPoint.GPSHiddenPointLocation))
            {
#if OTHER_DOMAIN_VERSION // CogoIntersectionParameter.Location
                result.Location = ParseCogoIntersectionLocation(applicationGPSHiddenPoint.GPSHiddenPointLocation);
#endif
            }

            ProcessHeightCalculationParameters(applicationGPSHiddenPoint, result);
            return result;
        }

        private void GetAndProcessCogoApplication(
            ApplicationType applicationType,
            Func<ApplicationType, ICogoParameter> createCogoParameter,
            Func<ApplicationType, ICogoResult> createCogoResult)
        {
            if (string.IsNullOrEmpty(applicationType?.ApplicationNumber)) return;

            // A repeated application number reuses the first application, keeping its parameter
            // and date; later entries only add their result.
            if (!CogoApplications.TryGetValue(applicationType.ApplicationNumber, out var application))
            {
                application = new CogoApplication();

                if (applicationType.ApplicationStartDateTimeSpecified)
                {
                    // The start time is preferred over the end time. Both are only marked as local
                    // time, and the clock value is not converted.
                    application.DateTime = DateTime.SpecifyKind(applicationType.ApplicationStartDateTime, DateTimeKind.Local);
                }
                else if (applicationType.ApplicationEndDateTimeSpecified)
                {
                    application.DateTime = DateTime.SpecifyKind(applicationType.ApplicationEndDateTime, DateTimeKind.Local);
                }

                application.Parameter = createCogoParameter?.Invoke(applicationType);

                // An application whose parameter cannot be built is never registered, and its
                // result is discarded with it.
                if (application.Parameter == null) return;

                CogoApplications.TryAdd(applicationType.ApplicationNumber, application);
            }

            // A null result is skipped, but an application already registered stays without that
            // result.
            application.Results.AddIfNotNull(createCogoResult?.Invoke(applicationType));
        }
    }
}
