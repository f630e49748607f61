/*
 * The public overloads sort the setup observations into position and height lists, pairing each
 * one with its target position at the same index. The main overload then runs the orientation or
 * position fit first and the height mean second. Northing and easting are passed by reference
 * between these steps. The station position is written only after both steps have succeeded. Each
 * step writes its residuals onto the observations it used. The final standard deviation pass reads
 * those residuals back from all setup observations of the application.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Geomatics.Contracts.Math;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math.Units;
using NLog;

namespace Alrinor.Sprout.Geomatics.Math
{
    /// <summary>
    /// Computes a TPS station setup from its setup observations in the local grid: position and
    /// orientation by a plane similarity fit of the polar measurements onto the known targets
    /// (scale fixed to 1 unless requested), orientation alone from a known station, and height as
    /// the mean of the trigonometric height transfers. Residuals and standard deviations are
    /// written back to the observations and the setup application.
    /// </summary>
    public sealed class SetupCalculation : ISetupCalculation
    {
        /// <summary>
        /// This logger receives only the two failure messages written by the main overload.
        /// </summary>
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Uses 0.025 as the default tolerance for both position and height.
        /// </summary>
        public bool TryCalculate(ref ITPSInstrumentSetup tpsInstrumentSetup, out bool isPositionSolutionValid, out bool isHeightSolutionValid)
        {
            return TryCalculate(ref tpsInstrumentSetup, 0.025, 0.025, out isPositionSolutionValid, out isHeightSolutionValid);
        }

        /// <summary>
        /// Selects the observations by their target usage and runs the calculation with the
        /// options of the setup application.
        /// </summary>
        public bool TryCalculate(ref ITPSInstrumentSetup tpsInstrumentSetup, double tolerancePosition, double toleranceHeight, out bool isPositionSolutionValid, out bool isHeightSolutionValid)
        {
            isPositionSolutionValid = false;
            isHeightSolutionValid = false;
            ITPSSetupApplication application = tpsInstrumentSetup?.SetupApplication;
            if (application?.SetupObservations == null)
            {
                return false;
            }

            // An observation used for PositionAndHeight appears in both lists, so it takes part in
            // the horizontal fit and in the height mean.
            List<ITPSSetupObservation> positionObservations = application.SetupObservations
                .Where(o => o.TargetSource != null && (o.FreeStationTargetUsage == FreeStationTargetUsage.Position || o.FreeStationTargetUsage == FreeStationTargetUsage.PositionAndHeight))
                .ToList();
            List<ITPSSetupObservation> heightObservations = application.SetupObservations
                .Where(o => o.TargetSource != null && (o.FreeStationTargetUsage == FreeStationTargetUsage.Height || o.FreeStationTargetUsage == FreeStationTargetUsage.PositionAndHeight))
                .ToList();
            // The target lists are built by the same projection as the observation lists, so index
            // i of each pair always refers to the same observation. The current technical point
            // position, which may be null, serves as the known station.
            return TryCalculate(
                ref tpsInstrumentSetup,
                tpsInstrumentSetup.TechnicalPoint?.Position,
                positionObservations,
                heightObservations,
                positionObservations.Select(o => o.TargetSource.Position).ToList(),
                heightObservations.Select(o => o.TargetSource.Position).ToList(),
                application.SetupCalculationOptions,
                tolerancePosition,
                toleranceHeight,
                out isPositionSolutionValid,
                out isHeightSolutionValid);
        }

        /// <summary>
        /// Computes the requested parts of the setup. The targets are local grid positions at the
        /// index of their observation. Returns false when a requested part could not be computed.
        /// </summary>
        public bool TryCalculate(
            ref ITPSInstrumentSetup tpsInstrumentSetup,
            IPosition localGridTPSInstrumentSetupPosition,
            IList<ITPSSetupObservation> tpsSetupObservationsPosition,
            IList<ITPSSetupObservation> tpsSetupObservationsHeight,
            IList<IPosition> targetsPosition,
            IList<IPosition> targetsHeight,
            SetupCalculationOptions parameters,
            double tolerancePosition,
            double toleranceHeight,
            out bool isPositionSolutionValid,
            out bool isHeightSolutionValid)
        {
            isPositionSolutionValid = false;
            isHeightSolutionValid = false;
            if (tpsInstrumentSetup?.SetupApplication == null)
            {
                return false;
            }

            ITPSSetupApplication application = tpsInstrumentSetup.SetupApplication;
            bool computePosition = parameters.HasFlag(SetupCalculationOptions.Position);
            // A position fit always yields an orientation as well, so requesting Position alone
            // also updates the orientation.
            bool computeOrientation = parameters.HasFlag(SetupCalculationOptions.Orientation) || computePosition;
            bool computeHeight = parameters.HasFlag(SetupCalculationOptions.Height);
            bool computeScale = parameters.HasFlag(SetupCalculationOptions.Scale);

            // X carries the northing and Y the easting, matching how the targets are read in the
            // fit. NaN here means there is no known station, which makes an orientation-only run
            // fail.
            double northing = localGridTPSInstrumentSetupPosition?.X ?? double.NaN;
            double easting = localGridTPSInstrumentSetupPosition?.Y ?? double.NaN;
            double height = localGridTPSInstrumentSetupPosition?.Z ?? double.NaN;
            bool result = true;

            if (computeOrientation)
            {
                // When only the orientation is requested, northing and easting pass through
                // unchanged and serve as the fixed station.
                if (!TryCalculatePositionAndOrientation(tpsInstrumentSetup, tpsSetupObservationsPosition, targetsPosition, computePosition, computeScale, tolerancePosition, ref northing, ref easting, out isPositionSolutionValid))
                {
                    Log.Error("Setup application failed! Insufficient data.");
                    result = false;
                }
            }

            if (computeHeight)
            {
                if (TryCalculateHeight(tpsInstrumentSetup, tpsSetupObservationsHeight, targetsHeight, toleranceHeight, out double stationHeight, out isHeightSolutionValid))
                {
                    height = stationHeight;
                }
                else
                {
                    Log.Error("Setup application failed! Not enough observations.");
                    result = false;
                }
            }

            // The station is written only when every requested part succeeded and the horizontal
            // position is known. A NaN height still allows an XY position to be written.
            if (result && (computePosition || computeHeight) && !double.IsNaN(northing) && !double.IsNaN(easting))
            {
                SetStationPosition(tpsInstrumentSetup, localGridTPSInstrumentSetupPosition, northing, easting, height);
            }

            // This runs even after a failure, so the deviations reflect whatever residuals the
            // observations hold at this point, including those from earlier runs on observations
            // that were skipped this time.
            CalculateStandardDeviations(application);
            return result;
        }

        /// <summary>
        /// Fits the station in the plane and returns false when there is too little usable data.
        /// The isValid flag separately reports whether each fitted target lies within the
        /// tolerance.
        /// </summary>
        private static bool TryCalculatePositionAndOrientation(
            ITPSInstrumentSetup setup,
            IList<ITPSSetupObservation> observations,
            IList<IPosition> targets,
            bool computePosition,
            bool computeScale,
            double tolerance,
            ref double northing,
            ref double easting,
            out bool isValid)
        {
            isValid = false;
            // Observations and targets are paired by index, so lists of different lengths cannot
            // be matched and are rejected.
            if (observations == null || targets == null || observations.Count != targets.Count)
            {
                return false;
            }

            // Polar points in the instrument frame (circle zero as north) and their grid targets.
            var local = new List<double[]>();
            var grid = new List<double[]>();
            var used = new List<int>();
            for (int i = 0; i < observations.Count; i++)
            {
                ITPSMeasurement measurement = observations[i].Measurement;
                IPosition target = targets[i];
                if (measurement == null || target == null || double.IsNaN(target.X) || double.IsNaN(target.Y))
                {
                    continue;
                }

                double direction = Direction(measurement);
                double distance = HorizontalDistance(measurement);
                // A missing distance only disqualifies an observation when the position is being
                // solved. An orientation-only run needs nothing but the direction.
                if (double.IsNaN(direction) || (computePosition && double.IsNaN(distance)))
                {
                    continue;
                }

                // The array holds the local north component, the local east component, the
                // direction and the distance. In an orientation-only run the components may be
                // NaN, and only the direction is read later.
                local.Add(new[] { distance * System.Math.Cos(direction), distance * System.Math.Sin(direction), direction, distance });
                grid.Add(new[] { target.X, target.Y });
                // The list keeps the original index so that residuals can be written back to the
                // right observation after skipped entries.
                used.Add(i);
            }

            double orientation;
            double scale = 1.0;
            if (computePosition)
            {
                // A plane similarity has four unknowns: two shifts, a rotation and a scale. Two
                // points give exactly four coordinates.
                if (local.Count < 2)
                {
                    return false;
                }

                // Least squares similarity fit over the centroids: grid = t + s R(w) local.
                double localN = local.Average(p => p[0]), localE = local.Average(p => p[1]);
                double gridN = grid.Average(p => p[0]), gridE = grid.Average(p => p[1]);
                // The sums are taken over coordinates reduced to their centroids, which separates
                // the rotation from the translation. sumA is the sum of dot products, sumB the sum
                // of cross products, and sumLocal the local spread.
                double sumA = 0.0, sumB = 0.0, sumLocal = 0.0;
                for (int k = 0; k < local.Count; k++)
                {
                    double n = local[k][0] - localN, e = local[k][1] - localE;
                    double gn = grid[k][0] - gridN, ge = grid[k][1] - gridE;
                    sumA += n * gn + e * ge;
                    sumB += n * ge - e * gn;
                    sumLocal += n * n + e * e;
                }

                // A zero spread means all local points coincide, so no rotation can be found.
                if (sumLocal <= 0.0)
                {
                    return false;
                }

                // Worked example: local points (0,0) and (10,0) against grid points (100,200) and
                // (100,210) give centred pairs (-5,0)/(0,-5) and (5,0)/(0,5). That makes sumA 0,
                // sumB 50 and sumLocal 50, so the orientation is π/2 and the fitted scale is 1.
                orientation = System.Math.Atan2(sumB, sumA);
                if (computeScale)
                {
                    // The least squares scale is the length of (sumA, sumB) divided by sumLocal.
                    // Without this flag the scale stays exactly 1.
                    scale = System.Math.Sqrt(sumA * sumA + sumB * sumB) / sumLocal;
                }

                double cos = scale * System.Math.Cos(orientation), sin = scale * System.Math.Sin(orientation);
                // The station is the local origin, so its grid position is the grid centroid minus
                // the rotated, scaled local centroid. In the example this gives northing 100 − 0 =
                // 100 and easting 205 − 5 = 200.
                northing = gridN - (cos * localN - sin * localE);
                easting = gridE - (sin * localN + cos * localE);
            }
            else
            {
                // An orientation from a known station needs at least one direction and both
                // station coordinates.
                if (local.Count < 1 || double.IsNaN(northing) || double.IsNaN(easting))
                {
                    return false;
                }

                // Known station: the mean of grid azimuth minus circle reading.
                var orientations = new List<double>();
                for (int k = 0; k < local.Count; k++)
                {
                    // Each target gives one orientation: its grid azimuth, atan2(ΔE, ΔN), minus
                    // the circle reading.
                    orientations.Add((System.Math.Atan2(grid[k][1] - easting, grid[k][0] - northing) - local[k][2]).ToAngle(AngularUnit.Radians));
                }

                orientation = Angle.Mean(orientations);
            }

            orientation = orientation.ToAngle(AngularUnit.Radians);
            setup.OrientationAzimuth = orientation;
            // Without a scale request the stored scale is NaN rather than 1, so a fixed scale
            // stays distinguishable from a fitted one.
            setup.SetupApplication.Scale = computeScale ? scale : double.NaN;

            // Residuals: measured minus computed from the solved station.
            isValid = true;
            // isValid is set true before the residual loop, and any distance-bearing target whose
            // plane misfit exceeds the tolerance clears it. Targets with a direction only never
            // clear it.
            var azimuthResiduals = new List<double>();
            for (int k = 0; k < local.Count; k++)
            {
                ITPSSetupObservation observation = observations[used[k]];
                double deltaN = grid[k][0] - northing, deltaE = grid[k][1] - easting;
                double computedAzimuth = System.Math.Atan2(deltaE, deltaN);
                double computedDistance = System.Math.Sqrt(deltaN * deltaN + deltaE * deltaE);
                // The computed grid azimuth is compared with the oriented circle reading, and the
                // signed difference becomes the azimuth residual.
                double azimuthResidual = Angle.RelativeDifferenceWithSign(computedAzimuth, local[k][2] + orientation);
                observation.DeltaAzimuth = azimuthResidual;
                azimuthResiduals.Add(azimuthResidual);
                if (!double.IsNaN(local[k][3]))
                {
                    // The measured distance is scaled first, so the distance and coordinate
                    // residuals use the same scale as the fit.
                    double measured = scale * local[k][3];
                    double fittedN = northing + measured * System.Math.Cos(local[k][2] + orientation);
                    double fittedE = easting + measured * System.Math.Sin(local[k][2] + orientation);
                    observation.DeltaHorizontalDistance = measured - computedDistance;
                    observation.DeltaSlopeDistance = measured - computedDistance;
                    observation.DeltaNorthing = fittedN - grid[k][0];
                    observation.DeltaEasting = fittedE - grid[k][1];
                    // The tolerance is applied to the radial plane misfit, sqrt(ΔN² + ΔE²), rather
                    // than to each coordinate separately.
                    if (System.Math.Sqrt(observation.DeltaNorthing * observation.DeltaNorthing + observation.DeltaEasting * observation.DeltaEasting) > tolerance)
                    {
                        isValid = false;
                    }
                }
            }

            // An orientation deviation needs at least two residuals because of the n − 1 divisor.
            setup.SdOrientationAzimuth = azimuthResiduals.Count > 1
                ? System.Math.Sqrt(azimuthResiduals.Sum(r => r * r) / (azimuthResiduals.Count - 1))
                : double.NaN;
            return true;
        }

        /// <summary>
        /// Returns false only when no target yields a height. Exceeding the tolerance just clears
        /// isValid.
        /// </summary>
        private static bool TryCalculateHeight(
            ITPSInstrumentSetup setup,
            IList<ITPSSetupObservation> observations,
            IList<IPosition> targets,
            double tolerance,
            out double stationHeight,
            out bool isValid)
        {
            stationHeight = double.NaN;
            isValid = false;
            if (observations == null || targets == null || observations.Count != targets.Count)
            {
                return false;
            }

            // Each target gives the station height as its height less the measured height
            // difference (instrument height plus vertical distance less reflector height).
            var heights = new List<double>();
            var used = new List<int>();
            for (int i = 0; i < observations.Count; i++)
            {
                ITPSMeasurement measurement = observations[i].Measurement;
                if (measurement == null || targets[i] == null || double.IsNaN(targets[i].Z))
                {
                    continue;
                }

                // The measured height difference is the instrument height plus the vertical
                // distance minus the reflector height. Any NaN term drops the target.
                double heightDifference = setup.InstrumentHeight + measurement.VerticalDistance - ((ISetup)measurement.Target).ReflectorHeight();
                if (double.IsNaN(heightDifference))
                {
                    continue;
                }

                // Worked example: a target at 105.0 with instrument height 1.5, vertical distance
                // 3.2 and reflector height 1.7 gives a difference of 3.0, so the station height is
                // 102.0.
                heights.Add(targets[i].Z - heightDifference);
                used.Add(i);
            }

            if (heights.Count == 0)
            {
                return false;
            }

            stationHeight = heights.Average();
            isValid = true;
            for (int k = 0; k < heights.Count; k++)
            {
                // The residual is the mean minus the single estimate. Every used observation gets
                // one, even when the result is then marked invalid.
                double residual = stationHeight - heights[k];
                observations[used[k]].DeltaHeight = residual;
                if (System.Math.Abs(residual) > tolerance)
                {
                    isValid = false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns the circle reading in radians as seen from face one.
        /// </summary>
        private static double Direction(ITPSMeasurement measurement)
        {
            double direction = measurement.HorizontalAngle;
            // A face two reading lies half a turn from its face one direction.
            return measurement.IsFace2() ? direction - System.Math.PI : direction;
        }

        private static double HorizontalDistance(ITPSMeasurement measurement)
        {
            if (!double.IsNaN(measurement.HorizontalDistance))
            {
                return measurement.HorizontalDistance;
            }

            // A stored horizontal distance takes precedence; otherwise it is derived from the
            // measurement, and NaN is returned when that fails.
            return measurement.CalculateHorizontalAndVerticalDistance(out double horizontalDistance, out _) ? horizontalDistance : double.NaN;
        }

        private static void SetStationPosition(ITPSInstrumentSetup setup, IPosition previous, double northing, double easting, double height)
        {
            // A NaN height makes the position two-dimensional instead of storing NaN as a third
            // coordinate.
            DimensionKind dimension = double.IsNaN(height) ? DimensionKind.XY : DimensionKind.XYZ;
            // With an earlier position the new one is built from it; otherwise a fresh local grid
            // position is made.
            IPosition position = previous != null
                ? new Position(previous, northing, easting, height, dimension)
                : new Position(CoordinateReferenceSystem.LocalGrid, northing, easting, height, dimension);
            if (setup.TechnicalPoint == null)
            {
                // A setup without a technical point gets one with the TPS setup role, so the
                // position is never lost.
                setup.TechnicalPoint = new TechnicalPoint { PointRole = PointRole.TPSSetup };
            }

            setup.TechnicalPoint.Position = position;
        }

        /// <summary>
        /// Root mean square residuals per component with n - 1 in the divisor; NaN residuals are
        /// skipped and a single value gives NaN.
        /// </summary>
        private static void CalculateStandardDeviations(ITPSSetupApplication application)
        {
            if (application.SetupObservations == null)
            {
                return;
            }

            application.SdEasting = StandardDeviation(application.SetupObservations.Select(o => o.DeltaEasting));
            application.SdNorthing = StandardDeviation(application.SetupObservations.Select(o => o.DeltaNorthing));
            application.SdHeight = StandardDeviation(application.SetupObservations.Select(o => o.DeltaHeight));
            application.SdHorizontalAngle = StandardDeviation(application.SetupObservations.Select(o => o.DeltaAzimuth));
        }

        /// <summary>
        /// The residuals are treated as deviations from zero, so no mean is subtracted before
        /// squaring.
        /// </summary>
        private static double StandardDeviation(IEnumerable<double> residuals)
        {
            List<double> values = residuals.Where(r => !double.IsNaN(r)).ToList();
            return values.Count > 1 ? System.Math.Sqrt(values.Sum(r => r * r) / (values.Count - 1)) : double.NaN;
        }
    }
}
