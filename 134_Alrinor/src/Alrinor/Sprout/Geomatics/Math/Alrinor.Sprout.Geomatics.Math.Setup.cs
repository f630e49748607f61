/*
 * Computes an instrument setup from the observations stored on an ITPSInstrumentSetup. The public
 * Calculate splits the setup observations into position and height sets by FreeStationTargetUsage
 * and looks up each one's TargetSource point. It stops with false if any point is missing;
 * otherwise it passes the observation lists, the target positions in matching order, the converted
 * setup method and the tolerances to the overload that takes them. The remaining helpers turn
 * integer result codes into success or a logged error, copy residual buffers back onto
 * observations, and derive standard deviations, an averaged correction and a scale from the setup.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using NLog;

namespace Alrinor.Sprout.Geomatics.Math {
    public static partial class Setup {
        /// <summary>
        /// Shared logger for the class; EvaluateComputationResult writes its failure messages
        /// through it.
        /// </summary>
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Returns false and clears both validity flags when the setup, its SetupApplication or its
        /// SetupObservations is null, or when any selected observation has no TargetSource.
        /// Otherwise the return value and both flags come from the overload called below. The
        /// MarshalAs attribute marshals the bool result as a single byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool Calculate(
            ref ITPSInstrumentSetup tpsInstrumentSetup,
            double tolerancePosition,
            double toleranceHeight,
            out bool isPositionSolutionValid,
            out bool isHeightSolutionValid
        ) {
            if (tpsInstrumentSetup != null && tpsInstrumentSetup.SetupApplication != null && tpsInstrumentSetup.SetupApplication.SetupObservations != null) {
                // An observation marked PositionAndHeight is selected by both helpers, so it
                // appears in both lists; each helper keeps input order and selects at most 11
                // observations.
                List<ITPSSetupObservation> positionObservations = GetPositionObservations(tpsInstrumentSetup.SetupApplication.SetupObservations);
                List<ITPSSetupObservation> heightObservations = GetHeightObservations(tpsInstrumentSetup.SetupApplication.SetupObservations);
                // GetTargetPoints keeps one entry per observation, with null standing for a
                // missing TargetSource, and returns null for an empty list.
                List<ITechnicalPoint> positionTargets = GetTargetPoints(positionObservations);
                List<ITechnicalPoint> heightTargets = GetTargetPoints(heightObservations);
                // A null target list means there are no observations of that kind and passes this
                // check; GetPositions then passes null on for that kind. Only a null entry,
                // meaning an observation with no TargetSource, stops the calculation.
                if ((positionTargets != null && positionTargets.Contains(null)) || (heightTargets != null && heightTargets.Contains(null))) {
                    isPositionSolutionValid = false;
                    isHeightSolutionValid = false;
                    return false;
                }
                // Because GetPositions keeps order, position i in each list belongs to observation
                // i of the matching observation list.
                return Calculate(
                    ref tpsInstrumentSetup,
                    positionObservations,
                    heightObservations,
                    GetPositions(positionTargets),
                    GetPositions(heightTargets),
                    Conversion.agc(tpsInstrumentSetup.SetupApplication.SetupMethod),
                    tolerancePosition,
                    toleranceHeight,
                    out isPositionSolutionValid,
                    out isHeightSolutionValid);
            }
            isPositionSolutionValid = false;
            isHeightSolutionValid = false;
            return false;
        }

        /// <summary>
        /// Same as the full overload with both the position and the height tolerance set to 0.025.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool Calculate(
            ref ITPSInstrumentSetup tpsInstrumentSetup,
            out bool isPositionSolutionValid,
            out bool isHeightSolutionValid
        ) {
            return Calculate(ref tpsInstrumentSetup, 0.025, 0.025, out isPositionSolutionValid, out isHeightSolutionValid);
        }

        /// <summary>
        /// Copies each point's Position in order, so the result has the same length as the input;
        /// null input gives null. Entries must not be null, which Calculate checks before calling
        /// this.
        /// </summary>
        private static List<IPosition> GetPositions(IList<ITechnicalPoint> technicalPoints) {
            if (technicalPoints == null) {
                return null;
            }
            List<IPosition> positions = new List<IPosition>(technicalPoints.Count);
            foreach (ITechnicalPoint technicalPoint in technicalPoints) {
                positions.Add(technicalPoint.Position);
            }
            return positions;
        }

        /// <summary>
        /// Collects target positions for observations whose usage is not None and whose measurement
        /// has a Target with a TechnicalPoint, skipping the rest, so the result can be shorter than
        /// the observation list. Unlike GetTargetPoints it reads Measurement.Target rather than
        /// TargetSource. A null setup, application or observation list gives null.
        /// </summary>
        private static List<IPosition> GetTargetPositions(ITPSInstrumentSetup instrumentSetup) {
            if (instrumentSetup != null && instrumentSetup.SetupApplication != null && instrumentSetup.SetupApplication.SetupObservations != null) {
                List<IPosition> positions = new List<IPosition>();
                foreach (ITPSSetupObservation observation in instrumentSetup.SetupApplication.SetupObservations) {
                    IMeasurement measurement = observation.Measurement;
                    if (measurement != null && measurement.Target != null && measurement.Target.TechnicalPoint != null) {
                        if (observation.FreeStationTargetUsage != FreeStationTargetUsage.None) {
                            positions.Add(measurement.Target.TechnicalPoint.Position);
                        }
                    }
                }
                return positions;
            }
            return null;
        }

        /// <summary>
        /// Keeps the measurement of every observation that has a measurement and whose usage is not
        /// None, in input order; null input gives null and empty input gives an empty list.
        /// </summary>
        private static List<ITPSMeasurement> GetMeasurements(IList<ITPSSetupObservation> observations) {
            if (observations == null) {
                return null;
            }
            List<ITPSMeasurement> measurements = new List<ITPSMeasurement>();
            foreach (ITPSSetupObservation observation in observations) {
                if (observation.Measurement == null) {
                    continue;
                }
                if (observation.FreeStationTargetUsage != FreeStationTargetUsage.None) {
                    measurements.Add(observation.Measurement);
                }
            }
            return measurements;
        }

        /// <summary>
        /// Applies the same filter as GetMeasurements directly to the setup's observation list,
        /// returning null when the setup, its application or the list is missing.
        /// </summary>
        private static List<ITPSMeasurement> GetSetupMeasurements(ITPSInstrumentSetup instrumentSetup) {
            if (instrumentSetup != null && instrumentSetup.SetupApplication != null && instrumentSetup.SetupApplication.SetupObservations != null) {
                List<ITPSMeasurement> measurements = new List<ITPSMeasurement>();
                foreach (ITPSSetupObservation observation in instrumentSetup.SetupApplication.SetupObservations) {
                    if (observation.Measurement != null && observation.FreeStationTargetUsage != FreeStationTargetUsage.None) {
                        measurements.Add(observation.Measurement);
                    }
                }
                return measurements;
            }
            return null;
        }

        /// <summary>
        /// Same filter as GetSetupMeasurements, but returns the observations themselves, in input
        /// order.
        /// </summary>
        private static List<ITPSSetupObservation> GetSetupObservations(ITPSInstrumentSetup instrumentSetup) {
            if (instrumentSetup != null && instrumentSetup.SetupApplication != null && instrumentSetup.SetupApplication.SetupObservations != null) {
                List<ITPSSetupObservation> observations = new List<ITPSSetupObservation>();
                foreach (ITPSSetupObservation observation in instrumentSetup.SetupApplication.SetupObservations) {
                    if (observation.Measurement != null && observation.FreeStationTargetUsage != FreeStationTargetUsage.None) {
                        observations.Add(observation);
                    }
                }
                return observations;
            }
            return null;
        }

        /// <summary>
        /// Builds a correction with a fixed reference radius of 6.378e+06. Its refraction
        /// coefficient is the mean of all non-NaN refraction values and its geometric ppm the mean
        /// of all non-NaN ppm values, each averaged over its own count. Measurements with no
        /// Correction are skipped, and a component with no usable values stays 0. For example,
        /// refraction values 0.13 and 0.15 sum to 0.28 with a count of 2, giving 0.14.
        /// </summary>
        private static ITPSCorrection GetAverageCorrection(List<ITPSMeasurement> measurements) {
            TPSCorrection correction = new TPSCorrection();
            correction.ReferenceRadius = 6.378e+06;
            correction.RefractionCoefficient = 0d;
            correction.GeometricPPM = 0d;
            if (measurements == null) {
                return correction;
            }
            int refractionCount = 0;
            int ppmCount = 0;
            foreach (ITPSMeasurement measurement in measurements) {
                ITPSCorrection measurementCorrection = measurement.Correction;
                if (measurementCorrection != null) {
                    if (!double.IsNaN(measurementCorrection.RefractionCoefficient)) {
                        correction.RefractionCoefficient = measurementCorrection.RefractionCoefficient + correction.RefractionCoefficient;
                        refractionCount++;
                    }
                    if (!double.IsNaN(measurementCorrection.GeometricPPM)) {
                        correction.GeometricPPM = measurementCorrection.GeometricPPM + correction.GeometricPPM;
                        ppmCount++;
                    }
                }
            }
            // Dividing only when more than one value was added is enough: with exactly one value
            // the sum already equals it, and with none the sum is still 0.
            if (refractionCount > 1) {
                correction.RefractionCoefficient = correction.RefractionCoefficient / refractionCount;
            }
            if (ppmCount > 1) {
                correction.GeometricPPM = correction.GeometricPPM / ppmCount;
            }
            return correction;
        }

        /// <summary>
        /// Returns the application's Scale, or 1 when the setup or its application is null or the
        /// scale is NaN.
        /// </summary>
        private static double GetScale(ITPSInstrumentSetup instrumentSetup) {
            if (instrumentSetup != null && instrumentSetup.SetupApplication != null) {
                double scale = 1d;
                if (!double.IsNaN(instrumentSetup.SetupApplication.Scale)) {
                    scale = instrumentSetup.SetupApplication.Scale;
                }
                return scale;
            }
            return 1d;
        }

        /// <summary>
        /// Codes 7 and 8 count as success and are not logged. Each other listed code logs an error
        /// with its own message and returns false. Any unlisted code, 0 included, returns false
        /// without a log entry. For example, 3 logs the insufficient data message and yields false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private static bool EvaluateComputationResult(int result) {
            switch (result) {
                case 1:
                    Log.Error(string.Format("Setup application failed! Bad data distribution. ({0}, {1})", 637, "Alrinor::Sprout::Geomatics::Math::Setup::EvaluateComputationResult"));
                    return false;
                case 2:
                    Log.Error(string.Format("Setup application failed! Bad data. ({0}, {1})", 643, "Alrinor::Sprout::Geomatics::Math::Setup::EvaluateComputationResult"));
                    return false;
                case 3:
                    Log.Error(string.Format("Setup application failed! Insufficient data. ({0}, {1})", 631, "Alrinor::Sprout::Geomatics::Math::Setup::EvaluateComputationResult"));
                    return false;
                case 4:
                    Log.Error(string.Format("Setup application failed! Same tie points. ({0}, {1})", 640, "Alrinor::Sprout::Geomatics::Math::Setup::EvaluateComputationResult"));
                    return false;
                case 5:
                    Log.Error(string.Format("Setup application failed! Station and tie point are the same. ({0}, {1})", 646, "Alrinor::Sprout::Geomatics::Math::Setup::EvaluateComputationResult"));
                    return false;
                case 6:
                    Log.Error(string.Format("Setup application failed! No solution. ({0}, {1})", 628, "Alrinor::Sprout::Geomatics::Math::Setup::EvaluateComputationResult"));
                    return false;
                case 7:
                case 8:
                    return true;
                case 12:
                    Log.Error(string.Format("Setup application failed! Not enough observations. ({0}, {1})", 634, "Alrinor::Sprout::Geomatics::Math::Setup::EvaluateComputationResult"));
                    return false;
                case 17:
                    Log.Error(string.Format("Setup application failed! Conversion of target point failed (No coordinate system). ({0}, {1})", 613, "Alrinor::Sprout::Geomatics::Math::Setup::EvaluateComputationResult"));
                    return false;
                case 18:
                    Log.Error(string.Format("Setup application failed! Conversion of target point failed (Point is outside the projection). ({0}, {1})", 616, "Alrinor::Sprout::Geomatics::Math::Setup::EvaluateComputationResult"));
                    return false;
                case 19:
                    Log.Error(string.Format("Setup application failed! Conversion of target point failed (Point is outside of fieldfile). ({0}, {1})", 619, "Alrinor::Sprout::Geomatics::Math::Setup::EvaluateComputationResult"));
                    return false;
                case 20:
                    Log.Error(string.Format("Setup application failed! Conversion of target point failed (Point is outside of fieldfile). ({0}, {1})", 622, "Alrinor::Sprout::Geomatics::Math::Setup::EvaluateComputationResult"));
                    return false;
                case 21:
                    Log.Error(string.Format("Setup application failed! Conversion of target point failed. ({0}, {1})", 625, "Alrinor::Sprout::Geomatics::Math::Setup::EvaluateComputationResult"));
                    return false;
            }
            return false;
        }

        /// <summary>
        /// Writes height residuals onto the observations by index, reading one DoublePair per
        /// observation. Returns false and writes nothing when either pointer argument is null or
        /// observations.Count differs from count; the buffer must hold at least count pairs.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private static unsafe bool SetHeightResiduals(IList<ITPSSetupObservation> observations, DoublePair* residuals, int count) {
            if (observations != null && residuals != null) {
                if (count < 1 && count > 10) {
                    return false;
                }
                if (observations.Count != count) {
                    return false;
                }
                DoublePair* residual = residuals;
                for (int index = 0; index < count; index++) {
                    // Casting the pair pointer reads the double at the start of the pair;
                    // residual++ below then moves on by a whole DoublePair.
                    double value = *(double*)residual;
                    // Infinite residuals are stored as 9999. NaN is not infinite, so it is copied
                    // unchanged and later skipped by CalculateStandardDeviations.
                    if (!double.IsInfinity(value)) {
                        observations[index].DeltaHeight = value;
                    }
                    else {
                        observations[index].DeltaHeight = 9999d;
                    }
                    residual++;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Copies position residuals onto the observations by index from up to four buffers, any of
        /// which may be null but not all four. Returns false for null observations, for all buffers
        /// null, or when observations.Count differs from count. Each non-null buffer must hold
        /// count elements, and every observation needs a Measurement whenever a distance, easting
        /// or northing buffer is given.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private static unsafe bool SetPositionResiduals(IList<ITPSSetupObservation> observations, DoublePair* distanceResiduals, DoublePair* azimuthResiduals, double* eastingResiduals, double* northingResiduals, int count) {
            if (observations == null) {
                return false;
            }
            if (azimuthResiduals == null && distanceResiduals == null && eastingResiduals == null && northingResiduals == null) {
                return false;
            }
            if (count < 2 && count > 10) {
                return false;
            }
            if (observations.Count != count) {
                return false;
            }
            DoublePair* distance = distanceResiduals;
            DoublePair* azimuth = azimuthResiduals;
            double* easting = eastingResiduals;
            double* northing = northingResiduals;
            for (int index = 0; index < count; index++) {
                ITPSSetupObservation observation = observations[index];
                // Distance, easting and northing residuals are written only for observations with
                // a horizontal distance; the distance residual fills both the horizontal and the
                // slope delta.
                if (distanceResiduals != null && !double.IsNaN(observation.Measurement.HorizontalDistance)) {
                    double value = *(double*)distance;
                    if (!double.IsInfinity(value)) {
                        observation.DeltaHorizontalDistance = value;
                        observation.DeltaSlopeDistance = value;
                    }
                    else {
                        observation.DeltaHorizontalDistance = 9999d;
                        observation.DeltaSlopeDistance = 9999d;
                    }
                }
                // Azimuth residuals are written for every observation, whether or not it has a
                // distance.
                if (azimuthResiduals != null) {
                    double value = *(double*)azimuth;
                    if (!double.IsInfinity(value)) {
                        observation.DeltaAzimuth = value;
                    }
                    else {
                        observation.DeltaAzimuth = 9999d;
                    }
                }
                if (eastingResiduals != null && !double.IsNaN(observation.Measurement.HorizontalDistance)) {
                    if (!double.IsInfinity(*easting)) {
                        observation.DeltaEasting = *easting;
                    }
                    else {
                        observation.DeltaEasting = 9999d;
                    }
                }
                if (northingResiduals != null && !double.IsNaN(observation.Measurement.HorizontalDistance)) {
                    if (!double.IsInfinity(*northing)) {
                        observation.DeltaNorthing = *northing;
                    }
                    else {
                        observation.DeltaNorthing = 9999d;
                    }
                }
                // All four cursors advance on every pass, even for a null buffer or a skipped
                // value, so element i of each buffer always matches observation i.
                distance++;
                azimuth++;
                easting++;
                northing++;
            }
            return true;
        }

        /// <summary>
        /// For azimuth, easting, height and northing separately, sums the squares of every non-NaN
        /// residual on the observations and stores sqrt(sum / (n - 1)) in the matching Sd property.
        /// A component with no residuals stays 0, and the 9999 marker written for infinite
        /// residuals counts like any other value. SetupObservations must not be null, because its
        /// Count is read after only the application null check.
        /// </summary>
        private static void CalculateStandardDeviations(ITPSSetupApplication application) {
            if (application != null && application.SetupObservations.Count != 0) {
                int eastingCount = 0;
                int northingCount = 0;
                int heightCount = 0;
                int azimuthCount = 0;
                // The Sd properties act as running sums, so they are zeroed first and a repeated
                // call starts again instead of adding to the old result.
                application.SdHorizontalAngle = 0d;
                application.SdEasting = 0d;
                application.SdHeight = 0d;
                application.SdNorthing = 0d;
                foreach (ITPSSetupObservation observation in application.SetupObservations) {
                    if (observation != null) {
                        if (!double.IsNaN(observation.DeltaAzimuth)) {
                            azimuthCount++;
                            application.SdHorizontalAngle = application.SdHorizontalAngle + observation.DeltaAzimuth * observation.DeltaAzimuth;
                        }
                        if (!double.IsNaN(observation.DeltaEasting)) {
                            eastingCount++;
                            application.SdEasting = application.SdEasting + observation.DeltaEasting * observation.DeltaEasting;
                        }
                        if (!double.IsNaN(observation.DeltaHeight)) {
                            heightCount++;
                            application.SdHeight = application.SdHeight + observation.DeltaHeight * observation.DeltaHeight;
                        }
                        if (!double.IsNaN(observation.DeltaNorthing)) {
                            northingCount++;
                            application.SdNorthing = application.SdNorthing + observation.DeltaNorthing * observation.DeltaNorthing;
                        }
                    }
                }
                // Example: easting residuals 0.003 and -0.004 give squares summing to 0.000025;
                // divided by 2 - 1 that stays 0.000025, whose root is 0.005.
                if (eastingCount > 0) {
                    application.SdEasting = System.Math.Sqrt(application.SdEasting / (eastingCount - 1));
                }
                if (northingCount > 0) {
                    application.SdNorthing = System.Math.Sqrt(application.SdNorthing / (northingCount - 1));
                }
                if (heightCount > 0) {
                    application.SdHeight = System.Math.Sqrt(application.SdHeight / (heightCount - 1));
                }
                if (azimuthCount > 0) {
                    application.SdHorizontalAngle = System.Math.Sqrt(application.SdHorizontalAngle / (azimuthCount - 1));
                }
            }
        }

        /// <summary>
        /// Selects observations used for position or for position and height, in input order; null
        /// input gives null. The foreach casts each element to TPSSetupObservation, so every
        /// element must be of that type or the loop throws InvalidCastException.
        /// </summary>
        private static List<ITPSSetupObservation> GetPositionObservations(IEnumerable<ITPSSetupObservation> observations) {
            if (observations == null) {
                return null;
            }
            List<ITPSSetupObservation> selected = new List<ITPSSetupObservation>();
            int count = 0;
            foreach (TPSSetupObservation observation in observations) {
                // The limit is checked before each element. After the eleventh match count is 11,
                // so the loop stops and no more than 11 observations are returned.
                if (count > 10) {
                    break;
                }
                if (observation.FreeStationTargetUsage == FreeStationTargetUsage.Position || observation.FreeStationTargetUsage == FreeStationTargetUsage.PositionAndHeight) {
                    selected.Add(observation);
                    count++;
                }
            }
            return selected;
        }

        /// <summary>
        /// Height counterpart of GetPositionObservations: selects Height and PositionAndHeight
        /// observations, with the same cast, order and limit of 11.
        /// </summary>
        private static List<ITPSSetupObservation> GetHeightObservations(IEnumerable<ITPSSetupObservation> observations) {
            if (observations == null) {
                return null;
            }
            List<ITPSSetupObservation> selected = new List<ITPSSetupObservation>();
            int count = 0;
            foreach (TPSSetupObservation observation in observations) {
                if (count > 10) {
                    break;
                }
                if (observation.FreeStationTargetUsage == FreeStationTargetUsage.Height || observation.FreeStationTargetUsage == FreeStationTargetUsage.PositionAndHeight) {
                    selected.Add(observation);
                    count++;
                }
            }
            return selected;
        }

        /// <summary>
        /// Returns the observation's TargetSource, or null for a null observation.
        /// </summary>
        private static ITechnicalPoint GetTargetSource(ITPSSetupObservation observation) {
            if (observation != null && observation.TargetSource != null) {
                return observation.TargetSource;
            }
            return null;
        }

        /// <summary>
        /// Builds one entry per observation in the same order, with null where TargetSource is
        /// missing, so Calculate can find missing targets with Contains(null). Null or empty input
        /// gives null, not an empty list. The foreach casts each element to TPSSetupObservation.
        /// </summary>
        private static List<ITechnicalPoint> GetTargetPoints(List<ITPSSetupObservation> observations) {
            if (observations != null && observations.Count != 0) {
                List<ITechnicalPoint> targetPoints = new List<ITechnicalPoint>(observations.Count);
                foreach (TPSSetupObservation item in observations) {
                    ITPSSetupObservation observation = item;
                    ITechnicalPoint targetPoint;
                    if (observation != null && observation.TargetSource != null) {
                        targetPoint = observation.TargetSource;
                    }
                    else {
                        targetPoint = null;
                    }
                    targetPoints.Add(targetPoint);
                }
                return targetPoints;
            }
            return null;
        }
    }
}
