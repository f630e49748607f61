using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Gnss;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Workspace.Project;
using Ellipsoid = Alrinor.Sprout.Dom.CoordinateSystems.Ellipsoid;

namespace Alrinor.Sprout.Dom.Extended.GNSS {
    /// <summary>
    /// Statistics related to static as kinematics segment of GNSS processing.
    /// </summary>
    public sealed class StaticAsKinematicsStatistics : PropertyChangedBase {
        #region Private fields

        private readonly CoordinateOrder coordinateOrder;
        private readonly IGNSSKernelResult gnssKernelResult;
        private Vector3D average;
        private Vector3D rootMeanSquareError;
        private Vector3D standardDeviation;
        private readonly IGNSSPosition referenceGNSSPosition;

        #endregion Private fields

        #region Constructor(s)

        /// <summary>
        /// The reference position may be null. Residuals are then computed against a NaN reference
        /// vector, and the first static as kinematics position serves as the origin.
        /// </summary>
        internal StaticAsKinematicsStatistics(IGNSSKernelResult gnssKernelResult, IGNSSPosition referenceGNSSPosition, OrdinateProvider ordinateProvider) {
            this.referenceGNSSPosition = referenceGNSSPosition;
            this.gnssKernelResult = gnssKernelResult ?? throw new ArgumentNullException(nameof(gnssKernelResult));
            // A missing ordinate provider falls back to the default order, in which Easting (Y) is
            // shown first and Northing (X) second.
            coordinateOrder = ordinateProvider?.CoordinateOrder ?? CoordinateOrder.EastingNorthing;

            // Statistics are computed once here. Nothing recomputes them later, so the values
            // reflect the kernel result as it was at construction.
            ComputeStatistics();
        }

        #endregion Constructor(s)

        #region Properties

        /// <summary>
        /// Average computed over static as kinematics positions.
        /// </summary>
        public Vector3D Average => average;

        /// <summary>
        /// Average of of Easting (y) computed over static as kinematics positions.
        /// </summary>
        public double AverageEasting => average.Y;

        /// <summary>
        /// First ordinate depending upon the Order in which N and E are being displayed.Can be either X or Y.
        /// Based on <see cref="OrdinateProvider" />.
        /// </summary>
        /// <value>
        ///	<b>Easting (Y),</b> When N is being displayed last.<br/>
        ///	<b>Northing (X),</b> When E is being displayed last.
        /// </value>
        public double AverageFirstOrdinate => coordinateOrder == CoordinateOrder.EastingNorthing ? average.Y : average.X;

        /// <summary>
        /// Average of Northing (x) computed over static as kinematics positions.
        /// </summary>
        public double AverageNorthing => average.X;

        /// <summary>
        /// Second ordinate depending upon the Order in which N and E are being displayed.Can be either X or Y.
        /// Based on <see cref="OrdinateProvider" />.
        /// </summary>
        /// ///
        /// <value>
        ///	<b>Easting (Y),</b> When N is being displayed last.<br/>
        ///	<b>Northing (X),</b> When E is being displayed last.
        /// </value>
        public double AverageSecondOrdinate => coordinateOrder == CoordinateOrder.EastingNorthing ? average.X : average.Y;

        /// <summary>
        /// Average of Height (Z) computed over static as kinematics positions.
        /// </summary>
        public double AverageThirdOrdinate => average.Z;

        /// <summary>
        /// IGNSS position that acts as a reference to compute Root Mean Square Error & Standard Deviation.
        /// </summary>
        public IGNSSPosition ReferenceGNSSPosition => referenceGNSSPosition;

        /// <summary>
        /// Root Mean Square Error computed over static as kinematics positions.
        /// </summary>
        public Vector3D RootMeanSquareError => rootMeanSquareError;

        /// <summary>
        /// Root Mean Square Error of of Easting (y) computed over static as kinematics positions.
        /// </summary>
        public double RootMeanSquareErrorEasting => rootMeanSquareError.Y;

