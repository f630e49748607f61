/*
 * Extension methods that move survey positions between coordinate reference systems and apply
 * Helmert, shift-and-rotate and position-difference transformations to technical points, point
 * clouds and IFC models. The CRS helpers ToCRS, ToLocalGrid and ToWGS84 return a copy when no
 * conversion is needed and otherwise go through the lazily created transformation set provider,
 * giving null if that provider or its value is missing. Point transformations follow one path:
 * convert a position to local grid (or WGS84 Cartesian for plain shifts), apply the forward step,
 * then convert back to the point's original CRS and store it. Point clouds and IFC models are not
 * converted per point; a NaN-aware matrix is multiplied onto their existing Transform instead.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Bim;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Contracts.Tps;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Imaging;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Pcl.Contracts;
using Alrinor.Sprout.Telemetry;
using Alrinor.Sprout.Utility;
using NLog;

namespace Alrinor.Sprout.Operations
{
    /// <summary>
    /// Stateless apart from the logger; every method works only on its arguments.
    /// </summary>
    public static class Extensions
    {
        #region Logger

        /// <summary>
        /// Used only for debug messages, passed as lambdas so the format string is built only when
        /// debug logging is enabled.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        #endregion

        /// <summary>
        /// Returns a new position in the target CRS, or null when a provider conversion is needed
        /// but the provider or its value is null. With useStrictHeightKind false, a position whose
        /// datum and coordinate system already match is copied even if its height kind differs.
        /// </summary>
        public static IPosition ToCRS(this Lazy<ITransformationSetProvider> transformationSetProvider, IDataSource dataSource, IPosition position, ICoordinateReferenceSystem crs, bool useStrictHeightKind = false)
        {
            // The match check passes when datum and coordinate system agree, plus height kind only
            // in strict mode; the copy keeps the caller's instance unshared.
            if (crs.GeodeticDatumAndCoordinateSystemEquals(position.CRS)
                && (!useStrictHeightKind || crs.HeightKindEquals(position.CRS)))
            {
                return new Position(position);
            }
            // WGS84 to WGS84 is handled locally by switching between ellipsoidal and Cartesian
            // form on a copy, with no provider call.
            if (crs.IsWGS84() && position.IsWGS84())
            {
                var result = new Position(position);
                if (crs.IsEllipsoidal())
                {
                    result.ConvertWGS84CartesianToEllipsoidal();
                }
                else if (crs.IsCartesian())
                {
                    result.ConvertWGS84EllipsoidalToCartesian();
                }

                return result;
            }
            // The null-conditional operators short-circuit the whole chain, so a missing provider
            // yields null rather than an exception; callers must check the result.
            return transformationSetProvider?.Value?.Convert(dataSource, position).ToCRS(crs);
        }

        /// <summary>
        /// Returns a local-grid copy or the provider's local-grid result; null when no provider is
        /// available.
        /// </summary>
        public static IPosition ToLocalGrid(this Lazy<ITransformationSetProvider> transformationSetProvider, IDataSource dataSource, IPosition position)
        {
            if (position.IsLocalGrid())
            {
                return new Position(position);
            }
            return transformationSetProvider?.Value?.Convert(dataSource, position).LocalGridPosition;
        }

        /// <summary>
        /// Returns the same setup instance when it is already in local grid or the conversion gives
        /// null; otherwise a clone, so the caller's setup is never mutated.
        /// </summary>
        public static ISetup ToLocalGrid(this Lazy<ITransformationSetProvider> transformationSetProvider, ISetup setup)
        {
            if (!setup.TechnicalPoint.Position.IsLocalGrid())
            {
                var position = transformationSetProvider?.Value?.Convert(setup.TechnicalPoint).LocalGridPosition;
                if (position != null)
                {
                    // Cloning before assigning keeps the original setup's technical point position
                    // unchanged.
                    setup = setup.Clone();
                    setup.TechnicalPoint.Position = position;
                }
            }

            return setup;
        }

        /// <summary>
        /// For positions already in WGS84 the copy is passed through the Cartesian-to-ellipsoidal
        /// conversion, so the result is meant to be ellipsoidal in both branches.
        /// </summary>
        public static IPosition ToWGS84(this Lazy<ITransformationSetProvider> transformationSetProvider, IDataSource dataSource, IPosition position)
        {
            if (position.IsWGS84())
            {
                var result = new Position(position);
                result.ConvertWGS84CartesianToEllipsoidal();
                return result;
            }
            return transformationSetProvider?.Value?.Convert(dataSource, position).WGS84EllipsoidalPosition;
        }

        /// <summary>
        /// NaN marks a size that was never set; each limit is filled from the defaults on its own,
        /// so a surface with only one limit set keeps that value and inherits the other.
        /// </summary>
        internal static void ApplyMinMaxTriangleSizeIfRequired(
            this Surface surface,
            MeshingSettings defaultMeshingSettings)
        {
            if (double.IsNaN(surface.MaxTriangleSize))
            {
                surface.MaxTriangleSize = defaultMeshingSettings.MaxTriangleSize;
            }

            if (double.IsNaN(surface.MinTriangleSize))
            {
                surface.MinTriangleSize = defaultMeshingSettings.MinTriangleSize;
            }
        }

        /// <summary>
        /// Applies a HelmertXYH to the point in local grid and returns the
        /// transformed-minus-original offset, giving the transformed local-grid position through
        /// the out parameter.
        /// </summary>
        internal static PositionDifference ComputePositionDifference(
            this ITechnicalPoint technicalPoint,
            Lazy<ITransformationSetProvider> transformationSetProvider,
            HelmertXYH helmertXYH,
            out Position transformedPosition)
        {
            if (technicalPoint == null)
            {
                throw new ArgumentNullException(nameof(technicalPoint));
            }

            var position = technicalPoint.Position;
            if (position == null)
            {
                throw new ArgumentException($"Technical '{technicalPoint.PointRole}' point {technicalPoint.PointId()} position is null", nameof(technicalPoint));
            }

            if (helmertXYH == null)
            {
                throw new ArgumentNullException(nameof(helmertXYH));
            }

            // Points with an undefined CRS or no coordinates at all are not an error: they give a
            // zero difference and a null transformed position.
            if (position.CRS.IsUndefined() || !position.HasXYOrZ())
            {
                transformedPosition = null;
                return PositionDifference.Zero;
            }

            // The evaluator is disposed at the end of the using block, after the forward step and
            // the difference have been computed.
            using (var evaluator = new HelmertXYHEvaluator(helmertXYH))
            {
                if (!position.IsLocalGrid())
                {
                    // A null provider makes ToLocalGrid return null, which ends in the exception
                    // below rather than a null reference.
                    position = transformationSetProvider.ToLocalGrid(technicalPoint.DataSource, position);
                    if (position == null)
                    {
                        throw new InvalidOperationException(string.Format(
                            CultureInfo.InvariantCulture,
                            "Failed to convert position to local grid while computing the position difference. Source CRS is {0} ",
                            technicalPoint.Position.CRS));
                    }
                }

                // Example: local grid (100, 200, 10) mapped to (101, 199, 10.5) gives a northing
                // difference of -1, an easting difference of 1 and a height difference of 0.5.
                evaluator.ApplyForward(position.X, position.Y, position.Z, out var deltaE, out var deltaN, out var deltaH);
                transformedPosition = new Position(position, deltaE, deltaN, deltaH, position.GetDimension());
                // Arguments are passed as northing, easting and height differences, in that order.
                return PositionDifference.FromDeltaENH(deltaN - position.Y, deltaE - position.X, deltaH - position.Z);
            }
        }

        /// <summary>
        /// Handles shift-and-rotate setups: zero or undefined means no change, local-grid setups
        /// become a HelmertXYH, and WGS84 Cartesian setups become a pure translation in Cartesian
        /// space.
        /// </summary>
        internal static PositionDifference ComputePositionDifference(
            this ITechnicalPoint technicalPoint,
            Lazy<ITransformationSetProvider> transformationSetProvider,
            IShiftAndRotateSetup shiftAndRotateSetup,
            out Position transformedPosition)
        {
            if (shiftAndRotateSetup == null)
            {
                throw new ArgumentNullException(nameof(shiftAndRotateSetup));
            }

            if (shiftAndRotateSetup.IsUndefinedOrZero())
            {
                // The transformed position is a copy, or null when the point has no position, and
                // the difference is zero.
                transformedPosition = technicalPoint.Position != null ? new Position(technicalPoint.Position) : null;
                return PositionDifference.Zero;
            }

            if (shiftAndRotateSetup.IsLocalGrid())
            {
                return technicalPoint.ComputePositionDifference(transformationSetProvider, HelmertXYH.FromShiftAndRotateSetup(shiftAndRotateSetup), out transformedPosition);
            }

            // A WGS84 Cartesian setup may carry only a shift; any rotation is rejected.
            if (shiftAndRotateSetup.IsWGS84Cartesian())
            {
                if (shiftAndRotateSetup.HasRotation())
                {
                    throw new NotSupportedException("Rotation is not supported for coordinate reference system of type WGS84Cartesian.");
                }

                var position = technicalPoint.Position;
                if (!position.IsWGS84Cartesian())
                {
                    position = new Position(position);
                    // A local ellipsoidal-to-Cartesian conversion is tried first; only when that
                    // returns false and a provider is given does the CRS conversion run.
                    if (!position.ConvertWGS84EllipsoidalToCartesian() && transformationSetProvider != null)
                    {
                        position = transformationSetProvider.ToCRS(technicalPoint.DataSource, position, CoordinateReferenceSystem.WGS84Cartesian);
                    }
                }
                // The shift is applied only when a Cartesian position was obtained; otherwise the
                // out position is null, yet the shift is still returned as the difference.
                transformedPosition = position != null && position.IsWGS84Cartesian()
                    ? new Position(position, position.X + shiftAndRotateSetup.Shift.DX, position.Y + shiftAndRotateSetup.Shift.DY, position.Z + shiftAndRotateSetup.Shift.DZ, position.GetDimension())
                    : null;
                    // The shifted position is handed back in ellipsoidal form.
                    transformedPosition?.ConvertWGS84CartesianToEllipsoidal();

                // The difference is the setup's shift itself, expressed in WGS84 Cartesian, not an
                // offset measured in local grid.
                return new PositionDifference(shiftAndRotateSetup.Shift);
            }

            // Reached for any setup CRS that is neither local grid nor WGS84 Cartesian.
            throw new InvalidOperationException("Restricted coordinate reference system of type WGS84Cartesian.");
        }

        /// <summary>
        /// Turns a WGS84 Cartesian shift into the offset it causes in local grid: the point is
        /// shifted in Cartesian space, both shifted and unshifted positions go to local grid, and
        /// the difference between them is returned.
        /// </summary>
        internal static PositionDifference ComputePositionDifferenceLocalGrid(this ITechnicalPoint technicalPoint, Lazy<ITransformationSetProvider> transformationSetProvider, IPositionDifference positionDifference)
        {
            if (technicalPoint == null)
            {
                throw new ArgumentNullException(nameof(technicalPoint));
            }

            // Works on a copy, so adding the shift below never changes the technical point's own
            // position.
            IPosition position = new Position(technicalPoint.Position);
            if (position == null)
            {
                throw new ArgumentException($"Technical '{technicalPoint.PointRole}' point {technicalPoint.PointId()} position is null", nameof(technicalPoint));
            }

            if (positionDifference == null)
            {
                throw new ArgumentNullException(nameof(positionDifference));
            }

            // Only Cartesian differences are accepted, since the shift is added straight to X, Y
            // and Z.
            if (!positionDifference.IsWGS84Cartesian())
            {
                throw new ArgumentException("Restricted coordinate reference system of type WGS84Cartesian.", nameof(positionDifference));
            }

            if(!position.IsWGS84Cartesian())
            {
                position = transformationSetProvider.ToCRS(technicalPoint.DataSource, position, CoordinateReferenceSystem.WGS84Cartesian);
                if (position == null)
                {
                    throw new InvalidOperationException(string.Format(
                        CultureInfo.InvariantCulture,
                        "Failed to convert position to cartesian while computing the position difference. Source CRS is {0} ",
                        technicalPoint.Position.CRS));
                }
            }

            // Example: DX = 1 moves the point one metre along the Cartesian X axis; after
            // conversion this usually shows up as a mix of easting, northing and height changes in
            // local grid.
            position.X += positionDifference.DX;
            position.Y += positionDifference.DY;
            position.Z += positionDifference.DZ;
            position = transformationSetProvider.ToLocalGrid(technicalPoint.DataSource, position);
            if (position == null)
            {
                throw new InvalidOperationException("Converted position to LocalGrid is null.");
            }

            // The unshifted position is converted separately so both ends of the difference share
            // the same local grid.
            var otherPosition = transformationSetProvider.ToLocalGrid(technicalPoint.DataSource, technicalPoint.Position);
            if (otherPosition == null)
            {
                throw new InvalidOperationException(string.Format(
                    CultureInfo.InvariantCulture,
                    "Failed to convert position to local grid while computing the position difference. Source CRS is {0} ",
                    technicalPoint.Position.CRS));
            }
            // Argument order is unshifted position first, shifted position second.
            Numerics.ComputePositionDifference(otherPosition, position, out var difference);
            return difference;
        }

        /// <summary>
        /// Applies a HelmertXYH to one technical point in place, going through local grid when the
        /// point is stored in another CRS.
        /// </summary>
        internal static void Transform(this ITechnicalPoint technicalPoint, Lazy<ITransformationSetProvider> transformationSetProvider, HelmertXYH helmertXYH)
        {
            if (technicalPoint == null)
            {
                throw new ArgumentNullException(nameof(technicalPoint));
            }

            if (technicalPoint.Position == null)
            {
                throw new ArgumentException($"Technical '{technicalPoint.PointRole}' point {technicalPoint.PointId()} position is null", nameof(technicalPoint));
            }

            if (helmertXYH == null)
            {
                throw new ArgumentNullException(nameof(helmertXYH));
            }

            Logger.Debug(() => string.Format(CultureInfo.InvariantCulture, "Apply helmertXYH transformation:{0}", helmertXYH));
            using (var evaluator = new HelmertXYHEvaluator(helmertXYH))
            {
                // The lambda changes the position's X, Y and Z in place; it captures the
                // evaluator, so it may only run inside this using block.
                Action<IPosition> forwardTransformation = p =>
                {
                    var deltaE = p.X;
                    var deltaN = p.Y;
                    var deltaH = p.Z;
                    evaluator.ApplyForward(deltaE, deltaN, deltaH, out deltaE, out deltaN, out deltaH);
                    p.X = deltaE;
                    p.Y = deltaN;
                    p.Z = deltaH;
                };

                // Resolves to the private object-typed Transform, which skips points without a
                // usable position.
                technicalPoint.Transform(transformationSetProvider, forwardTransformation);
            }
        }

        /// <summary>
        /// Composes the transformation onto the revision's existing matrix instead of replacing it,
        /// so repeated calls build up.
        /// </summary>
        internal static void Transform(this IPointCloudRevision pointCloudRevision, TransformationParam transformationParam)
        {
            if (pointCloudRevision == null)
            {
                throw new ArgumentNullException(nameof(pointCloudRevision));
            }

            if (transformationParam == null)
            {
                throw new ArgumentNullException(nameof(transformationParam));
            }

            // Only HelmertXYH and Helmert3D parameters are accepted; other types throw
            // ArgumentException there.
            var matrix = transformationParam.CreateTransformNaNAware();
            pointCloudRevision.Transform *= matrix;
        }

        /// <summary>
        /// Same composition as for point cloud revisions: the new matrix is multiplied onto the
        /// model's current Transform.
        /// </summary>
        internal static void Transform(this IIfcModel ifcModel, TransformationParam transformationParam)
        {
            if (ifcModel == null)
            {
                throw new ArgumentNullException(nameof(ifcModel));
            }

            if (transformationParam == null)
            {
                throw new ArgumentNullException(nameof(transformationParam));
            }

            var matrix = transformationParam.CreateTransformNaNAware();
            ifcModel.Transform *= matrix;
        }

        /// <summary>
        /// Dispatches on the runtime type of the parameters, checking HelmertXYH before Helmert3D;
        /// any other type throws.
        /// </summary>
        internal static void Transform(this IEnumerable<ITechnicalPoint> technicalPoints, Lazy<ITransformationSetProvider> transformationSetProvider, TransformationParam transformationParam)
        {
            if (technicalPoints == null)
            {
                throw new ArgumentNullException(nameof(technicalPoints));
            }

            if (transformationParam == null)
            {
                throw new ArgumentNullException(nameof(transformationParam));
            }

            if (transformationParam is HelmertXYH helmertXYH)
            {
                technicalPoints.Transform(transformationSetProvider, helmertXYH);
            }
            else if (transformationParam is Helmert3D helmert3D)
            {
                technicalPoints.Transform(transformationSetProvider, helmert3D);
            }
            else
            {
                throw new ArgumentException($"Unknown transformationParam {transformationParam.GetType()}", nameof(transformationParam));
            }
        }

        /// <summary>
        /// Applies a conformal 3D Helmert to each point through a temporary Transformation wrapper,
        /// in local grid like the other point transformations.
        /// </summary>
        internal static void Transform(this IEnumerable<ITechnicalPoint> technicalPoints, Lazy<ITransformationSetProvider> transformationSetProvider, Helmert3D helmert3D)
        {
            if (technicalPoints == null)
            {
                throw new ArgumentNullException(nameof(technicalPoints));
            }

            if (helmert3D == null)
            {
                throw new ArgumentNullException(nameof(helmert3D));
            }

            Logger.Debug(() => string.Format(CultureInfo.InvariantCulture, "Apply 3D helmert transformation:{0}", helmert3D));
            // The evaluator works on a Transformation, so the parameters are wrapped in one that
            // exists only for this call.
            var transformation = new Transformation { Name = "Generated from 3D helmert parameters", TransformationParam = helmert3D };
            using (var evaluator = new TranformationEvaluator(transformation))
            {
                Action<IPosition> forwardTransformation = p =>
                {
                    var x = 0d;
                    var y = 0d;
                    var z = 0d;
                    evaluator.Conformal3DApplyForward(p.X, p.Y, p.Z, out x, out y, out z);
                    p.X = x;
                    p.Y = y;
                    p.Z = z;
                };

                technicalPoints.Transform(transformationSetProvider, forwardTransformation);
            }
        }

        /// <summary>
        /// Same per-point HelmertXYH step as the single-point overload, with one evaluator shared
        /// by all points of the sequence.
        /// </summary>
        internal static void Transform(
            this IEnumerable<ITechnicalPoint> technicalPoints,
            Lazy<ITransformationSetProvider> transformationSetProvider, HelmertXYH helmertXYH)
        {
            if (technicalPoints == null)
            {
                throw new ArgumentNullException(nameof(technicalPoints));
            }

            if (helmertXYH == null)
            {
                throw new ArgumentNullException(nameof(helmertXYH));
            }

            Logger.Debug(() => string.Format(CultureInfo.InvariantCulture, "Apply helmertXYH transformation:{0}", helmertXYH));
            using (var evaluator = new HelmertXYHEvaluator(helmertXYH))
            {
                Action<IPosition> forwardTransformation = p =>
                {
                    var deltaE = p.X;
                    var deltaN = p.Y;
                    var deltaH = p.Z;
                    evaluator.ApplyForward(deltaE, deltaN, deltaH, out deltaE, out deltaN, out deltaH);
                    p.X = deltaE;
                    p.Y = deltaN;
                    p.Z = deltaH;
                };

                technicalPoints.Transform(transformationSetProvider, forwardTransformation);
            }
        }

        /// <summary>
        /// Zero or undefined differences do nothing; local-grid differences are applied as a
        /// HelmertXYH, WGS84 Cartesian ones as a direct X, Y, Z shift, and any other CRS throws.
        /// </summary>
        internal static void Transform(
            this IEnumerable<ITechnicalPoint> technicalPoints,
            Lazy<ITransformationSetProvider> transformationSetProvider, IPositionDifference positionDifference)
        {
            if (positionDifference == null)
            {
                throw new ArgumentNullException(nameof(positionDifference));
            }

            if (!positionDifference.IsUndefinedOrZero())
            {
                if (positionDifference.IsLocalGrid())
                {
                    technicalPoints.Transform(transformationSetProvider, HelmertXYH.FromPositionDifference(positionDifference));
                    return;
                }

                if (positionDifference.IsWGS84Cartesian())
                {
                    Logger.Debug(() => string.Format(CultureInfo.InvariantCulture, "Apply wgs84 cartesian: {0}, {1}, {2}", positionDifference.DX, positionDifference.DY, positionDifference.DZ));
                    foreach (var technicalPoint in technicalPoints)
                    {
                        var position = technicalPoint.Position;
                        // This path needs all three coordinates, which is stricter than the
                        // local-grid path; points that fail the test are skipped silently.
                        if (position != null && !position.CRS.IsUndefined() && position.HasXYZ())
                        {
                            bool otherCRSImpl = false;
                            if (!position.IsWGS84Cartesian())
                            {
                                // A point already in WGS84 Cartesian is shifted on its own
                                // position object in place; other points are converted, shifted
                                // and converted back.
                                position = transformationSetProvider.ToCRS(technicalPoint.DataSource, position, CoordinateReferenceSystem.WGS84Cartesian);
                                if (position == null)
                                {
                                    throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Conversion to WGS84Cartesian failed for coordinate reference system '{0}'", technicalPoint.Position.CRS));
                                }

                                otherCRSImpl = true;
                            }
                            // If a later point fails to convert, the exception leaves the earlier
                            // points in the sequence already shifted.
                            position.X += positionDifference.DX;
                            position.Y += positionDifference.DY;
                            position.Z += positionDifference.DZ;
                            if (otherCRSImpl)
                            {
                                // The point's original CRS, still on technicalPoint.Position, is
                                // the target, so the point keeps its CRS after the shift.
                                position = transformationSetProvider.ToCRS(technicalPoint.DataSource, position, technicalPoint.Position.CRS);
                                if (position == null)
                                {
                                    throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Conversion from WGS84Cartesian to '{0}' failed.", technicalPoint.Position.CRS));
                                }

                                technicalPoint.Position = position;
                            }
                        }
                    }

                    return;
                }

                throw new InvalidOperationException("Restricted coordinate reference system of type WGS84Cartesian.");
            }
        }

        /// <summary>
        /// Mirrors the position-difference overload: local-grid setups become a HelmertXYH, WGS84
        /// Cartesian setups apply only their shift, and zero or undefined setups do nothing.
        /// </summary>
        internal static void Transform(
            this IEnumerable<ITechnicalPoint> technicalPoints,
            Lazy<ITransformationSetProvider> transformationSetProvider, IShiftAndRotateSetup shiftAndRotateSetup)
        {
            if (shiftAndRotateSetup == null)
            {
                throw new ArgumentNullException(nameof(shiftAndRotateSetup));
            }

            if (!shiftAndRotateSetup.IsUndefinedOrZero())
            {
                if (shiftAndRotateSetup.IsLocalGrid())
                {
                    technicalPoints.Transform(transformationSetProvider, HelmertXYH.FromShiftAndRotateSetup(shiftAndRotateSetup));
                    return;
                }

                if (shiftAndRotateSetup.IsWGS84Cartesian())
                {
                    if (shiftAndRotateSetup.HasRotation())
                    {
                        throw new NotSupportedException("Rotation is not supported for coordinate reference system of type WGS84Cartesian.");
                    }

                    // Without rotation only the setup's shift matters, so it is applied as a plain
                    // Cartesian translation.
                    technicalPoints.Transform(transformationSetProvider, shiftAndRotateSetup.Shift);
                    return;
                }

                throw new InvalidOperationException("Restricted coordinate reference system of type WGS84Cartesian.");
            }
        }

        /// <summary>
        /// Builds the matrix once and multiplies it onto every revision's existing Transform.
        /// </summary>
        internal static void Transform(this IEnumerable<IPointCloudRevision> pointCloudRevisions, HelmertXYH helmertXYH)
        {
            if (pointCloudRevisions == null)
            {
                throw new ArgumentNullException(nameof(pointCloudRevisions));
            }

            if (helmertXYH == null)
            {
                throw new ArgumentNullException(nameof(helmertXYH));
            }

            var matrix = helmertXYH.CreateTransformNaNAware();
            foreach (var pointCloudRevision in pointCloudRevisions)
            {
                pointCloudRevision.Transform *= matrix;
            }
        }

        /// <summary>
        /// Copies the orientation and setup application from a station setup onto the instrument
        /// setup, keeping the earlier measurement and target source for each observation whose
        /// measurement matches one held before.
        /// </summary>
        internal static void UpdateFromStationSetup(this TPSInstrumentSetup tpsInstrumentSetup, IStationSetup stationSetup)
        {
            if (tpsInstrumentSetup == null)
            {
                throw new ArgumentNullException(nameof(tpsInstrumentSetup));
            }

            if (stationSetup == null)
            {
                throw new ArgumentNullException(nameof(stationSetup));
            }

            // The lookup is taken from the instrument setup before its application is replaced, so
            // it reflects the observations held until now.
            var measurementLookup = tpsInstrumentSetup.SetupApplicationObservations().ToEntityDictionary(so => so.Measurement);
            tpsInstrumentSetup.OrientationAzimuth = stationSetup.OrientationAzimuth;
            // The cast throws InvalidCastException when the station setup's application is not a
            // TPS setup application.
            tpsInstrumentSetup.SetupApplication = (ITPSSetupApplication)stationSetup.Application;

            foreach (var setupObservation in tpsInstrumentSetup.SetupApplication.SetupObservations)
            {
                // Observations with no match in the earlier lookup keep the values that came with
                // the new application.
                if (measurementLookup.TryGetValue(setupObservation.Measurement, out var other))
                {
                    setupObservation.Measurement = other.Measurement;
                    setupObservation.TargetSource = other.TargetSource;
                }
            }
        }

        /// <summary>
        /// Takes object so both TransformationParam and HelmertXYH callers land here; the interface
        /// checks choose the matrix builder at runtime.
        /// </summary>
        private static Matrix4D CreateTransformNaNAware(this object transformationParam)
        {
            if (transformationParam is IHelmertXYH helmertXYH)
            {
                return HelmertXYHExtensions.CreateTransformNaNAware(helmertXYH);
            }
            if (transformationParam is IHelmert3D helmert)
            {
                return Helmert3DExtensions.CreateTransformNaNAware(helmert);
            }
            throw new ArgumentException(string.Format("Unsupported transformation type: {0}", transformationParam.GetType()), nameof(transformationParam));
        }

        /// <summary>
        /// Typed as object, so calls on a single technical point with an action resolve here; a
        /// non-ITechnicalPoint argument throws InvalidCastException at the cast.
        /// </summary>
        private static void Transform(this object technicalPoint, Lazy<ITransformationSetProvider> transformationSetProvider, Action<IPosition> forwardTransformation)
        {
            var position = ((ITechnicalPoint)technicalPoint)?.Position;
            // Points with no position, an undefined CRS or no coordinates are skipped without
            // error, and in that case a null action is never checked.
            if (position != null && !position.CRS.IsUndefined() && position.HasXYOrZ())
            {
                bool otherCRSImpl = false;
                // For a point already in local grid the action changes the point's own position
                // object, and no reassignment is needed.
                if (!position.IsLocalGrid())
                {
                    position = transformationSetProvider.ToLocalGrid(((IGroupable)technicalPoint).DataSource, position);
                    if (position == null)
                    {
                        throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Conversion to LocalGrid failed for coordinate reference system '{0}'", ((ITechnicalPoint)technicalPoint).Position.CRS));
                    }

                    otherCRSImpl = true;
                }

                // The null check comes after the local-grid conversion, so a failed conversion is
                // reported before a missing action.
                if (forwardTransformation == null)
                {
                    throw new ArgumentNullException(nameof(forwardTransformation));
                }

                forwardTransformation(position);
                if (otherCRSImpl)
                {
                    // Converts back to the CRS the point had before the call and then stores the
                    // result, so the point keeps its CRS.
                    position = transformationSetProvider.ToCRS(((IGroupable)technicalPoint).DataSource, position, ((ITechnicalPoint)technicalPoint).Position.CRS);
                    if (position == null)
                    {
                        throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Conversion from LocalGrid failed for coordinate reference system '{0}'", ((ITechnicalPoint)technicalPoint).Position.CRS));
                    }

                    ((ITechnicalPoint)technicalPoint).Position = position;
                }
            }
        }

        /// <summary>
        /// Applies the same action to every point in sequence; an exception stops the loop and
        /// leaves earlier points already transformed.
        /// </summary>
        private static void Transform(this IEnumerable<ITechnicalPoint> technicalPoints, Lazy<ITransformationSetProvider> transformationSetProvider, Action<IPosition> forwardTransformation)
        {
            foreach (var technicalPoint in technicalPoints)
            {
                technicalPoint.Transform(transformationSetProvider, forwardTransformation);
            }
        }
    }
}
