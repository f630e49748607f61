/*
 * Computes coordinate-geometry (COGO) results from a parameter object and stores them on an
 * application. The public TryCalculate(application) reads the application's parameter and hands it
 * to the dispatcher. The dispatcher picks a type-specific overload by the parameter's interface.
 * The results then replace the application's list, and any existing technical point objects are
 * reused by index. Calculated points are built by CreatePointResult, which wraps a position in a
 * calculated technical point. Some overloads then convert that point to a result CRS, chosen by a
 * local-versus-WGS84 vote over the input points. The helpers for curve segmentation, heights and
 * meridian convergence produce or adjust positions for these results.
 */
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Geomatics.Contracts.Math;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Geomatics.Math
{
    public sealed partial class CogoCalculation : ICogoCalculation
    {
        /// <summary>
        /// Forward intersection from TPS measurements; on success it yields exactly one point
        /// result carrying the azimuth and height residuals, and on failure it sets results to
        /// null.
        /// </summary>
        private static bool TryCalculate(ITransformationSetProvider transformationSetProvider, ICogoForwardIntersectionParameter parameter, out List<ICogoResult> results)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }
            IPosition resultPosition = null;
            IList<double> azimuthResiduals = null;
            IList<double> heightResiduals = null;
            // This is a deferred query, so the measurement list is enumerated again by the
            // intersection call and by the data-source step below.
            var tpsMeasures = from m in parameter.Measurements.OfType<ITPSMeasurement>()
                              select m;
            resultPosition = null;
            azimuthResiduals = null;
            heightResiduals = null;
            // The majority-Z strategy is always requested here; the height calculation kind and
            // measurement flags come straight from the parameter.
            if (CogoIntersectionCalculation.ComputeMultipleForwardIntersection(transformationSetProvider, tpsMeasures, parameter.MeasurementFlags, useMajorityZStrategy: true, parameter.HeightCalculationKind, out resultPosition, out azimuthResiduals, out heightResiduals))
            {
                // The data source of the calculated point is derived from those measurements that
                // are IGroupable; measurements without that interface do not contribute.
                var dataSource = DataSourceUtils.EstablishDataSource(tpsMeasures.OfType<IGroupable>().ToArray());
                results = new List<ICogoResult>();
                var result = CreatePointResult<CogoForwardIntersectionResult>(dataSource, resultPosition);
                // Residual lists are copied into arrays, and a null list stays null instead of
                // becoming an empty array.
                result.AzimuthResiduals = azimuthResiduals == null ? null : azimuthResiduals.ToArray();
                result.HeightResiduals = heightResiduals == null ? null : heightResiduals.ToArray();
                results.Add(result);
                return true;
            }
            results = null;
            return false;
        }

        /// <summary>
        /// Inverse between two points, giving height difference, azimuth, zenith angle, distances
        /// and coordinate deltas. Which values are filled depends on the distance kind and on which
        /// heights and positions the transformations provide.
        /// </summary>
        private static bool TryCalculate(ITransformationSetProvider transformationSetProvider, ICogoMeasurePointToPointParameter parameter, out List<ICogoResult> results)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }
            results = null;
            // A missing point is not an error: the method returns false and leaves results null.
            if (parameter.Point1 == null || parameter.Point2 == null)
            {
                return false;
            }
            var point1 = parameter.Point1;
            var point2 = parameter.Point2;
            var sourcePosition1 = new DataSourcedPosition(point1);
            // With an arbitrary coordinate system each position is first re-expressed as a WGS84
            // ellipsoidal data-sourced position. If that conversion yields null, the whole
            // calculation fails.
            if (parameter.UseArbitraryCoordinateSystem)
            {
                sourcePosition1 = CoordinateConversionUtils.ToWGS84EllipsoidalDataSourcePosition(transformationSetProvider, sourcePosition1);
                if (sourcePosition1 == null)
                {
                    return false;
                }
            }
            var sourcePosition2 = new DataSourcedPosition(point2);
            if (parameter.UseArbitraryCoordinateSystem)
            {
                sourcePosition2 = CoordinateConversionUtils.ToWGS84EllipsoidalDataSourcePosition(transformationSetProvider, sourcePosition2);
                if (sourcePosition2 == null)
                {
                    return false;
                }
            }
            // Each transformation exposes the same point as orthometric, ellipsoidal and WGS84
            // heights and as grid and ellipsoidal positions; everything below reads from these two
            // objects.
            var transformation1 = transformationSetProvider.Convert(sourcePosition1.DataSource, sourcePosition1.Position);
            var transformation2 = transformationSetProvider.Convert(sourcePosition2.DataSource, sourcePosition2.Position);
            // True unless both inputs are technical points; it only gates the ground-distance
            // computation further down.
            bool hasNonTechnicalPoint = !(point1 is ITechnicalPoint && point2 is ITechnicalPoint);
            var result = new CogoMeasurePointToPointResult();
            // The height difference needs a Z on both points and uses the first height type
            // present on both sides, in the order orthometric, local ellipsoidal, WGS84
            // ellipsoidal. For example, if one point lacks an orthometric height but both have
            // ellipsoidal heights, the ellipsoidal pair is used. If no pair is complete,
            // DeltaHeight is left untouched.
            if (!double.IsNaN(point1.GetZ()) && !double.IsNaN(point2.GetZ()))
            {
                if (!double.IsNaN(transformation1.OrthometricHeight) && !double.IsNaN(transformation2.OrthometricHeight))
                {
                    result.DeltaHeight = transformation2.OrthometricHeight - transformation1.OrthometricHeight;
                    result.HeightKind = HeightKind.Orthometric;
                }
                else if (!double.IsNaN(transformation1.EllipsoidalHeight) && !double.IsNaN(transformation2.EllipsoidalHeight))
                {
                    result.DeltaHeight = transformation2.EllipsoidalHeight - transformation1.EllipsoidalHeight;
                    result.HeightKind = HeightKind.Ellipsoidal;
                }
                else if (!double.IsNaN(transformation1.WGS84EllipsoidalHeight) && !double.IsNaN(transformation2.WGS84EllipsoidalHeight))
                {
                    result.DeltaHeight = transformation2.WGS84EllipsoidalHeight - transformation1.WGS84EllipsoidalHeight;
                    result.HeightKind = HeightKind.Ellipsoidal;
                }
            }
            var distanceKind = parameter.DistanceKind;
            // Grid and the two ground kinds go to the else branch. Of the remaining kinds, only
            // the two ellipsoidal ones compute anything here, and any other kind leaves all
            // distance fields untouched.
            if (distanceKind != CogoDistanceKind.Grid && distanceKind != CogoDistanceKind.LocalGround && distanceKind != CogoDistanceKind.WGS84Ground)
            {
                if (distanceKind == CogoDistanceKind.WGS84Ellipsoidal || distanceKind == CogoDistanceKind.LocalEllipsoidal)
                {
                    IPosition ellipsoidalPosition1 = null;
                    IPosition ellipsoidalPosition2 = null;
                    // The ellipsoid is chosen by the provider, not by the requested kind. A master
                    // ellipsoid means local ellipsoidal positions are used. Without one, WGS84
                    // positions are used only if both points convert to WGS84, otherwise the
                    // positions stay null and nothing is computed.
                    IEllipsoid ellipsoid = transformationSetProvider.Master != null ? transformationSetProvider.Master.Ellipsoid : null;
                    if (ellipsoid == null)
                    {
                        if (transformation1.IsConvertibleToWGS84 && transformation2.IsConvertibleToWGS84)
                        {
                            ellipsoid = Ellipsoid.WGS84Ellipsoid;
                            ellipsoidalPosition1 = transformation1.WGS84EllipsoidalPosition;
                            ellipsoidalPosition2 = transformation2.WGS84EllipsoidalPosition;
                        }
                    }
                    else
                    {
                        ellipsoidalPosition1 = transformation1.LocalEllipsoidalPosition;
                        ellipsoidalPosition2 = transformation2.LocalEllipsoidalPosition;
                    }
                    if (ellipsoidalPosition1 != null && ellipsoidalPosition2 != null && ellipsoidalPosition1.HasXY() && ellipsoidalPosition2.HasXY())
                    {
                        double slopeDistance, azimuth, zenithAngle;
                        // With heights included, this call yields the slope distance, the azimuth
                        // and the zenith angle between the two ellipsoidal positions.
                        ComputeAzimuthDistanceZenith(ellipsoidalPosition1, ellipsoidalPosition2, ellipsoid.SemiMajorAxis, ellipsoid.Flattening, out slopeDistance, out azimuth, out zenithAngle);
                        // Copies with Z set to NaN make the second call measure on the ellipsoid
                        // surface, giving the horizontal distance; its azimuth and zenith outputs
                        // are discarded.
                        var horizontalPosition1 = new Position(ellipsoidalPosition1);
                        horizontalPosition1.Z = double.NaN;
                        var horizontalPosition2 = new Position(ellipsoidalPosition2);
                        horizontalPosition2.Z = double.NaN;
                        double horizontalDistance, horizontalAzimuth, horizontalZenithAngle;
                        ComputeAzimuthDistanceZenith(horizontalPosition1, horizontalPosition2, ellipsoid.SemiMajorAxis, ellipsoid.Flattening, out horizontalDistance, out horizontalAzimuth, out horizontalZenithAngle);
                        result.SlopeDistance = slopeDistance;
                        result.Azimuth = azimuth;
                        result.ZenithAngle = zenithAngle;
                        result.HorizontalDistance = horizontalDistance;
                        // Easting comes from Y and northing from X. In ellipsoidal positions these
                        // are angles, so they are differenced with the Angle helper rather than
                        // subtracted directly.
                        result.DeltaEasting = Angle.RelativeDifferenceWithSign(ellipsoidalPosition1.Y, ellipsoidalPosition2.Y);
                        result.DeltaNorthing = Angle.RelativeDifferenceWithSign(ellipsoidalPosition1.X, ellipsoidalPosition2.X);
                    }
                }
            }
            else
            {
                // For grid and ground kinds, azimuth, zenith and coordinate deltas always come
                // from the local grid positions. Grid distances are stored only for the Grid kind
                // itself.
                var gridPosition1 = transformation1.LocalGridPosition;
                var gridPosition2 = transformation2.LocalGridPosition;
                if (gridPosition1 != null && gridPosition2 != null)
                {
                    PositionDifference difference = null;
                    // The difference is used only if it was computed and both grid positions have
                    // planar coordinates.
                    if (Numerics.ComputePositionDifference(gridPosition1, gridPosition2, out difference) && gridPosition1.HasXY() && gridPosition2.HasXY())
                    {
                        result.Azimuth = difference.Azimuth;
                        result.ZenithAngle = difference.VerticalAngle;
                        result.DeltaEasting = difference.DY;
                        result.DeltaNorthing = difference.DX;
                        if (distanceKind == CogoDistanceKind.Grid)
                        {
                            result.HorizontalDistance = difference.HorizontalDistance;
                            result.SlopeDistance = difference.SlopeDistance;
                        }
                    }
                }
                // Ground distances are computed only when both inputs are technical points.
                if (!hasNonTechnicalPoint)
                {
                    if (distanceKind == CogoDistanceKind.LocalGround || distanceKind == CogoDistanceKind.WGS84Ground)
                    {
                        IPosition ellipsoidalPosition1 = null;
                        IPosition ellipsoidalPosition2 = null;
                        IEllipsoid ellipsoid = transformationSetProvider.Master != null ? transformationSetProvider.Master.Ellipsoid : null;
                        if (ellipsoid == null)
                        {
                            if (transformation1.IsConvertibleToWGS84 && transformation2.IsConvertibleToWGS84)
                            {
                                ellipsoid = Ellipsoid.WGS84Ellipsoid;
                                ellipsoidalPosition1 = transformation1.WGS84EllipsoidalPosition;
                                ellipsoidalPosition2 = transformation2.WGS84EllipsoidalPosition;
                            }
                        }
                        else
                        {
                            ellipsoidalPosition1 = transformation1.LocalEllipsoidalPosition;
                            ellipsoidalPosition2 = transformation2.LocalEllipsoidalPosition;
                        }
                        if (ellipsoidalPosition1 != null && ellipsoidalPosition2 != null && ellipsoidalPosition1.HasXY() && ellipsoidalPosition2.HasXY())
                        {
                            double slopeDistance, azimuth, zenithAngle;
                            ComputeAzimuthDistanceZenith(ellipsoidalPosition1, ellipsoidalPosition2, ellipsoid.SemiMajorAxis, ellipsoid.Flattening, out slopeDistance, out azimuth, out zenithAngle);
                            // The midpoint of the two ellipsoidal positions is converted to
                            // Cartesian coordinates to find a local radius. If either Z is NaN,
                            // the mean Z is NaN as well.
                            var meanPosition = new Position(CoordinateReferenceSystem.LocalEllipsoid, (ellipsoidalPosition2.X + ellipsoidalPosition1.X) * 0.5, (ellipsoidalPosition2.Y + ellipsoidalPosition1.Y) * 0.5, (ellipsoidalPosition2.Z + ellipsoidalPosition1.Z) * 0.5, DimensionKind.XYZ);
                            if (meanPosition.ConvertEllipsoidalToCartesian(ellipsoid.SemiMajorAxis, ellipsoid.Flattening))
                            {
                                // radius = sqrt(X² + Y² + (Z/(1−f))²). A point on the surface at
                                // the pole has Z = b = a(1−f), so scaledZ = a. A point at the
                                // equator has X² + Y² = a². Either way the radius is about a, and
                                // height above the ellipsoid increases it.
                                var squaredEquatorialDistance = meanPosition.Y * meanPosition.Y + meanPosition.X * meanPosition.X;
                                var flattening = ellipsoid.Flattening;
                                var scaledZ = meanPosition.Z / (1d - flattening);
                                var radius = System.Math.Sqrt(scaledZ * scaledZ + squaredEquatorialDistance);
                                var horizontalPosition1 = new Position(ellipsoidalPosition1);
                                horizontalPosition1.Z = double.NaN;
                                var horizontalPosition2 = new Position(ellipsoidalPosition2);
                                horizontalPosition2.Z = double.NaN;
                                double horizontalDistance, unused;
                                // Reusing the geodesic routine with that radius as semi-major axis
                                // scales the surface distance to the points' height, giving the
                                // ground horizontal distance; the slope distance still comes from
                                // the true ellipsoid.
                                ComputeAzimuthDistanceZenith(horizontalPosition1, horizontalPosition2, radius, flattening, out horizontalDistance, out unused, out unused);
                                result.SlopeDistance = slopeDistance;
                                result.HorizontalDistance = horizontalDistance;
                            }
                        }
                    }
                }
            }
            // A result is returned only if DeltaHeight or Azimuth holds a number; otherwise the
            // method fails and results stays null.
            if (double.IsNaN(result.DeltaHeight) && double.IsNaN(result.Azimuth))
            {
                return false;
            }
            results = new List<ICogoResult>();
            results.Add(result);
            return true;
        }

        /// <summary>
        /// A null application throws, but a null parameter just returns false. On success the
        /// calculated results replace the application's results, while existing technical point
        /// objects are kept by index.
        /// </summary>
        public bool TryCalculate(ITransformationSetProvider transformationSetProvider, ICogoApplication application)
        {
            if (application == null)
            {
                throw new ArgumentNullException("application");
            }
            var parameter = application.Parameter;
            if (parameter == null)
            {
                return false;
            }
            List<ICogoResult> results = null;
            if (!TryCalculate(transformationSetProvider, parameter, out results))
            {
                return false;
            }
            UpdateApplicationResults(application, results);
            return true;
        }

        /// <summary>
        /// Dispatches on the parameter's interface. The first matching check wins, so a parameter
        /// implementing several of these interfaces goes to the earliest one listed. An
        /// unrecognised type returns false with null results.
        /// </summary>
        public bool TryCalculate(ITransformationSetProvider transformationSetProvider, ICogoParameter parameter, out List<ICogoResult> results)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }
            var intersectionParameter = parameter as ICogoIntersectionParameter;
            if (intersectionParameter != null)
            {
                return TryCalculate(transformationSetProvider, intersectionParameter, out results);
            }
            var lineSegmentParameter = parameter as ICogoLineSegmentCalculationParameter;
            if (lineSegmentParameter != null)
            {
                return TryCalculate(transformationSetProvider, lineSegmentParameter, out results);
            }
            var arcParameter = parameter as ICogoArcCalculationParameter;
            if (arcParameter != null)
            {
                return TryCalculate(transformationSetProvider, arcParameter, out results);
            }
            var traverseParameter = parameter as ICogoTraverseParameter;
            if (traverseParameter != null)
            {
                return TryCalculate(transformationSetProvider, traverseParameter, out results);
            }
            var measurePointToPointParameter = parameter as ICogoMeasurePointToPointParameter;
            if (measurePointToPointParameter != null)
            {
                return TryCalculate(transformationSetProvider, measurePointToPointParameter, out results);
            }
            var forwardIntersectionParameter = parameter as ICogoForwardIntersectionParameter;
            if (forwardIntersectionParameter != null)
            {
                return TryCalculate(transformationSetProvider, forwardIntersectionParameter, out results);
            }
            results = null;
            return false;
        }

        /// <summary>
        /// Produces evenly spaced interior points along a curve, measured by planar length, with an
        /// optional fixed height. An invalid segment length, a non-positive segment count or an
        /// unknown segmentation kind fails with null results.
        /// </summary>
        private static bool CurveSegmentation(ITransformationSetProvider transformationSetProvider, ICogoCurveCalculationParameter parameter, IDataSource dataSource, ICurve curve, double height, out List<ICogoResult> results)
        {
            results = null;
            double curveLength = curve.GetLength(DimensionKind.XY);
            double segmentLength;
            if (parameter.CurveSegmentationKind == CogoCurveSegmentationKind.SegmentLength)
            {
                if (double.IsNaN(parameter.SegmentLength) || parameter.SegmentLength <= 0d)
                {
                    return false;
                }
                segmentLength = parameter.SegmentLength;
            }
            else if (parameter.CurveSegmentationKind == CogoCurveSegmentationKind.NumberOfSegments)
            {
                if (parameter.NumberOfSegments <= 0)
                {
                    return false;
                }
                // For example, a 100 m curve split into 4 segments gives a spacing of 25 m.
                segmentLength = curveLength / parameter.NumberOfSegments;
            }
            else
            {
                return false;
            }
            // The result CRS is decided once per call by the local/WGS84 vote and applied to every
            // generated point.
            var crs = EstablishPointResultCRS(parameter);
            results = new List<ICogoResult>();
            // Start and end points are skipped. A 100 m curve at 25 m spacing gives points at 25,
            // 50 and 75, and at 30 m spacing it gives 30, 60 and 90. AlmostEqual stops a
            // rounding-error point close to the end, such as three sums of 33.33… reaching 99.99…
            // If the spacing is at least the curve length, the method returns true with an empty
            // list.
            for (double length = segmentLength; length < curveLength && !MathPrecision.AlmostEqual(length, curveLength); length += segmentLength)
            {
                // Points are taken in the local grid system; the later conversion moves them to
                // the voted CRS when that CRS is WGS84.
                IPosition position = new Position(CoordinateReferenceSystem.LocalGrid, curve.GetPointAtLength(length, DimensionKind.XY));
                if (!double.IsNaN(height))
                {
                    position.Z = height;
                }
                // Recomputed so the dimension reflects whether a height was just added.
                position.Dimension = position.DimensionFromCoordinates();
                var pointResult = CreatePointResult<CogoPointResult>(transformationSetProvider, crs, dataSource, position);
                results.Add(pointResult);
            }
            return true;
        }

        /// <summary>
        /// Applies a calculated height to the given positions only for calculation parameters, and
        /// only when a height and its CRS could be determined. Otherwise the positions are left as
        /// they are.
        /// </summary>
        private static void CalculateAndUpdateHeight(ITransformationSetProvider transformationSetProvider, ICogoParameter parameter, IDataSource dataSource, DataSourcedPosition[] dataSourcedPositions, IPosition[] calculatedPositions)
        {
            var calculationParameter = parameter as ICogoCalculationParameter;
            if (calculationParameter != null)
            {
                double height;
                CoordinateReferenceSystem crs = null;
                if (TryCalculateHeight(transformationSetProvider, calculationParameter, dataSourcedPositions, out crs, out height))
                {
                    UpdateHeight(transformationSetProvider, crs, dataSource, calculatedPositions, height);
                }
            }
        }

        /// <summary>
        /// Sets the same height on each non-null position, with height understood in the given CRS.
        /// Positions already in that datum and coordinate system are changed directly and
        /// relabelled. The others are converted into the CRS, given the height, converted back to
        /// their own CRS and copied into the existing object. A failed conversion leaves that
        /// position unchanged.
        /// </summary>
        private static void UpdateHeight(ITransformationSetProvider transformationSetProvider, ICoordinateReferenceSystem crs, IDataSource dataSource, IPosition[] positions, double height)
        {
            for (int i = 0; i < positions.Length; i++)
            {
                var position = positions[i];
                if (position != null)
                {
                    if (!position.CRS.GeodeticDatumAndCoordinateSystemEquals(crs))
                    {
                        var sourcePositionTransformation = transformationSetProvider.Convert(dataSource, position);
                        if (sourcePositionTransformation != null)
                        {
                            var sourcePositionTransformed = sourcePositionTransformation.ToCRS(crs);
                            sourcePositionTransformed.Z = height;
                            sourcePositionTransformed.CRS = crs;
                            sourcePositionTransformed.Dimension = sourcePositionTransformed.DimensionFromCoordinates();
                            var resultPositionTransformation = transformationSetProvider.Convert(dataSource, sourcePositionTransformed);
                            if (resultPositionTransformation != null)
                            {
                                // CloneFrom copies the result into the existing position object
                                // rather than swapping the reference, so anyone already holding
                                // that object sees the new values.
                                CloneFactory.Default.CloneFrom(new CloningContext(), position, resultPositionTransformation.ToCRS(position.CRS));
                            }
                        }
                    }
                    else
                    {
                        position.Z = height;
                        position.CRS = crs;
                        position.Dimension = position.DimensionFromCoordinates();
                    }
                }
            }
        }

        /// <summary>
        /// Before the list is replaced, existing and new results are paired by index up to the
        /// shorter count so the old technical point objects carry over. For example, 3 existing and
        /// 5 new results pair indices 0–2, and the last two keep their fresh points. A null Results
        /// list means nothing is stored, and null new results simply clear the list.
        /// </summary>
        private static void UpdateApplicationResults(ICogoApplication application, List<ICogoResult> newResults)
        {
            if (newResults != null)
            {
                var i = 0;
                if (application.Results != null)
                {
                    if (0 < application.Results.Count)
                    {
                        while (i < newResults.Count)
                        {
                            UpdatePointResult(application.Results[i] as ICogoPointResult, newResults[i] as ICogoPointResult);
                            // Stops once every existing result has been paired; the while
                            // condition stops at the end of the new results.
                            if (++i >= application.Results.Count)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            if (application.Results == null)
            {
                return;
            }
            application.Results.Clear();
            if (newResults != null)
            {
                application.Results.AddRange(newResults);
            }
        }

        /// <summary>
        /// Keeps the identity of the existing technical point and gives it the new position, so
        /// references to that point stay valid. Results that are not point results arrive here as
        /// null and are skipped.
        /// </summary>
        private static void UpdatePointResult(ICogoPointResult existingResult, ICogoPointResult newResult)
        {
            if (existingResult != null && newResult != null)
            {
                var technicalPoint = existingResult.TechnicalPoint;
                if (technicalPoint != null && newResult.TechnicalPoint != null)
                {
                    // The old quality is kept so it can be reattached if the new position has none
                    // of its own.
                    IQuality quality = null;
                    if (technicalPoint.Position != null && technicalPoint.Position.Quality != null)
                    {
                        quality = technicalPoint.Position.Quality;
                    }
                    technicalPoint.Position = newResult.TechnicalPoint.Position;
                    if (technicalPoint.Position != null && technicalPoint.Position.Quality == null)
                    {
                        technicalPoint.Position.Quality = quality;
                    }
                    // The new result now points at the reused object, which is what ends up in the
                    // application's list.
                    newResult.TechnicalPoint = technicalPoint;
                }
            }
        }

        /// <summary>
        /// Wraps a position in a new calculated technical point, stamped with the current local
        /// time. When no data source is given, it falls back to the user-entered data source.
        /// </summary>
        private static T CreatePointResult<T>(IDataSource dataSource, IPosition position) where T : CogoPointResult, new()
        {
            var technicalPoint = new TechnicalPoint();
            technicalPoint.DataSource = dataSource != null ? dataSource : DataSource.UserEntered;
            technicalPoint.DateTime = DateTime.Now;
            technicalPoint.PointRole = PointRole.Calculated;
            technicalPoint.Position = position;
            var pointResult = new T();
            pointResult.TechnicalPoint = technicalPoint;
            return pointResult;
        }

        /// <summary>
        /// Same as above, then the point is converted into the requested CRS where needed.
        /// </summary>
        private static T CreatePointResult<T>(ITransformationSetProvider transformationSetProvider, ICoordinateReferenceSystem crs, IDataSource dataSource, IPosition position) where T : CogoPointResult, new()
        {
            T pointResult = CreatePointResult<T>(dataSource, position);
            ConvertPointResult(transformationSetProvider, crs, pointResult);
            return pointResult;
        }

        /// <summary>
        /// Uses the CRS voted from the parameter's own points.
        /// </summary>
        private static T CreatePointResult<T>(ITransformationSetProvider transformationSetProvider, ICogoCalculationParameter parameter, IDataSource dataSource, IPosition position) where T : CogoPointResult, new()
        {
            return CreatePointResult<T>(transformationSetProvider, EstablishPointResultCRS(parameter), dataSource, position);
        }

        /// <summary>
        /// Nothing happens if the provider, CRS, point or position is missing. For a WGS84 target
        /// only non-WGS84 positions are converted. For any other target only non-local positions
        /// are converted, so local positions are never reprojected. A null conversion keeps the
        /// original position.
        /// </summary>
        private static void ConvertPointResult(ITransformationSetProvider transformationSetProvider, ICoordinateReferenceSystem crs, ICogoPointResult pointResult)
        {
            if (transformationSetProvider != null && crs != null && pointResult.TechnicalPoint != null && pointResult.TechnicalPoint.Position != null)
            {
                if (crs.IsWGS84())
                {
                    if (!pointResult.TechnicalPoint.Position.IsWGS84())
                    {
                        var convertedPosition = transformationSetProvider.Convert(pointResult.TechnicalPoint).ToCRS(crs);
                        if (convertedPosition != null)
                        {
                            pointResult.TechnicalPoint.Position = convertedPosition;
                        }
                    }
                }
                else if (!pointResult.TechnicalPoint.Position.IsLocal())
                {
                    var convertedPosition = transformationSetProvider.Convert(pointResult.TechnicalPoint).ToCRS(crs);
                    if (convertedPosition != null)
                    {
                        pointResult.TechnicalPoint.Position = convertedPosition;
                    }
                }
            }
        }

        /// <summary>
        /// Votes between local grid and WGS84 for results. It counts the technical points found
        /// inside the parameter, plus a curve's construction vertices for curve parameters. Ties go
        /// to local grid: 2 local against 2 WGS84 gives LocalGrid, and 1 local against 2 WGS84
        /// gives WGS84. Positions that are neither local nor WGS84 are not counted.
        /// </summary>
        private static CoordinateReferenceSystem EstablishPointResultCRS(ICogoCalculationParameter parameter)
        {
            int localCount = 0;
            int wgs84Count = 0;
            foreach (var item in DomainObject.FlattenDomainObject<ITechnicalPoint>(new IdentitySet<IMetadataProvider>(), false, false, (IMetadataProvider)parameter, null))
            {
                if (item.Value.Position.IsLocal())
                {
                    localCount++;
                }
                else if (item.Value.Position.IsWGS84())
                {
                    wgs84Count++;
                }
            }
            var curveParameter = parameter as ICogoCurveCalculationParameter;
            if (curveParameter != null && curveParameter.Curve != null)
            {
                foreach (var vertex in curveParameter.Curve.GetConstructionVertices())
                {
                    var technicalPoint = vertex as ITechnicalPoint;
                    IPosition position = technicalPoint != null ? technicalPoint.Position : vertex as IPosition;
                    // A curve vertex without any position is counted as local.
                    if (position == null)
                    {
                        localCount++;
                    }
                    else if (position.IsLocal())
                    {
                        localCount++;
                    }
                    else if (position.IsWGS84())
                    {
                        wgs84Count++;
                    }
                }
            }
            return localCount >= wgs84Count ? CoordinateReferenceSystem.LocalGrid : CoordinateReferenceSystem.WGS84;
        }

        /// <summary>
        /// Turns a bearing into its counterpart corrected by meridian convergence, by subtracting
        /// the convergence in radians, so the bearing must also be in radians. For example, 1.0
        /// with a convergence of 0.01 gives 0.99. A NaN bearing, missing input or failed
        /// convergence calculation returns the bearing unchanged.
        /// </summary>
        private static double ApplyMeridianConvergence(ITransformationSetProvider transformationSetProvider, DataSourcedPosition position, double bearing)
        {
            if (transformationSetProvider != null && position != null && position.Position != null)
            {
                if (!double.IsNaN(bearing))
                {
                    double meridianConvergenceInRadians;
                    if (!Numerics.TryCalculateMeridianConvergence(transformationSetProvider, position, out meridianConvergenceInRadians))
                    {
                        return bearing;
                    }
                    return bearing - meridianConvergenceInRadians;
                }
            }
            return bearing;
        }
    }
}