        /// <summary>
        /// First ordinate depending upon the Order in which N and E are being displayed.Can be either X or Y.
        /// Based on <see cref="OrdinateProvider" />.
        /// </summary>
        /// <value>
        ///	<b>Easting (Y),</b> When N is being displayed last.<br/>
        ///	<b>Northing (X),</b> When E is being displayed last.
        /// </value>
        public double RootMeanSquareErrorFirstOrdinate => coordinateOrder == CoordinateOrder.EastingNorthing ? rootMeanSquareError.Y : rootMeanSquareError.X;

        /// <summary>
        /// Root Mean Square Error of Northing (x) computed over static as kinematics positions.
        /// </summary>
        public double RootMeanSquareErrorNorthing => rootMeanSquareError.X;

        /// <summary>
        /// Second ordinate depending upon the Order in which N and E are being displayed.Can be either X or Y.
        /// Based on <see cref="OrdinateProvider" />.
        /// </summary>
        /// <value>
        ///	<b>Easting (Y),</b> When N is being displayed last.<br/>
        ///	<b>Northing (X),</b> When E is being displayed last.
        /// </value>
        public double RootMeanSquareErrorSecondOrdinate => coordinateOrder == CoordinateOrder.EastingNorthing ? rootMeanSquareError.X : rootMeanSquareError.Y;

        /// <summary>
        /// Root Mean Square Error of Height (Z) computed over static as kinematics positions.
        /// </summary>
        public double RootMeanSquareErrorThirdOrdinate => rootMeanSquareError.Z;

        /// <summary>
        /// Standard Deviation computed over static as kinematics positions.
        /// </summary>
        public Vector3D StandardDeviation => standardDeviation;

        /// <summary>
        /// Standard Deviation of Easting (y) computed over static as kinematics positions.
        /// </summary>
        public double StandardDeviationEasting => standardDeviation.Y;

        /// <summary>
        /// First ordinate depending upon the Order in which N and E are being displayed.Can be either X or Y.
        /// Based on <see cref="OrdinateProvider" />.
        /// </summary>
        /// <value>
        ///	<b>Easting (Y),</b> When N is being displayed last.<br/>
        ///	<b>Northing (X),</b> When E is being displayed last.
        /// </value>
        public double StandardDeviationFirstOrdinate => coordinateOrder == CoordinateOrder.EastingNorthing ? standardDeviation.Y : standardDeviation.X;

        /// <summary>
        /// Standard Deviation of Northing (x) computed over static as kinematics positions.
        /// </summary>
        public double StandardDeviationNorthing => standardDeviation.X;

        /// <summary>
        /// Second ordinate depending upon the Order in which N and E are being displayed.Can be either X or Y.
        /// Based on <see cref="OrdinateProvider" />.
        /// </summary>
        /// <value>
        ///	<b>Easting (Y),</b> When N is being displayed last.<br/>
        ///	<b>Northing (X),</b> When E is being displayed last.
        /// </value>
        public double StandardDeviationSecondOrdinate => coordinateOrder == CoordinateOrder.EastingNorthing ? standardDeviation.X : standardDeviation.Y;

        /// <summary>
        /// Standard Deviation of Height (Z) computed over static as kinematics positions.
        /// </summary>
        public double StandardDeviationThirdOrdinate => standardDeviation.Z;

        #endregion Properties

        #region static methods

