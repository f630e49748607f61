/*
 * Computes leveling quantities from setups, their measurements and a level line application:
 * temperature-corrected staff readings, instrument horizons, the spread of target heights,
 * propagated height quality, station differences, distances and distance balance, and whether a
 * setup has the measurement count its method needs. Most entry points take plain objects, cast
 * them to the domain interfaces, filter the setup's measurements by kind and by a non-NaN value,
 * and pass the filtered lists to a list-based overload that does the arithmetic. Missing or
 * insufficient data is reported as NaN, or as the shared UndefinedPoint, rather than as an
 * exception; IsLoopLine instead throws on a null application. ComputeCoordinateQuality also writes
 * Q33 values into target positions as a side effect. The static constructor sets both static
 * fields before any method runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using NLog;

namespace Alrinor.Sprout.Geomatics.Level
{
    /// <summary>
    /// Provides methods to compute leveling measures.
    /// </summary>
    internal static class Numerics
    {
        #region Fields: ReadOnly -------------------------------------------------------------------

        /// <summary>
        /// Shared "no result" point with all three coordinates NaN. The setup overload of
        /// ComputeInstrumentHorizon also passes it as the reference point, so that the list
        /// overload falls back to each target's technical point.
        /// </summary>
        internal static readonly IPoint3 UndefinedPoint;
        /// <summary>
        /// Class logger, used only when an instrument-horizon measurement's target is not a level
        /// target.
        /// </summary>
        private static readonly Logger Logger;

        #endregion

        #region Methods ----------------------------------------------------------------------------

        /// <summary>
        /// Corrects the <paramref name="levelMeasurement"/> staff reading using the staff correction scale factor
        /// </summary>
        /// <param name="levelMeasurement">measurement to be corrected</param>
        /// <param name="levelLineApplication">application containing the necessary information to compute the staff correction.
        /// If the staff correction parameters are not in the <paramref name="levelMeasurement"/> then the application will be used 
        /// to assign the <paramref name="levelMeasurement"/> its staff correction parameters.
        /// </param>
        /// <returns>The corrected staff reading</returns>
        internal static double ComputeCorrectedStaffReading(object levelMeasurement, object levelLineApplication)
        {
            // A null measurement gives NaN. A non-null argument must be an ILevelMeasurement,
            // otherwise the cast below throws.
            if (levelMeasurement == null)
            {
                return double.NaN;
            }

            // A missing reading is returned unchanged; no correction can make it defined.
            double value = ((ILevelMeasurement)levelMeasurement).StaffReading;
            if (double.IsNaN(value))
            {
                return value;
            }

            //recovering the STAFF_CORRECTION_PARAMS object
            ILevelStaffCorrection levelStaffCorrection = ((ILevelMeasurement)levelMeasurement).GetLevelStaffCorrection(
                (ILevelLineApplication)levelLineApplication);

            // When no staff correction parameters can be found, either on the measurement or
            // through the application, the raw reading is returned uncorrected.
            if (levelStaffCorrection == null)
            {
                return value;
            }

            // Each of the three correction parameters is required. Any single NaN leaves the
            // reading uncorrected, and no partial correction is applied.
            if (double.IsNaN(levelStaffCorrection.ExpansionCoefficient))
            {
                return value;
            }

            if (double.IsNaN(levelStaffCorrection.CalibrationTemperature))
            {
                return value;
            }

            if (double.IsNaN(levelStaffCorrection.Temperature))
            {
                return value;
            }

            // Both temperatures are converted to Celsius before they are subtracted, so the
            // coefficient is always applied to a Celsius difference. For example, a coefficient of
            // 12 with a temperature 5 degrees above the calibration temperature passes 60 to
            // PPMToScale.
            double tcalCelsius = levelStaffCorrection.CalibrationTemperature.ToTemperatureInUnit(TemperatureUnit.Celsius);
            double temperatureC = levelStaffCorrection.Temperature.ToTemperatureInUnit(TemperatureUnit.Celsius);

            //scale = 1+k*(t-tc)
            double scale = PPM.PPMToScale((double)levelStaffCorrection.ExpansionCoefficient * (temperatureC - tcalCelsius));

            //h'= h*scale
            return value*scale;
        }

        /// <summary>
        /// Computes the <c>instrument horizon</c> of the <paramref name="levelSetup"/> as the average of the instrument horizons of 
        /// the measurements to backsights.
        /// </summary>
        /// <param name="levelSetup">level setup to compute the instrument horizon</param>
        /// <param name="levelLineApplication">level line application</param>
        /// <param name="useStaffCorrection">if <c>true</c> uses the staff correction</param>
        /// <returns><see cref="IPoint3.Z"/> is the instrument horizon</returns>
        internal static IPoint3 ComputeInstrumentHorizon(object levelSetup, object levelLineApplication, bool useStaffCorrection)
        {
            // A null setup gives the undefined point. A non-null setup must be an ILevelSetup.
            if (levelSetup == null)
            {
                return UndefinedPoint;
            }

            // Without this guard an empty setup would reach the list overload, which returns the
            // same undefined point.
            if (((ILevelSetup)levelSetup).Measurements.Count == 0)
            {
                return UndefinedPoint;
            }

            // Only backsights that have a staff reading contribute. If none qualify, the filtered
            // list is empty and the list overload returns UndefinedPoint.
            return
                ComputeInstrumentHorizon(
                    ((ILevelSetup)levelSetup).Measurements.Where(
                        levelMeasurement => levelMeasurement.IsBacksightMeasurement() &&
                                            !double.IsNaN(levelMeasurement.StaffReading)).ToList(),UndefinedPoint, levelLineApplication, useStaffCorrection);
        }

        /// <summary>
        /// Builds one candidate point per usable measurement and returns the per-axis average. The
        /// height is the reference Z, or the target's technical point Z when the reference Z is
        /// NaN, plus the staff reading. The position is the reference XY, or the technical point
        /// XY, shifted by the horizontal distance. For example, backsights on points at 100.000 and
        /// 100.010 with readings 1.250 and 1.238 give 101.250 and 101.248, so Z is 101.249.
        /// referencePoint is cast to both IPoint3 and IPoint2.
        /// </summary>
        internal static IPoint3 ComputeInstrumentHorizon(IList<ILevelMeasurement> levelMeasurements, object referencePoint,  object levelLineApplication, bool useStaffCorrection)
        {
            if (levelMeasurements == null)
            {
                return UndefinedPoint;
            }

            if (levelMeasurements.Count == 0)
            {
                return UndefinedPoint;
            }

            var points = new List<IPoint3>();

            foreach (var levelMeasurement in levelMeasurements)
            {
                // A single measurement whose target is not a level target aborts the whole
                // computation. A warning is logged and UndefinedPoint is returned, and any points
                // already gathered are discarded.
                var levelTarget = ((IMeasurement)levelMeasurement).Target as ILevelTarget;
                if (levelTarget == null)
                {
                    Logger.Warn("",levelMeasurement);
                    return UndefinedPoint;
                }

                // The target is read as an ISetup to reach its technical point. Measurements whose
                // target has no technical point are skipped silently and do not count toward the
                // average.
                var technicalPoint = ((ISetup)levelTarget).TechnicalPoint;
                if (technicalPoint != null)
                {
                    // When neither the reference point nor the technical point has a height, the
                    // measurement is skipped and adds no point.
                    var z =  double.IsNaN(((IPoint3)referencePoint).GetZ()) ? technicalPoint.GetZ() : ((IPoint3)referencePoint).GetZ();
                    if (!double.IsNaN(z))
                    {
                        var xsrc = ((IPoint2)referencePoint).GetX();
                        var ysrc = ((IPoint2)referencePoint).GetY();
                        // If either reference coordinate is NaN, both X and Y are taken from the
                        // technical point, so a candidate never mixes a reference X with a
                        // technical Y.
                        if (double.IsNaN(xsrc) || double.IsNaN(ysrc))
                        {
                            xsrc = technicalPoint.GetX();
                            ysrc = technicalPoint.GetY();
                        }


                        // The corrected reading falls back to the raw reading whenever correction
                        // parameters are missing. A NaN reading is not filtered here, so it would
                        // make z NaN and carry NaN into the Z average. Only the setup overload
                        // removes such readings beforehand.
                        var reading = useStaffCorrection
                            ? ComputeCorrectedStaffReading(levelMeasurement, levelLineApplication)
                            : levelMeasurement.StaffReading;
                        z = z + reading;
                        // The position is shifted only when both azimuth and distance are known.
                        // Otherwise the candidate keeps the unshifted XY.
                        if (!double.IsNaN(levelMeasurement.Azimuth) && !double.IsNaN(levelMeasurement.HorizontalDistance))
                        {//targetpoint to backsight azimuth
                            // Adding π reverses the measured azimuth, pointing from the target
                            // back toward the instrument. X uses cosine and Y uses sine. For
                            // example, an azimuth of 0 with a distance of 30 becomes π, so X
                            // decreases by 30 and Y is unchanged.
                            double azimuth = (levelMeasurement.Azimuth+System.Math.PI).ToAngle(AngularUnit.Radians);
                            xsrc = xsrc + levelMeasurement.HorizontalDistance*System.Math.Cos(azimuth);
                            ysrc = ysrc + levelMeasurement.HorizontalDistance * System.Math.Sin(azimuth);
                        }


                        // Every candidate is tagged with DimensionKind.Z, as is the averaged
                        // result and UndefinedPoint.
                        points.Add(new Point3(xsrc, ysrc, z, DimensionKind.Z));

                    }
                }
            }

            // The Count guards are needed because LINQ Average throws on an empty sequence. When
            // no candidate survived, a new all-NaN point is returned rather than the shared
            // UndefinedPoint.
            return new Point3(points.Count == 0 ? double.NaN : points.Select(p => p.GetX()).Average(),
                              points.Count == 0 ? double.NaN : points.Select(p => p.GetY()).Average(),
                              points.Count == 0 ? double.NaN : points.Select(p => p.GetZ()).Average(), DimensionKind.Z);
        }


        /// <summary>
        /// Computes the spread between the highest and the lowest measured target heights
        /// </summary>
        /// <param name="levelLineApplication">application to compute the spread</param>
        /// <returns>returns <c>Double.NaN</c> if <paramref name="levelLineApplication"/> is <c>null</c> or if impossible to compute the spread</returns>
        internal static double ComputeMaxHeightSpread(object levelLineApplication)
        {
            // A null application gives NaN. A non-null application must be an
            // ILevelLineApplication.
            if (levelLineApplication == null)
            {
                return double.NaN;
            }

            var levelSetups = ((ILevelLineApplication)levelLineApplication).LevelSetups;

            // No setups means no heights at all, so NaN is returned.
            if (levelSetups.Count == 0)
            {
                return double.NaN;
            }

            // Flattens the measurements of every setup into one lazy sequence and drops null
            // entries. Null entries would otherwise fail on the casts below.
            IEnumerable<ILevelMeasurement> levelMeasurements = levelSetups.SelectMany(
                levelSetup => levelSetup.Measurements.Where(levelMeasurement => levelMeasurement != null));

            double maxZ = double.NaN;
            double minZ = double.NaN;

            // Positions are taken from each measurement's target. Measurements with no position,
            // or with no Z, are skipped and do not affect the range.
            foreach (var levelMeasurement in levelMeasurements)
            {
                var position = ((IMeasurement)levelMeasurement).TargetPosition();
                if (position == null || !position.HasZ())
                {
                    continue;
                }

                var z = position.GetZ();
                // The NaN test lets the first height initialise both bounds. For example, heights
                // 101.2, 99.8 and 100.5 give a minimum of 99.8 and a maximum of 101.2, so the
                // spread is 1.4.
                if (double.IsNaN(minZ) || minZ > z)
                {
                    minZ = z;
                }

                if (double.IsNaN(maxZ) || maxZ < z)
                {
                    maxZ = z;
                }
            }

            // Both bounds stay NaN only when no measurement had a height, and in that case the
            // spread is NaN.
            if (double.IsNaN(minZ))
            {
                return double.NaN;
            }

            if (double.IsNaN(maxZ))
            {
                return double.NaN;
            }

            return maxZ - minZ;

        }

        /// <summary>
        /// Computes the coordinate quality
        /// </summary>
        /// <param name="levelSetup">setup to compute the coordinate quality</param>
        /// <param name="cumulativeStandardDeviation">cumulative standard deviation</param>
        /// <returns>coordinate quality, Double.NaN if impossible to compute</returns>
        internal static double ComputeCoordinateQuality(object levelSetup, double cumulativeStandardDeviation)
        {
            // A null setup, a setup with no measurements, or a NaN input each give NaN before
            // anything is written to positions.
            if (levelSetup == null)
            {
                return double.NaN;
            }

            if(((ILevelSetup)levelSetup).Measurements.Count == 0)
            { 
                return double.NaN;
            }

            // The input is treated as an accumulated variance: squared standard deviations are
            // added to it. It is not treated as a standard deviation.
            if (double.IsNaN(cumulativeStandardDeviation))
            {
                return double.NaN;
            }
            
            // Only backsights with a known standard deviation feed the backsight average.
            var backsightMeasurements = ((ILevelSetup)levelSetup).Measurements.Where(
                                                                                     levelMeasurement =>
                                                                                     levelMeasurement.
                                                                                         IsBacksightMeasurement() &&
                                                                                     !double.IsNaN(levelMeasurement.StandardDeviation)).
                                                                                    ToList();
            // At least one usable backsight and one usable foresight are both required. Otherwise
            // NaN is returned and no target quality is touched.
            if (backsightMeasurements.Count == 0)
            {
                return double.NaN;
            }

            var foresightMeasurements = ((ILevelSetup)levelSetup).Measurements.Where(
                                                                                     levelMeasurement =>
                                                                                     levelMeasurement.
                                                                                         IsForesightMeasurement() &&
                                                                                     !double.IsNaN(levelMeasurement.StandardDeviation)).
                                                                                     ToList();
            if (foresightMeasurements.Count == 0)
            {
                return double.NaN;
            }

            // Every measurement that is not a backsight and has a standard deviation gets a Q33.
            // This covers foresights and any other non-backsight kind.
            var targetMeasurements = ((ILevelSetup)levelSetup).Measurements.Where(
                                                                                    levelMeasurement =>
                                                                                    !levelMeasurement.IsBacksightMeasurement() &&
                                                                                    !double.IsNaN(levelMeasurement.StandardDeviation))
                                                                                  .ToList();

            // The mean backsight deviation is squared and added. For example, an input of 0.0001
            // with backsight deviations 0.01 and 0.01 gives 0.0002.
            double a = backsightMeasurements.Average(m => m.StandardDeviation);
            cumulativeStandardDeviation += a*a;

            // b is the mean foresight deviation, and all foresights share it. Continuing the
            // example, foresight deviations of 0.02 give b² = 0.0004.
            double b = foresightMeasurements.Average(m => m.StandardDeviation);

            foreach (var levelMeasurement in targetMeasurements)
            {
                var techPoint = ((IMeasurement)levelMeasurement).TargetTechnicalPoint();
                // Targets with no technical point, or whose technical point is not measured, are
                // skipped. The same applies below when the technical point has no position.
                if (techPoint == null || !techPoint.IsMeasured())
                {
                    continue;
                }

                var position = techPoint.Position;
                if (position == null)
                {
                    continue;
                }

                // A missing Quality is created with MeanError 1.0 and attached to the position, so
                // the position object itself is modified.
                if (position.Quality == null)
                {
                    position.Quality = new Quality(){MeanError=1.0};
                }

                // Every foresight target in the setup gets the same Q33, built from the averaged
                // b. Other targets use their own standard deviation. In the example, foresights
                // get 0.0002 + 0.0004 = 0.0006.
                if (levelMeasurement.IsForesightMeasurement())
                {
                    position.Quality.Q33 = cumulativeStandardDeviation + b * b;
                }
                else
                {
                    position.Quality.Q33 = cumulativeStandardDeviation + levelMeasurement.StandardDeviation * levelMeasurement.StandardDeviation;
                }
            }
            // The returned value equals the foresight Q33, which is the accumulated variance
            // including this setup's foresights. In the example it is 0.0006.
            return cumulativeStandardDeviation + b * b;
        }

        /// <summary>
        /// Computes the station backsigths difference - from <paramref name="levelMeasurements"/>
        /// </summary>
        /// <param name="levelMeasurements">list containing two backsight measurements</param>
        /// <returns>station difference, <c>Double.NaN</c> if impossible to compute the station difference</returns>
        internal static double ComputeStationBacksigthsDifference(List<ILevelMeasurement> levelMeasurements)
        {
            // The list must not be null, because Count is read without a check. Exactly two
            // measurements are needed.
            if (levelMeasurements.Count != 2)
            {
                return double.NaN;
            }

            // The result is the BacksightOne reading minus the BacksightTwo reading. For example,
            // 1.2503 − 1.2498 = 0.0005. Two measurements of the same kind leave one lookup empty,
            // and the result is NaN.
            var backsightMeasurement =
                levelMeasurements.FirstOrDefault(levelMeasurement => levelMeasurement.Kind == LevelMeasurementKind.BacksightOne);
            if (backsightMeasurement == null)
            {
                return double.NaN;
            }

            var fsMeasurement =
                levelMeasurements.FirstOrDefault(levelMeasurement => levelMeasurement.Kind == LevelMeasurementKind.BacksightTwo);
            if (fsMeasurement == null)
            {
                return double.NaN;
            }

            return backsightMeasurement.StaffReading - fsMeasurement.StaffReading;
        }


        /// <summary>
        /// Computes the station backsigths difference
        /// </summary>
        /// <param name="levelSetup">setup to compute the station backsigths difference</param>
        /// <returns>station difference, <c>Double.NaN</c> if impossible to compute the station difference</returns>
        internal static double ComputeStationBacksigthsDifference(object levelSetup)
        {
            // A null setup or a setup with no measurements gives NaN before the list overload is
            // called.
            if (levelSetup == null)
            {
                return double.NaN;
            }

            if (((ILevelSetup)levelSetup).Measurements.Count == 0)
            {
                return double.NaN;
            }
           
            // Only backsights with a staff reading are passed. Any other count than two then fails
            // the list overload's check and gives NaN.
            return ComputeStationBacksigthsDifference(((ILevelSetup)levelSetup).Measurements.Where(
                                                                                                   levelMeasurement =>
                                                                                                   levelMeasurement.
                                                                                                       IsBacksightMeasurement() &&
                                                                                                   !double.IsNaN(levelMeasurement.StaffReading)).
                                                                  ToList());
        }

        /// <summary>
        /// Computes the station difference
        /// </summary>
        /// <param name="levelSetup">setup</param>
        /// <returns>station difference, <c>Double.NaN</c> if impossible to compute the station difference</returns>
        internal static double ComputeStationDifference(object levelSetup)
        {
            // A null setup or a setup with no measurements gives NaN.
            if (levelSetup == null)
            {
                return double.NaN;
            }

            if (((ILevelSetup)levelSetup).Measurements.Count == 0)
            {
                return double.NaN;
            }

            // Backsights and foresights are filtered separately, in each case keeping only those
            // with a staff reading.
            var backsightMeasurements =
                ((ILevelSetup)levelSetup).Measurements.Where(
                                                             levelMeasurement =>
                                                             levelMeasurement.
                                                                 IsBacksightMeasurement() &&
                                                             !double.IsNaN(levelMeasurement.StaffReading)).ToList();

            var foresightMeasurements =
                ((ILevelSetup)levelSetup).Measurements.Where(
                                                             levelMeasurement =>
                                                             levelMeasurement.
                                                                 IsForesightMeasurement() &&
                                                             !double.IsNaN(levelMeasurement.StaffReading)).ToList();

            return ComputeStationDifference(backsightMeasurements, foresightMeasurements);
        }


        /// <summary>
        /// Computes the station difference
        /// </summary>
        /// <param name="backsightMeasurements">first pair of backs</param>
        /// <param name="foresightMeasurements">second pair of fores</param>
        /// <returns>station difference, <c>Double.NaN</c> if impossible to compute the station difference</returns>
        internal static double ComputeStationDifference(IList<ILevelMeasurement> backsightMeasurements,
                                                        IList<ILevelMeasurement> foresightMeasurements)
        {
            // A null list on either side gives NaN.
            if (backsightMeasurements == null || foresightMeasurements == null)
            {
                return double.NaN;
            }

            if (backsightMeasurements.Count == 0)
            {
                return double.NaN;
            }

            if (foresightMeasurements.Count == 0)
            {
                return double.NaN;
            }

            // The two lists must have the same length. All four kinds are then required, and any
            // missing kind gives NaN.
            if (backsightMeasurements.Count != foresightMeasurements.Count)
            {
                return double.NaN;
            }

            // The first match of each kind is used, and any extra measurements of the same kind
            // are ignored.
            var backsightFromMeasurement =
                backsightMeasurements.FirstOrDefault(
                                                     levelMeasurement =>
                                                     levelMeasurement.Kind == LevelMeasurementKind.BacksightOne);
            if (backsightFromMeasurement == null)
            {
                return double.NaN;
            }

            var backsightToMeasurement =
                backsightMeasurements.FirstOrDefault(levelMeasurement => levelMeasurement.Kind ==
                                                                         LevelMeasurementKind.BacksightTwo);
            if (backsightToMeasurement == null)
            {
                return double.NaN;
            }

            // The variable named foresightToMeasurement holds ForesightOne. It is paired with
            // BacksightOne in the formula below.
            var foresightToMeasurement =
                foresightMeasurements.FirstOrDefault(
                                                     levelMeasurement =>
                                                     levelMeasurement.Kind == LevelMeasurementKind.ForesightOne);
            if (foresightToMeasurement == null)
            {
                return double.NaN;
            }

            // The variable named foresightFromMeasurement holds ForesightTwo. It is paired with
            // BacksightTwo in the formula below.
            var foresightFromMeasurement =
                foresightMeasurements.FirstOrDefault(levelMeasurement => levelMeasurement.Kind ==
                                                                         LevelMeasurementKind.ForesightTwo);
            if (foresightFromMeasurement == null)
            {
                return double.NaN;

            }

            // The height difference from the first back/fore pair minus the one from the second.
            // For example, (1.500 − 1.200) − (1.520 − 1.221) = 0.300 − 0.299 = 0.001.
            return (backsightFromMeasurement.StaffReading - foresightToMeasurement.StaffReading) -
                   (backsightToMeasurement.StaffReading - foresightFromMeasurement.StaffReading);
        }

        /// <summary>
        /// Computes the station distance 
        /// </summary>
        /// <param name="levelSetup">station</param>
        /// <returns>station distance, <c>Double.NaN</c> if impossible to compute the station distance</returns>
        internal static double ComputeStationDistance(object levelSetup)
        {
            // A null setup or a setup with no measurements gives NaN.
            if (levelSetup == null)
            {
                return double.NaN;
            }

            if (((ILevelSetup)levelSetup).Measurements.Count == 0)
            {
                return double.NaN;
            }

            // Only measurements with a known horizontal distance are kept on each side. This can
            // leave the two sides with unequal counts, and that case gives NaN below.
            var backsightMeasurements =
                ((ILevelSetup)levelSetup).Measurements.Where(levelMeasurement => levelMeasurement.IsBacksightMeasurement() && !double.IsNaN(levelMeasurement.HorizontalDistance)).ToList();

            var foresightMeasurements =
                ((ILevelSetup)levelSetup).Measurements.Where(levelMeasurement => levelMeasurement.IsForesightMeasurement() && !double.IsNaN(levelMeasurement.HorizontalDistance)).ToList();

            return ComputeStationDistance(backsightMeasurements, foresightMeasurements);
        }

        /// <summary>
        /// Computes the station distance 
        /// </summary>
        /// <param name="backsightMeasurements">list of measures to backsights</param>
        /// <param name="foresightMeasurements">list of measures to foresights</param>
        /// <returns>station distance, <c>Double.NaN</c> if impossible to compute the station distance</returns>
        internal static double ComputeStationDistance(IList<ILevelMeasurement> backsightMeasurements,
                                                      IList<ILevelMeasurement> foresightMeasurements)
        {
            // A null list on either side gives NaN.
            if (backsightMeasurements == null || foresightMeasurements == null)
            {
                return double.NaN;
            }

            if (backsightMeasurements.Count == 0)
            {
                return double.NaN;
            }

            if (foresightMeasurements.Count == 0)
            {
                return double.NaN;

            }

            // Equal counts are required, even though each side is averaged on its own below.
            if (backsightMeasurements.Count != foresightMeasurements.Count)
            {
                return double.NaN;
            }

            // The mean backsight distance plus the mean foresight distance. For example,
            // backsights of 30 and 32 average 31, foresights of 29 and 31 average 30, and the
            // result is 61.
            return backsightMeasurements.Select(levelMeasurement => levelMeasurement.HorizontalDistance).Sum()/
                   backsightMeasurements.Count +
                   foresightMeasurements.Select(levelMeasurement => levelMeasurement.HorizontalDistance).Sum()/
                   foresightMeasurements.Count;
        }

        /// <summary>
        /// Computes the station distance balance
        /// </summary>
        /// <param name="backsightMeasurements">list of backsight measurements</param>
        /// <param name="foresightMeasurements">list of foresight measurements</param>
        /// <returns>station distance balance, <c>Double.NaN</c> if impossible to compute the station distance balance</returns>
        internal static double ComputeStationDistanceBalance(List<ILevelMeasurement> backsightMeasurements,
                                                             List<ILevelMeasurement> foresightMeasurements)
        {
            // Applies the same null, empty and equal-count rules as ComputeStationDistance.
            if (backsightMeasurements == null || foresightMeasurements == null)
            {
                return double.NaN;
            }

            if (backsightMeasurements.Count == 0)
            {
                return double.NaN;
            }

            if (foresightMeasurements.Count == 0)
            {
                return double.NaN;
            }

            if (backsightMeasurements.Count != foresightMeasurements.Count)
            {
                return double.NaN;
            }

            // The mean backsight distance minus the mean foresight distance. The result is
            // positive when backsights are longer. With the distances in the example above it is
            // 31 − 30 = 1.
            return backsightMeasurements.Select(levelMeasurement => levelMeasurement.HorizontalDistance).Sum() /
                   backsightMeasurements.Count -
                   foresightMeasurements.Select(levelMeasurement => levelMeasurement.HorizontalDistance).Sum() /
                   foresightMeasurements.Count;
        }

        /// <summary>
        /// Computes the station distance balance
        /// </summary>
        /// <param name="levelSetup">setup to compute the station distance balance</param>
        /// <returns>station distance balance, <c>Double.NaN</c> if impossible to compute the station distance balance</returns>
        internal static double ComputeStationDistanceBalance(object levelSetup)
        {
            // A null setup or a setup with no measurements gives NaN.
            if (levelSetup == null)
            {
                return double.NaN;
            }

            if (((ILevelSetup)levelSetup).Measurements.Count == 0)
            {
                return double.NaN;
            }

            // The setup is filtered the same way as in ComputeStationDistance, keeping
            // measurements with a known horizontal distance.
            var backsightMeasurements =
                ((ILevelSetup)levelSetup).Measurements.Where(
                                                             levelMeasurement => levelMeasurement.IsBacksightMeasurement() && !double.IsNaN(levelMeasurement.HorizontalDistance)).ToList();

            var foresightMeasurements =
                ((ILevelSetup)levelSetup).Measurements.Where(
                                                             levelMeasurement => levelMeasurement.IsForesightMeasurement() && !double.IsNaN(levelMeasurement.HorizontalDistance)).ToList();

            return ComputeStationDistanceBalance(backsightMeasurements, foresightMeasurements);
        }

        /// <summary>
        /// Computes the station foresights difference - from <paramref name="levelMeasurements"/>
        /// </summary>
        /// <param name="levelMeasurements">setup measurements</param>
        /// <returns>station difference, <c>Double.NaN</c> if impossible to compute the station foresights difference</returns>
        internal static double ComputeStationForesigthsDifference(List<ILevelMeasurement> levelMeasurements)
        {
            // The list must not be null. Exactly two measurements are needed.
            if (levelMeasurements.Count != 2)
            {
                return double.NaN;
            }

            // The variable named backsightMeasurement holds ForesightOne. The result is
            // ForesightOne minus ForesightTwo, for example 1.2011 − 1.2007 = 0.0004.
            var backsightMeasurement =
                levelMeasurements.FirstOrDefault(levelMeasurement => levelMeasurement.Kind == LevelMeasurementKind.ForesightOne);
            if (backsightMeasurement == null)
            {
                return double.NaN;
            }

            var fsMeasurement =
                levelMeasurements.FirstOrDefault(levelMeasurement => levelMeasurement.Kind == LevelMeasurementKind.ForesightTwo);
            if (fsMeasurement == null)
            {
                return double.NaN;
            }

            return backsightMeasurement.StaffReading - fsMeasurement.StaffReading;
        }


        /// <summary>
        /// Computes the station foresights difference
        /// </summary>
        /// <param name="levelSetup">level station</param>
        /// <returns>station difference, <c>Double.NaN</c> if impossible to compute the station foresights difference</returns>
        internal static double ComputeStationForesigthsDifference(object levelSetup)
        {
            // A null setup or a setup with no measurements gives NaN.
            if (levelSetup == null)
            {
                return double.NaN;
            }

            if (((ILevelSetup)levelSetup).Measurements.Count == 0)
            {
                return double.NaN;
            }

            // Only foresights with a staff reading are passed on. If exactly two do not remain,
            // the list overload returns NaN.
            return ComputeStationForesigthsDifference(
                ((ILevelSetup)levelSetup).Measurements.Where(
                                                             levelMeasurement =>
                                                             levelMeasurement.
                                                                 IsForesightMeasurement() &&
                                                             !double.IsNaN(levelMeasurement.StaffReading))
                                                                .ToList());
        }

        /// <summary>
        /// Tells if the <see cref="LevelOrder"/> has as many measurements as needed by its <see cref="LevelMethod"/> 
        /// </summary>
        /// <param name="levelSetup">instance</param>
        /// <param name="levelMethod">method</param>
        /// <returns>True if the order has the number of measurements required by its method</returns>
        internal static bool IsActive(object levelSetup, LevelMethod levelMethod)
        {
            // A null setup or a setup with no measurements is never active.
            if (levelSetup == null)
            {
                return false;
            }

            if (((ILevelSetup)levelSetup).Measurements.Count == 0)
            {
                return false;
            }

            // Only measurements flagged active are counted, separately for backsights and
            // foresights.
            var backSightCount = ((ILevelSetup)levelSetup).Measurements.Count(levelMeasurement => levelMeasurement.IsBacksightMeasurement() && levelMeasurement.IsActive);
            var foreSightCount = ((ILevelSetup)levelSetup).Measurements.Count(levelMeasurement => levelMeasurement.IsForesightMeasurement() && levelMeasurement.IsActive);
            switch (levelMethod)
            {
                // Single-pair methods need exactly one active backsight and exactly one active
                // foresight. A third active measurement makes the result false.
                case LevelMethod.BF:
                case LevelMethod.AlternateBF:
                case LevelMethod.SimultaneousBF:
                    {
                        if (backSightCount == 1 && foreSightCount == 1)
                        {
                            return true;
                        }
                        return false;
                    }
                // Double-pair methods need exactly two active backsights and exactly two active
                // foresights.
                case LevelMethod.BFFB:
                case LevelMethod.AlternateBFFB:
                case LevelMethod.BBFF:
                case LevelMethod.BFBF:
                case LevelMethod.AlternateFBBF:
                case LevelMethod.SimultaneousBFFB:
                    {
                        if (backSightCount == 2 && foreSightCount == 2)
                        {
                            return true;
                        }
                        return false;
                    }
                // These methods, and any method not listed, always give false whatever the counts.
                case LevelMethod.MeasureOnly:
                case LevelMethod.CheckAndAdjust:
                    {
                        return false;
                    }
                default:
                    {
                        return false;
                    }
            }
        }

        /// <summary>
        /// Tells if <see cref="ILevelLineApplication.StartPoint"/> is the same instance as <see cref="ILevelLineApplication.EndPoint"/>
        /// </summary>
        /// <returns>true if the <see cref="ILevelLineApplication.StartPoint"/> is the same instance as <see cref="ILevelLineApplication.EndPoint"/></returns>
        internal static bool IsLoopLine(object levelLineApplication)
        {
            // Unlike the other methods here, a null application throws instead of returning a
            // neutral value.
            if (levelLineApplication == null)
            {
                throw new ArgumentNullException("Application.StartPoint");
            }

            // If either end of the line is missing, it is not treated as a loop.
            var startPoint = ((ILevelLineApplication)levelLineApplication).StartPoint;
            if (startPoint == null)
            {
                return false;
            }

            var endPoint = ((ILevelLineApplication)levelLineApplication).EndPoint;
            if (endPoint == null)
            {
                return false;
            }

            return startPoint == endPoint;
        }


        /// <summary>
        /// Returns the minimum <see cref="ILevelMeasurement.StaffReading"/> of all measurements
        /// </summary>
        /// <param name="levelSetup">station</param>
        /// <returns>minimum StaffReading, <c>Double.NaN</c> if impossible to compute the minimum <see cref="ILevelMeasurement.StaffReading"/></returns>
        internal static double MinGroundClearence(object levelSetup)
        {
            // A null setup or a setup with no measurements gives NaN.
            if (levelSetup == null)
            {
                return double.NaN;
            }

            if (((ILevelSetup) levelSetup).Measurements.Count == 0)
            {
                return double.NaN;
            }
            // All measurements are included regardless of kind or activity. A NaN reading makes
            // LINQ Min return NaN.
            return ((ILevelSetup)levelSetup).Measurements.Min(m => m.StaffReading);
        }

        #endregion

        // This method is called immediately before any static fields are used
        static Numerics()
        {
            // Every "no result" path returns this single object, so all such callers receive the
            // same instance.
            UndefinedPoint = new Point3(double.NaN, double.NaN, double.NaN, DimensionKind.Z);
            // The logger takes its name from the enclosing class.
            Logger = LogManager.GetCurrentClassLogger();
        }
    }
}
