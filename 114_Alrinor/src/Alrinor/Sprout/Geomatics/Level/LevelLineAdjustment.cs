/*
 * Adjusts a levelling line in place on its shared application object. Each setup's height
 * difference is taken from its backsight and foresight staff readings, and the sum over the setups
 * is compared with the nominal start-to-end height difference (or with zero for a loop) to give
 * the misclosure. Depending on the balance method, corrections are spread over the setups and
 * adjusted heights and plan coordinates are written back into the target points' positions. Each
 * TryCalculate runs Initialize and then Adjust, because Adjust reads the setup and line results
 * that Initialize fills.
 */
namespace Alrinor.Sprout.Geomatics.Level
{
    using System;
    using System.Linq;

    using Dom;
    using Dom.Level;
    using Dom.Level.Applications;

    using Geometry.Contracts;
    using Geometry.Shapes;

    using Math = System.Math;

    using Math.Units;

    using Contracts.Level;

    using NLog;

    /// <summary>
    ///     Defines the LevelLineAdjustment.  
    /// </summary>
    public class LevelLineAdjustment : ILevelLineAdjustment
    {
        #region Static Fields

        /// <summary>
        ///     The logger.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        #endregion

        #region Fields

        /// <summary>
        ///     The end height.
        /// </summary>
        private readonly double endHeight;

        /// <summary>
        ///     The is loop.
        /// </summary>
        private readonly bool isLoop;

        /// <summary>
        ///     The start height.
        /// </summary>
        private readonly double startHeight;

        /// <summary>
        ///     The start point.
        /// </summary>
        private readonly IPoint3 startPoint;

        /// <summary>
        ///     The level line application.
        /// </summary>
        private readonly ILevelLineApplication levelLineApplication;