        /// <summary>
        /// Calculates the position residuals of GNSS positions with respect to a reference position, both in the given target coordinate reference system.
        /// </summary>
        /// <param name="gnssPositions">The GNSS positions of which the residuals shall be calculated.</param>
        /// <param name="referencePosition">The reference position.</param>
        /// <param name="targetCoordinateReferenceSystem">The target coordinate reference system.</param>
        /// <param name="targetCoordinateSystemOrigin">The origin of the target coordinate system.</param>
        /// <returns>The position residuals of the GNSS positions with respect to the reference position; can
        /// be <c>null</c> if something goes wrong.</returns>
        public static IEnumerable<KeyValuePair<GPSTime, Vector3D>> CalculatePositionResiduals(IEnumerable<IGNSSPosition> gnssPositions, IPosition referencePosition, ICoordinateReferenceSystem targetCoordinateReferenceSystem, IPosition targetCoordinateSystemOrigin) {
            // The && binds tighter than ||. Null is returned when the origin lacks XYZ, or when
            // neither the target system nor the origin is WGS84.
            if (!targetCoordinateSystemOrigin.HasXYZ() || !targetCoordinateReferenceSystem.IsWGS84() && !targetCoordinateSystemOrigin.IsWGS84()) {
                return null;
            }

            // The evaluator exists only for a non WGS84 target. A null resource in a using
            // statement is allowed and is simply not disposed.
            using (var kernel = new GNSSKernel())
            using (var transformationSetEvaluator = targetCoordinateReferenceSystem.IsWGS84() ? null : new TransformationSetEvaluator(CreateTransformationSet(targetCoordinateSystemOrigin))) {
                // The reference is converted only when its coordinate system differs from the
                // target. Without this conversion, residuals would mix two coordinate systems.
                if (!targetCoordinateReferenceSystem.IsWGS84() && referencePosition?.CRS != null && !referencePosition.CRS.CoordinateSystemEquals(targetCoordinateReferenceSystem)) {
                    // A failed conversion returns null rather than giving residuals against an
                    // unconverted reference.
                    if (transformationSetEvaluator == null || !transformationSetEvaluator.ConvertCoordinates(ref referencePosition, targetCoordinateReferenceSystem)) {
                        return null;
                    }
                }

                // A null reference is passed as Vector3D.NaN, and the kernel receives it in that
                // form.
                return kernel.CalculatePositionResiduals(transformationSetEvaluator, targetCoordinateReferenceSystem, referencePosition == null ? Vector3D.NaN : new Vector3D(referencePosition.X, referencePosition.Y, referencePosition.Z), gnssPositions);
            }
        }

        /// <summary>
        /// Calculates the position residuals of the static as kinematics positions with respect to the reference GNSS position.
        /// </summary>
        /// <returns>The position residuals; can be <c>null</c> if something goes wrong.</returns>
        public IEnumerable<KeyValuePair<GPSTime, Vector3D>> CalculatePositionResiduals() {
            // Without static as kinematics positions, null is returned. ComputeStatistics then
            // leaves every statistic at NaN.
            if (gnssKernelResult.StaticAsKinematic != null && gnssKernelResult.StaticAsKinematic.Positions.Count > 0) {
                var referenceGNSSPosition = ReferenceGNSSPosition;
                var referencePosition = referenceGNSSPosition?.CreatePosition();
                // Without a reference, the first position anchors the origin, so a non-empty list
                // is required. The guard above ensures this.
                var origin = referencePosition ?? gnssKernelResult.StaticAsKinematic.Positions[0].CreatePosition();
                // Residuals are requested in the local grid centred on the origin (northing, easting)
                // with ellipsoidal heights.
                return CalculatePositionResiduals(gnssKernelResult.StaticAsKinematic.Positions, referencePosition, new CoordinateReferenceSystem {
                    CoordinateSystem = CoordinateSystemKind.Grid,
                    GeodeticDatum = GeodeticDatumKind.Local,
                    HeightKind = HeightKind.Ellipsoidal
                }, origin);
            }

            return null;
        }

        /// <summary>
        /// Creates the transformation set.
        /// </summary>
        /// <param name="position">The position.</param>
        /// <returns>The transformation set; can be <c>null</c> if something goes wrong.</returns>
        private static ITransformationSet CreateTransformationSet(object position) {
            // This returns null for a missing or non WGS84 position, and in that case the
            // evaluator is built from a null set.
            if (position == null) {
                return null;
            }

            if (!((IPosition)position).IsWGS84()) {
                return null;
            }

            // The conversion below works on this new Position and not on the caller's object.
            var point = new Position((IPosition)position);
            // Phi0 and Lambda0 are taken from X and Y, so a Cartesian point must first become
            // ellipsoidal, giving latitude in X and longitude in Y.
            if (point.IsCartesian()) {
                if (!point.ConvertWGS84CartesianToEllipsoidal()) {
                    return null;
                }
            }

            // A transverse Mercator centred on the point, with zero false offsets and unit scale,
            // gives a local grid in which the point lies at the grid origin.
            var projection = new Projection {
                ProjectionParam = new TransverseMercator {
                    FalseE = 0.0,
                    FalseN = 0.0,
                    Scale = 1.0,
                    Phi0 = point.X,
                    Lambda0 = point.Y,
                    ZoneWidth = 6.0.ToAngle(AngularUnit.DecimalDegrees)
                }
            };

            var transformationSet = new TransformationSet {
                TransformationSetKind = TransformationSetKind.ProjectedGeographic,
                Ellipsoid = Ellipsoid.WGS84Ellipsoid,
                Projection = projection
            };

            return transformationSet;
        }

        #endregion static methods

        #region private method(s)

        /// <summary>
        /// Calculates Mean / Average of the computed estimated position's coordinates(N, E & H) and their standard deviation.
        /// </summary>
        /// <remarks>
        /// The formula for computing the standard deviation is given below: <br/>
        /// https://en.wikipedia.org/wiki/Standard_deviation#Corrected_sample_standard_deviation <br/>
        /// <a href="https://en.wikipedia.org/wiki/Standard_deviation#Corrected_sample_standard_deviation">Wikipedia Link</a>.
        /// </remarks>
        private void ComputeStatistics() {
            // NaN marks "no statistics". It stays in place when residuals are null or empty, so
            // the display shows NaN instead of zeros.
            average = Vector3D.NaN;
            rootMeanSquareError = Vector3D.NaN;
            standardDeviation = Vector3D.NaN;

            var residuals = CalculatePositionResiduals();
            // The list is materialised once because it is enumerated three times: for Count, for
            // the mean and for the spread.
            var residualList = residuals?.ToList();

            if (residualList != null && residualList.Count > 0) {
                average = new Vector3D(0.0, 0.0, 0.0);
                foreach (var item in residualList) {
                    average += item.Value;
                }

                // The average is the mean offset from the reference, that is, the bias per axis.
                average /= residualList.Count;
                var standardDeviations = new Vector3D(0.0, 0.0, 0.0);
                foreach (var item in residualList) {
                    // The sign of diff does not matter because it is only squared.
                    var diff = average - item.Value;
                    standardDeviations.X += diff.X * diff.X;
                    standardDeviations.Y += diff.Y * diff.Y;
                    standardDeviations.Z += diff.Z * diff.Z;
                }

                // This is the sample standard deviation with an n - 1 divisor. For a single
                // residual the divisor is zero, 0.0 / 0 is NaN, and both standard deviation and
                // RMSE become NaN while the average stays valid. Example: residuals 0.01, 0.03,
                // 0.05 give a mean of 0.03, a sum of squares of 0.0008, and sqrt(0.0008 / 2) =
                // 0.02.
                standardDeviation = new Vector3D(System.Math.Sqrt(standardDeviations.X / (residualList.Count - 1)), System.Math.Sqrt(standardDeviations.Y / (residualList.Count - 1)), System.Math.Sqrt(standardDeviations.Z / (residualList.Count - 1)));

                // RMSE combines spread and bias as sqrt(sd² + mean²). Example: sd 0.04 and mean
                // 0.03 give 0.05. Because sd uses n - 1, this differs slightly from the plain root
                // mean square of the residuals.
                rootMeanSquareError = new Vector3D(System.Math.Sqrt(standardDeviation.X * standardDeviation.X + average.X * average.X), System.Math.Sqrt(standardDeviation.Y * standardDeviation.Y + average.Y * average.Y), System.Math.Sqrt(standardDeviation.Z * standardDeviation.Z + average.Z * average.Z));
            }

            // Refresh raises change notification for all properties at once, which covers every
            // ordinate accessor derived from the three vectors.
            Refresh();
        }

        #endregion private method(s)
    }
}