        /// <summary>
        ///     The nominal height difference between start and end.
        /// </summary>
        private double heightDifference;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="LevelLineAdjustment" /> class.
        /// </summary>
        /// <param name="levelLineApplication">
        ///     The level Line Application.
        /// </param>
        /// <param name="startHeight">
        ///     The start height.
        /// </param>
        /// <param name="endHeight">
        ///     The end height.
        /// </param>
        /// <exception cref="ArgumentNullException">
        ///     if some args are null
        /// </exception>
        public LevelLineAdjustment(ILevelLineApplication levelLineApplication, double startHeight, double endHeight)
        {
            // The single-argument constructor passes null through its null-conditionals, so a null
            // application also ends up here.
            if (levelLineApplication == null)
            {
                throw new ArgumentNullException(nameof(levelLineApplication));
            }

            this.levelLineApplication = levelLineApplication;
            this.startHeight = startHeight;
            this.endHeight = endHeight;
            // Decides later whether the misclosure is measured against zero (loop) or against the
            // nominal height difference.
            this.isLoop = Numerics.IsLoopLine(levelLineApplication);
            // Only the height matters for the first setup; the NaN plan coordinates are passed on
            // to the instrument horizon computation unchanged.
            this.startPoint = new Point3(double.NaN, double.NaN, startHeight, DimensionKind.XYZ);
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="LevelLineAdjustment" /> class.
        /// </summary>
        /// <param name="levelLineApplication">
        ///     The level Line Application.
        /// </param>
        /// <param name="startPosition">
        ///     The start position.
        /// </param>
        /// <param name="endPosition">
        ///     The end position.
        /// </param>
        /// <exception cref="ArgumentNullException">
        ///     if levelLineApplication is null
        /// </exception>
        public LevelLineAdjustment(
            ILevelLineApplication levelLineApplication,
            IPosition startPosition,
            IPosition endPosition)
        {
            if (levelLineApplication == null)
            {
                throw new ArgumentNullException(nameof(levelLineApplication));
            }

            this.levelLineApplication = levelLineApplication;
            // A missing position yields a NaN height, which makes the nominal height difference
            // NaN in Initialize and therefore a NaN misclosure for an open line.
            this.startHeight = startPosition?.Z ?? double.NaN;
            this.endHeight = endPosition?.Z ?? double.NaN;
            this.isLoop = Numerics.IsLoopLine(levelLineApplication);
            this.startPoint = startPosition != null
                                  ? new Point3(startPosition.X, startPosition.Y, startPosition.Z, DimensionKind.XYZ)
                                  : new Point3(double.NaN, double.NaN, double.NaN, DimensionKind.XYZ);
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="LevelLineAdjustment" /> class from the positions of the
        ///     line's own start and end points.
        /// </summary>
        /// <param name="levelLineApplication">
        ///     The level Line Application.
        /// </param>
        public LevelLineAdjustment(ILevelLineApplication levelLineApplication)
            : this(levelLineApplication, levelLineApplication?.StartPoint?.Position, levelLineApplication?.EndPoint?.Position)
        {
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        ///     The try calculate.
        /// </summary>
        /// <returns>
        ///     returns if the calculation was successfully performed
        /// </returns>
        public bool TryCalculate()
        {
            // Without a parameter object no balancing is applied, and Adjust takes the unbalanced
            // path.
            var method = LevelLineBalanceMethod.None;

            if (this.levelLineApplication.Parameter != null)
            {
                // The cast assumes the parameter is an ILevelLineParameter; any other type throws
                // InvalidCastException.
                method = ((ILevelLineParameter)this.levelLineApplication.Parameter).BalanceMethod;
            }

            return this.TryCalculate(method);
        }

        /// <summary>
        ///     The try calculate.
        /// </summary>
        /// <param name="levelLineBalanceMethod">
        ///     The level Line Balance method.
        /// </param>
        /// <returns>
        ///     returns if the calculation was successfully performed
        /// </returns>
        public bool TryCalculate(LevelLineBalanceMethod levelLineBalanceMethod)
        {
            // Initialize must succeed first: it creates the results and computes the misclosure
            // and per-setup error that Adjust distributes.
            if (!this.Initialize())
            {
                return false;
            }

            return this.Adjust(levelLineBalanceMethod);
        }

        #endregion

        #region Methods

        /// <summary>
        ///     The adjust.
        /// </summary>
        /// <param name="levelLineBalanceMethod">
        ///     The level Line Balance method.
        /// </param>
        /// <returns>
        ///     returns if the adjustment was successfully performed
        /// </returns>
        private bool Adjust(LevelLineBalanceMethod levelLineBalanceMethod)
        {
            // Initialize has already created this result, so null here only occurs if it was
            // replaced in between.
            var levelLineResult = (ILevelLineResult)this.levelLineApplication.Result;

            if (levelLineResult == null)
            {
                return false;
            }

            levelLineResult.UsedBalanceMethod = levelLineBalanceMethod;

            // Both values come from Initialize and are based on the uncorrected sum of the active
            // setups.
            var heightError = levelLineResult.HeightError;
            var levelLineError = levelLineResult.LevelLineError;
            var heightDifferenceSum = 0.0;
            double tmp = 0;

            // Every setup is visited, including those Initialize skipped as inactive, and each
            // must have a result with a non-NaN height difference or the whole adjustment fails.
            for (var i = 0; i < this.levelLineApplication.LevelSetups.Count; i++)
            {
                var levelSetup = this.levelLineApplication.LevelSetups[i];
                var levelSetupResult = (ILevelSetupResult)levelSetup.Result;

                if (levelSetupResult == null || double.IsNaN(levelSetupResult.HeightDifference))
                {
                    return false;
                }

                if (levelLineBalanceMethod == LevelLineBalanceMethod.Equally)
                {
                    // Equal balancing gives every setup the same correction, the negated mean
                    // error; for example a misclosure of 0.006 over 3 setups gives -0.002 each.
                    levelSetupResult.HeightDifferenceCorrection = -heightError;

                    // Accumulates each squared correction divided by the total line distance in
                    // kilometres, for the standard deviations below.
                    tmp += levelSetupResult.HeightDifferenceCorrection * levelSetupResult.HeightDifferenceCorrection
                           / this.levelLineApplication.Distance.ToDistanceInUnit(LinearUnit.Kilometer);
                }
                else if (levelLineBalanceMethod == LevelLineBalanceMethod.ByDistance)
                {
                    // Distance balancing weights the negated misclosure by the setup's share of
                    // the line length; for example 0.006 * 50 / 300 gives a correction of -0.001.
                    levelSetupResult.HeightDifferenceCorrection = -levelLineError
                                                                  * (levelSetupResult.StationDistance
                                                                     / this.levelLineApplication.Distance);

                    tmp += levelSetupResult.HeightDifferenceCorrection * levelSetupResult.HeightDifferenceCorrection
                           / this.levelLineApplication.Distance.ToDistanceInUnit(LinearUnit.Kilometer);
                }
                else
                {
                    // NaN marks "no correction"; the foresight height and the running sum below
                    // treat it as zero.
                    levelSetupResult.HeightDifferenceCorrection = double.NaN;
                }

                // Only the first setup starts from the line's start height; for the others
                // AdjustLevelSetup falls back to the backsight point's height whenever this
                // point's height is NaN.
                var istart = i == 0 ? this.startPoint : (IPoint3)Numerics.UndefinedPoint;

                // Setups are adjusted in order inside the loop, so a point whose height an earlier
                // setup's foresight wrote can serve as a later setup's backsight point.
                if (!this.AdjustLevelSetup(levelSetup, istart))
                {
                    return false;
                }

                heightDifferenceSum += double.IsNaN(levelSetupResult.HeightDifferenceCorrection)
                                           ? levelSetupResult.HeightDifference
                                           : levelSetupResult.HeightDifference
                                             + levelSetupResult.HeightDifferenceCorrection;
            }

            // Replaces the uncorrected active-setup sum stored by Initialize with the corrected
            // sum over all setups.
            this.levelLineApplication.HeightDifference = heightDifferenceSum;

            if (levelLineBalanceMethod == LevelLineBalanceMethod.Equally
                || levelLineBalanceMethod == LevelLineBalanceMethod.ByDistance)
            {
                // Worked example with 3 equally balanced setups of -0.002 over 0.3 km: tmp = 3 *
                // 0.000004 / 0.3 = 0.00004, giving sqrt(0.00004 / 2) ≈ 0.00447 here and
                // sqrt(0.00004 / 0.9) ≈ 0.00667 below.
                this.levelLineApplication.AbsoluteStandardDeviation = Math.Sqrt(
                    tmp / (this.levelLineApplication.LevelSetups.Count - 1));

                this.levelLineApplication.RelativeStandardDeviation = Math.Sqrt(
                    tmp / (this.levelLineApplication.LevelSetups.Count
                           * this.levelLineApplication.Distance.ToDistanceInUnit(LinearUnit.Kilometer)));

                // On the balanced path LevelLineError and HeightError keep the values from before
                // balancing.
                return true;
            }

            var endPoint = this.levelLineApplication.EndPoint;
            var startPointOfLine = this.levelLineApplication.StartPoint;

            // On the unbalanced path the nominal difference is recomputed from the line's own
            // start and end points instead of the constructor heights; it is NaN if either point
            // is missing.
            this.heightDifference = (endPoint != null ? ((IPoint3)endPoint).GetZ() : double.NaN)
                                    - (startPointOfLine != null ? ((IPoint3)startPointOfLine).GetZ() : double.NaN);

            // The unbalanced sum written above is used, so this repeats Initialize's computation
            // with the possibly different nominal value.
            levelLineResult.LevelLineError = this.isLoop
                                                 ? this.levelLineApplication.HeightDifference
                                                 : this.levelLineApplication.HeightDifference
                                                   - this.heightDifference;

            // Divides by all setups, inactive ones included.
            levelLineResult.HeightError = levelLineResult.LevelLineError / this.levelLineApplication.LevelSetups.Count;

            levelLineResult.MaxHeightSpread = Numerics.ComputeMaxHeightSpread(this.levelLineApplication);

            return true;
        }

        /// <summary>
        ///     The adjust level setup.
        /// </summary>
        /// <param name="levelSetup">
        ///     The level Setup.
        /// </param>
        /// <param name="referencePoint">
        ///     The reference point.
        /// </param>
        /// <returns>
        ///     returns if the level setup was successfully adjusted
        /// </returns>
        private bool AdjustLevelSetup(ILevelSetup levelSetup, IPoint3 referencePoint)
        {
            var levelSetupResult = (ILevelSetupResult)levelSetup.Result;

            if (levelSetupResult == null)
            {
                return false;
            }

            // Unlike in TryComputeHeightDifference, these backsights are filtered neither by
            // activity nor by NaN staff readings.
            var measurements = levelSetup.Measurements
                .Where(levelMeasurement => levelMeasurement.IsBacksightMeasurement())
                .ToList();

            if (measurements.Count == 0)
            {
                return false;
            }

            // The target point of the first backsight supplies the fallback height and must
            // already have one.
            var backsightTechnicalPoint = measurements
                .Select(levelMeasurement => levelMeasurement.TargetTechnicalPoint())
                .FirstOrDefault();

            if (backsightTechnicalPoint == null || !backsightTechnicalPoint.HasZ())
            {
                return false;
            }

            // Example: later setups pass Numerics.UndefinedPoint, and if its height is NaN, z
            // becomes the backsight point's height.
            var z = referencePoint.GetZ();

            if (double.IsNaN(z))
            {
                z = backsightTechnicalPoint.GetZ();
            }

            var useLevelStaffCorrection = this.levelLineApplication.Parameter != null
                                          && ((ILevelLineParameter)this.levelLineApplication.Parameter)
                                              .UseLevelStaffCorrection;

            // The horizon receives the reference point itself, not the fallback z chosen above.
            var hi = Numerics.ComputeInstrumentHorizon(measurements, referencePoint, this.levelLineApplication, useLevelStaffCorrection);

            // Only active foresights and intermediate sights are adjusted; backsight points are
            // never overwritten here.
            var targetMeasurements = levelSetup.Measurements
                .Where(levelMeasurement => levelMeasurement.IsActive && !levelMeasurement.IsBacksightMeasurement())
                .ToList();

            foreach (var levelMeasurement in targetMeasurements)
            {
                // The line's start point is skipped so that its given height stays fixed.
                if (this.levelLineApplication.StartPoint == levelMeasurement.TargetTechnicalPoint())
                {
                    continue;
                }

                var measurementTechnicalPoint = levelMeasurement.TargetTechnicalPoint();

                // Control points keep their known heights and coordinates.
                if (measurementTechnicalPoint == null || measurementTechnicalPoint.IsControl())
                {
                    continue;
                }

                var position = measurementTechnicalPoint.Position;

                if (position == null)
                {
                    continue;
                }

                // Foresight height is the starting height plus the setup difference and
                // correction; for example 100.000 + 0.412 - 0.002 = 100.410.
                if (levelMeasurement.IsForesightMeasurement())
                {
                    position.Z = z + levelSetupResult.HeightDifference
                                 + (double.IsNaN(levelSetupResult.HeightDifferenceCorrection)
                                        ? 0.0
                                        : levelSetupResult.HeightDifferenceCorrection);
                }
                else
                {
                    // Intermediate sights are referenced to the instrument horizon, not to the
                    // backsight point's height.
                    var staffReading = useLevelStaffCorrection
                                       ? Numerics.ComputeCorrectedStaffReading(levelMeasurement, this.levelLineApplication)
                                       : levelMeasurement.StaffReading;

                    position.Z = hi.GetZ() - staffReading;
                }

                // Plan coordinates are updated only when polar data exist and the point counts as
                // measured; the height above has already been written.
                if (double.IsNaN(levelMeasurement.Azimuth)
                    || double.IsNaN(levelMeasurement.HorizontalDistance)
                    || !measurementTechnicalPoint.IsMeasured())
                {
                    continue;
                }

                // Polar step from the horizon's plan position, with the azimuth in radians as
                // Math.Cos and Math.Sin expect and the X axis along cosine.
                if (position.IsGrid() || position.IsVertical())
                {
                    position.X = hi.GetX()
                                 + levelMeasurement.HorizontalDistance
                                 * Math.Cos(levelMeasurement.Azimuth);

                    position.Y = hi.GetY()
                                 + levelMeasurement.HorizontalDistance * Math.Sin(levelMeasurement.Azimuth);
                }
            }

            var setupPosition = levelSetup.TechnicalPoint?.Position;

            // Only a setup point on a local grid takes the horizon's coordinates.
            if (setupPosition != null && setupPosition.IsLocalGrid())
            {
                setupPosition.X = hi.GetX();
                setupPosition.Y = hi.GetY();
                setupPosition.Z = hi.GetZ();
            }

            return true;
        }

        /// <summary>
        ///     The initialize.
        /// </summary>
        /// <returns>
        ///     returns if the level line could be initialized
        /// </returns>
        private bool Initialize()
        {
            var levelSetups = this.levelLineApplication.LevelSetups;

            if (levelSetups.Count == 0)
            {
                return false;
            }

            // NaN if either end height is NaN, which propagates into the misclosure of an open
            // line.
            this.heightDifference = this.endHeight - this.startHeight;

            if (this.levelLineApplication.Result == null)
            {
                this.levelLineApplication.Result = new LevelLineResult();
            }

            var levelLineResult = (ILevelLineResult)this.levelLineApplication.Result;

            // Both totals are reset, so repeated runs do not accumulate onto earlier results.
            this.levelLineApplication.HeightDifference = 0.0;

            this.levelLineApplication.Distance = 0.0;

            var cumulativeStandardDeviation = 0.0;

            for (var i = 0; i < levelSetups.Count; i++)
            {
                var levelSetup = levelSetups[i];
                ILevelSetupResult levelSetupResultPrevious = null;

                if (i > 0)
                {
                    // The previous setup's result was already recomputed earlier in this same
                    // pass, so its running totals are current.
                    levelSetupResultPrevious = (ILevelSetupResult)levelSetups[i - 1].Result;
                }

                if (!this.TryComputeHeightDifference(
                        levelSetup,
                        levelSetupResultPrevious,
                        ref cumulativeStandardDeviation))
                {
                    return false;
                }

                // Inactive setups still get their own results computed but do not contribute to
                // the line totals or statistics.
                if (!Numerics.IsActive(levelSetup, this.levelLineApplication.Method))
                {
                    continue;
                }

                var levelSetupResult = (ILevelSetupResult)levelSetup.Result;

                this.levelLineApplication.HeightDifference += levelSetupResult.HeightDifference;

                // Assignment rather than addition, because TotalDistance is already a running sum;
                // the last active setup's value wins.
                this.levelLineApplication.Distance = levelSetupResult.TotalDistance;

                // Same running-total pattern as Distance: the last active setup's cumulative
                // values become the line's values.
                levelLineResult.DistanceBalance = levelSetupResult.TotalDistanceBalance;

                levelLineResult.StationDifference = levelSetupResult.TotalStationDifference;

                // A NaN current value means nothing has been recorded yet, so the first setup's
                // value is taken. After that the largest value is kept, and a NaN setup value
                // never replaces one.
                if (double.IsNaN(levelLineResult.DoubleObservationDifference)
                    || levelLineResult.DoubleObservationDifference < levelSetupResult.StationBacksigthsDifference)
                {
                    levelLineResult.DoubleObservationDifference = levelSetupResult.StationBacksigthsDifference;
                }

                if (double.IsNaN(levelLineResult.DoubleObservationDifference)
                    || levelLineResult.DoubleObservationDifference < levelSetupResult.StationForesigthsDifference)
                {
                    levelLineResult.DoubleObservationDifference = levelSetupResult.StationForesigthsDifference;
                }

                if (double.IsNaN(levelLineResult.SightDistance)
                    || levelLineResult.SightDistance < levelSetupResult.StationDistance)
                {
                    levelLineResult.SightDistance = levelSetupResult.StationDistance;
                }

                // Kept as the smallest clearance over the active setups, using the same NaN-first
                // rule.
                var minGroundClearance = Numerics.MinGroundClearence(levelSetup);

                if (double.IsNaN(levelLineResult.MinGroundClearance)
                    || levelLineResult.MinGroundClearance > minGroundClearance)
                {
                    levelLineResult.MinGroundClearance = minGroundClearance;
                }
            }

            // Example of an open line with start 100.000, end 101.250 and a summed difference of
            // 1.256: error 0.006.
            levelLineResult.LevelLineError = this.isLoop
                                                 ? this.levelLineApplication.HeightDifference
                                                 : this.levelLineApplication.HeightDifference - this.heightDifference;

            levelLineResult.HeightError = levelLineResult.LevelLineError / levelSetups.Count;

            levelLineResult.MaxHeightSpread = Numerics.ComputeMaxHeightSpread(this.levelLineApplication);

            return true;
        }

        /// <summary>
        ///     The try compute height difference.
        /// </summary>
        /// <param name="levelSetup">
        ///     The level Setup.
        /// </param>
        /// <param name="previousLevelSetupResult">
        ///     The previous Level Setup Result.
        /// </param>
        /// <param name="cumulativeStandardDeviation">
        ///     The cumulative Standard Deviation.
        /// </param>
        /// <returns>
        ///     The <see cref="bool" />.
        /// </returns>
        private bool TryComputeHeightDifference(
            ILevelSetup levelSetup,
            ILevelSetupResult previousLevelSetupResult,
            ref double cumulativeStandardDeviation)
        {
            // A setup without measurements aborts Initialize and thus the whole calculation.
            if (levelSetup.Measurements.Count == 0)
            {
                return false;
            }

            // Readings with a NaN staff value are dropped before averaging, whether or not the
            // measurement is active.
            var backsightMeasurements = levelSetup.Measurements
                .Where(
                    levelMeasurement => levelMeasurement.IsBacksightMeasurement()
                                        && !double.IsNaN(levelMeasurement.StaffReading))
                .ToList();

            var foresightMeasurements = levelSetup.Measurements
                .Where(
                    levelMeasurement => levelMeasurement.IsForesightMeasurement()
                                        && !double.IsNaN(levelMeasurement.StaffReading))
                .ToList();

            // Backsight and foresight counts must match; a mismatch aborts the calculation.
            if (backsightMeasurements.Count != foresightMeasurements.Count)
            {
                Logger.Warn(
                    "levelSetupResult.StationBacksigthsDifference > applcation.Parameter.MaxStationBacksigthsDifference setup:{0}",
                    levelSetup);

                return false;
            }

            if (levelSetup.Result == null)
            {
                levelSetup.Result = new LevelSetupResult();
            }

            var levelSetupResult = (ILevelSetupResult)levelSetup.Result;

            var useLevelStaffCorrection = this.levelLineApplication.Parameter != null
                                          && ((ILevelLineParameter)this.levelLineApplication.Parameter)
                                              .UseLevelStaffCorrection;

            // Mean backsight minus mean foresight, since the divisions bind before the
            // subtraction; for example (1.532 + 1.534) / 2 - (1.120 + 1.122) / 2 = 0.412.
            levelSetupResult.HeightDifference = backsightMeasurements
                                                    .Select(
                                                        levelMeasurement => useLevelStaffCorrection
                                                                                ? Numerics
                                                                                    .ComputeCorrectedStaffReading(
                                                                                        levelMeasurement,
                                                                                        this.levelLineApplication)
                                                                                : levelMeasurement.StaffReading)
                                                    .Sum() / backsightMeasurements.Count
                                                - foresightMeasurements
                                                    .Select(
                                                        levelMeasurement => useLevelStaffCorrection
                                                                                ? Numerics
                                                                                    .ComputeCorrectedStaffReading(
                                                                                        levelMeasurement,
                                                                                        this.levelLineApplication)
                                                                                : levelMeasurement.StaffReading).Sum()
                                                  / foresightMeasurements.Count;

            levelSetupResult.StationDistance = Numerics.ComputeStationDistance(
                backsightMeasurements,
                foresightMeasurements);

            levelSetupResult.StationDistanceBalance = Numerics.ComputeStationDistanceBalance(
                backsightMeasurements,
                foresightMeasurements);

            levelSetupResult.StationBacksigthsDifference =
                Numerics.ComputeStationBacksigthsDifference(backsightMeasurements);

            levelSetupResult.StationForesigthsDifference =
                Numerics.ComputeStationForesigthsDifference(foresightMeasurements);

            levelSetupResult.StationDifference = Numerics.ComputeStationDifference(
                backsightMeasurements,
                foresightMeasurements);

            // Running totals advance only for active setups and add onto the previous setup's
            // totals, with zero for the first setup.
            if (Numerics.IsActive(levelSetup, this.levelLineApplication.Method))
            {
                levelSetupResult.TotalDistance = levelSetupResult.StationDistance
                                                 + (previousLevelSetupResult?.TotalDistance ?? 0.0);

                levelSetupResult.TotalDistanceBalance = levelSetupResult.StationDistanceBalance
                                                        + (previousLevelSetupResult?.TotalDistanceBalance ?? 0.0);

                levelSetupResult.TotalStationDifference = levelSetupResult.StationDifference
                                                          + (previousLevelSetupResult?.TotalStationDifference ?? 0.0);
            }

            cumulativeStandardDeviation =
                Numerics.ComputeCoordinateQuality(levelSetup, cumulativeStandardDeviation);

            // Both reading lists can be empty while other measurements exist; 0 / 0 then gives
            // NaN, and this returns false after the station values are stored.
            return !double.IsNaN(levelSetupResult.HeightDifference);
        }

        #endregion
    }
}
