/*
 * Translates adjustment settings, observations and results between the managed adjustment model
 * and a native adjustment kernel. Enumeration converters map settings to kernel values and back,
 * and most log an error and return a default for unrecognised input. Input goes out through
 * WriteParameterRecord and CollectMeasurements, which fill a raw AdjustmentNativeBlock and record
 * the written measurements in write order. Results come back through FillResultFromNative for
 * global parameters and statistics, and through ApplyTerrestrialResult and ApplyGnssResult for
 * per-measurement residuals and tests. UpdateOrientationAzimuths reads the GeodeticDirection
 * residuals that ApplyTerrestrialResult attaches, so it has to run after it. Native blocks are
 * read and written at fixed byte offsets, and static settings such as RedundancyCap start at
 * defaults in the static constructor.
 */
namespace AdjustmentConversion
{
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Adjustment;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Geomatics.Adjustment;
    using Alrinor.Sprout.Geomatics.Tps;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Utility.Comparer;
    using NLog;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;

    /// <summary>
    /// DLL interface declaration.
    /// </summary>
    internal static partial class AdjustmentConverter
    {
        /// <summary>
        /// Log file name.
        /// </summary>
        public const string AdjustmentLogName = "AdjLog2";

        /// <summary>
        /// Error file name.
        /// </summary>
        public const string ErrorFileName = "Adjust2.err";

        /// <summary>
        /// Variance file name.
        /// </summary>
        public const string VariableFileName = "AdjVar2";

        /// <summary>
        /// Kernel dimension code for height only.
        /// </summary>
        private const short HeightDimension = 1;

        /// <summary>
        /// Kernel dimension code for plane coordinates.
        /// </summary>
        private const short PlanarDimension = 2;

        /// <summary>
        /// Kernel dimension code for spatial coordinates.
        /// </summary>
        private const short SpatialDimension = 3;

        /// <summary>
        /// Gets the minimum number of computed iterations. The default is 10.
        /// </summary>
        public static int MinimumIterations;

        /// <summary>
        /// Gets the maximum number of allowed computed iterations. The default is 1000.
        /// </summary>
        public static int MaxIterations;

        /// <summary>
        /// Gets the critical value tabular (table t) for redundancy numbers. The default is 100.
        /// </summary>
        public static double RedundancyCap;

        /// <summary>
        /// Gets the smallest number, which is accepted as a weight.
        /// </summary>
        /// <value>
        /// The minimum number for weight. The default is 3.
        /// </value>
        private static int MinimumWeight;

        /// <summary>
        /// Gets the separation criteria between the corrections and variations of the unknowns in the solution and number of iterations.
        /// </summary>
        /// <value>
        /// The minimum variance. The default is 1e-06.
        /// </value>
        private static double MinimumVariance;

        /// <summary>
        /// Gets a value indicating whether [least square adjustment].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [least square adjustment]; otherwise, <c>false</c>.
        /// </value>
        private static bool LeastSquareAdjustment;

        /// <summary>
        /// Gets the type of the most probable error.
        /// </summary>
        /// <value>
        /// The type of the most probable error.
        /// </value>
        private static int MostProbableErrorKind;

        /// <summary>
        /// Gets the configured coefficient for the direction, if the most probable error is 0.
        /// </summary>
        /// <value>
        /// The constant Hz value.
        /// </value>
        private static double DirectionCoefficient;

        /// <summary>
        /// Starts as false; the static constructor sets it.
        /// </summary>
        private static bool AuxiliaryFlag;

        /// <summary>
        /// Gets the type of the most probable error.
        /// </summary>
        /// <value>
        /// The type of the most probable error.
        /// </value>
        private static int HzMostProbableErrorKind;

        /// <summary>
        /// Gets the configured coefficient for the Hz value, if the most probable error is 0.
        /// </summary>
        /// <value>
        /// The configured constant coefficient Hz.
        /// </value>
        private static double HzCoefficient;

        /// <summary>
        /// Gets the configured coefficient for the meter value, if the most probable error is 0.
        /// </summary>
        /// <value>
        /// The configured constant coefficient meter.
        /// </value>
        private static double MeterCoefficient;

        /// <summary>
        /// Gets Gps base confidence level, use to calc Gps base std
        /// </summary>
        /// <value>
        /// GPS base confidence level
        /// </value>
        private static double GpsBaseConfidenceLevel;

        /// <summary>
        /// Gets a value indicating whether [internal a posteriori standard deviation].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [internal a posteriori standard deviation]; otherwise, <c>false</c>.
        /// </value>
        private static bool InternalAposterioriStandardDeviation;

        /// <summary>
        /// Gets a value indicating whether [use desired accuracies for stochastic modell].
        /// </summary>
        /// <value>
        ///   <c>1</c> if [use desired accuracies for stochastic modell]; otherwise, <c>0</c>.
        /// </value>
        private static int UseDesiredAccuracies;

        /// <summary>
        /// Internal logger instance.
        /// </summary>
        private static readonly Logger Log;

        /// <summary>
        /// Sets every static setting to its default once, before the class is first used.
        /// MinimumIterations, MaxIterations and RedundancyCap are public and mutable, so code that
        /// changes them affects every later conversion in the process.
        /// </summary>
        static AdjustmentConverter()
        {
            AuxiliaryFlag = false;
            MinimumWeight = 3;
            MaxIterations = 1000;
            MinimumIterations = 10;
            // Upper bound on every redundancy value copied into a WTest. Both result readers clamp
            // against it, so lowering it changes all reported redundancy numbers.
            RedundancyCap = 100d;
            MinimumVariance = 1e-06;
            LeastSquareAdjustment = false;
            MostProbableErrorKind = 0;
            DirectionCoefficient = 0d;
            HzMostProbableErrorKind = 0;
            HzCoefficient = 1d;
            MeterCoefficient = 0.683;
            GpsBaseConfidenceLevel = 0.394;
            InternalAposterioriStandardDeviation = true;
            UseDesiredAccuracies = 1;
            // All converter fallbacks log through this one class logger. UpdateOrientationAzimuths
            // also checks its debug level, which changes how many measurements that method visits.
            Log = LogManager.GetCurrentClassLogger();
        }

        /// <summary>
        /// Converts to interface type <see cref="AposterioriUsage"/> .
        /// </summary>
        /// <param name="t">The type.</param>
        /// <returns>Returns interface implemented enumeration.</returns>
        internal static global::AposterioriUsage ToAposterioriUsage(AposterioriUsage t)
        {
            // Each managed value maps to the interface value of the same name. Any other value
            // logs an error and falls back to Always, so an unrecognised setting never stops the
            // adjustment.
            switch(t)
            {
                case AposterioriUsage.Never: return global::AposterioriUsage.Never;
                case AposterioriUsage.IfFewerThen100Observations: return global::AposterioriUsage.IfFewerThen100Observations;
                case AposterioriUsage.Always: return global::AposterioriUsage.Always;
                default:
                    Log.Error(string.Format("Unknown adjustment a posteriori usage - set usae always as default ({0}, {1})", 202, "Alrinor::Sprout::Geomatics::Adjustment::Conversion::ToAposterioriUsage"));
                    return global::AposterioriUsage.Always;
            }
        }

        /// <summary>
        /// Converts to interface type <see cref="DimensionKind" /> .
        /// </summary>
        /// <param name="t">The type.</param>
        /// <returns>Returns the interface dimension code.</returns>
        internal static short ToDimensionKind(DimensionKind t)
        {
            // HzDistance maps to the planar code 2, Hz and Vector both map to the spatial code 3,
            // and V maps to the height code 1. Any other value logs an error and uses the spatial
            // code.
            switch(t)
            {
                case DimensionKind.HzDistance: return PlanarDimension;
                case DimensionKind.Hz:
                case DimensionKind.Vector: return SpatialDimension;
                case DimensionKind.V: return HeightDimension;
                default:
                    Log.Error(string.Format("Unknown dimension kind - set dimension XYZ as default ({0}, {1})", 219, "Alrinor::Sprout::Geomatics::Adjustment::Conversion::ToDimensionKind"));
                    return SpatialDimension;
            }
        }

        /// <summary>
        /// Converts to interface type <see cref="LevelOfSignificance"/> .
        /// </summary>
        /// <param name="t">The type.</param>
        /// <returns>Returns the interface implemented enumeration.</returns>
        internal static double ToLevelOfSignificance(LevelOfSignificance t)
        {
            // Returns the significance level as a fraction, not a percentage: Percent01 gives
            // 0.001, Percent05 gives 0.05 and Percent1 gives 0.01. Unknown values log an error and
            // return 0.001.
            switch(t)
            {
                case LevelOfSignificance.Percent01: return 0.001;
                case LevelOfSignificance.Percent05: return 0.05;
                case LevelOfSignificance.Percent1: return 0.01;
                default:
                    Log.Error(string.Format("Unknown adjustment level of significance - set 0.001 as default ({0}, {1})", 235, "Alrinor::Sprout::Geomatics::Adjustment::Conversion::ToLevelOfSignificance"));
                    return 0.001;
            }
        }

        /// <summary>
        /// Converts to interface type <see cref="AdjustmentMode"/> .
        /// </summary>
        /// <param name="t">The type.</param>
        /// <returns>Returns the interface implemented enumeration.</returns>
        internal static global::AdjustmentMode ToAdjustmentMode(AdjustmentMode t)
        {
            // Only Adjust and Simulate are recognised; anything else logs an error and runs as
            // Adjust.
            switch(t)
            {
                case AdjustmentMode.Adjust: return global::AdjustmentMode.Adjust;
                case AdjustmentMode.Simulate: return global::AdjustmentMode.Simulate;
                default:
                    Log.Error(string.Format("Unknown adjustment mode - set mode adjust as default ({0}, {1})", 249, "Alrinor::Sprout::Geomatics::Adjustment::Conversion::ToAdjustmentMode"));
                    return global::AdjustmentMode.Adjust;
            }
        }

        /// <summary>
        /// Converts <see cref="PowerOfTest"/> to double
        /// </summary>
        /// <param name="t">The type.</param>
        /// <returns>Returns the value of the power test.</returns>
        internal static double ToPowerOfTest(PowerOfTest t)
        {
            // Returns the test power as a fraction, e.g. Percent80 gives 0.80. Unknown values log
            // an error and return 0.70.
            switch (t)
            {
                case PowerOfTest.Percent70: return 0.70;
                case PowerOfTest.Percent80: return 0.80;
                case PowerOfTest.Percent90: return 0.90;
                default:
                    Log.Error(string.Format("Unknown adjustment power of test - set 0.7 as default ({0}, {1})", 265, "Alrinor::Sprout::Geomatics::Adjustment::Conversion::ToPowerOfTest"));
                    return 0.70;
            }
        }

        /// <summary>
        /// Converts to interface type <see cref="KnownStationStochasticsKind"/> .
        /// </summary>
        /// <param name="t">The type.</param>
        /// <returns>Returns the interface implemented enumeration.</returns>
        internal static global::KnownStationStochasticsKind ToKnownStationStochasticsKind(KnownStationStochasticsKind t)
        {
            // PartialConstrained is sent as the interface value Constrained, and Constrained is
            // also the fallback for unknown values, so both arrive at the kernel the same way.
            switch(t)
            {
                case KnownStationStochasticsKind.Fixed: return global::KnownStationStochasticsKind.Fixed;
                case KnownStationStochasticsKind.KnownCoordinates: return global::KnownStationStochasticsKind.KnownCoordinates;
                case KnownStationStochasticsKind.PartialConstrained: return global::KnownStationStochasticsKind.Constrained;
                case KnownStationStochasticsKind.PseudoLeastSquares: return global::KnownStationStochasticsKind.PseudoLeastSquares;
                default:
                    Log.Error(string.Format("Unknown known station stochastics kind - set constrained as default ({0}, {1})", 283, "Alrinor::Sprout::Geomatics::Adjustment::Conversion::ToKnownStationStochasticsKind"));
                    return global::KnownStationStochasticsKind.Constrained;
            }
        }

        /// <summary>
        /// Converts to interface type <see cref="LogfileKind"/> .
        /// </summary>
        /// <param name="t">The type.</param>
        /// <returns>Returns the interface implemented enumeration.</returns>
        internal static global::LogfileKind ToLogfileKind(LogfileKind t)
        {
            // Unlike the other converters, an unknown value returns OneLogFile without logging an
            // error.
            switch(t)
            {
                case LogfileKind.NoLogFile: return global::LogfileKind.NoLogFile;
                case LogfileKind.OneLogFile: return global::LogfileKind.OneLogFile;
                case LogfileKind.LogFileAndBaseFile: return global::LogfileKind.LogFileAndBaseFile;
                default: return global::LogfileKind.OneLogFile;
            }
        }

        /// <summary>
        /// Converts to interface type <see cref="ParameterUsage" /> .
        /// </summary>
        /// <param name="t">The type.</param>
        /// <returns>
        /// Returns the interface implemented enumeration.
        /// </returns>
        internal static global::ParameterStatus ToParameterUsage(ParameterUsage t)
        {
            // Fixed and FixedByDesired both become Fixed, so the interface side cannot tell them
            // apart. Unknown values log an error and are also treated as Fixed.
            switch (t)
            {
                case ParameterUsage.Fixed:
                case ParameterUsage.FixedByDesired: return global::ParameterStatus.Fixed;
                case ParameterUsage.Estimated: return global::ParameterStatus.Estimated;
                default:
                    Log.Error(string.Format("Unknown parameter usage - set status fixed as default ({0}, {1})", 315, "Alrinor::Sprout::Geomatics::Adjustment::Conversion::ToParameterUsage"));
                    return global::ParameterStatus.Fixed;
            }
        }

        /// <summary>
        /// Converts to interface type <see cref="AngularUnit"/> .
        /// </summary>
        /// <param name="t">The type.</param>
        /// <returns>Returns the interface implemented enumeration.</returns>
        internal static global::AngularUnitKind ToAngularUnit(AngularUnit t)
        {
            // Gon, Deg and Mil map one-to-one. Any other unit logs an error and is sent as
            // degrees.
            switch(t)
            {
                case AngularUnit.Gon: return global::AngularUnitKind.Gon;
                case AngularUnit.Deg: return global::AngularUnitKind.Deg;
                case AngularUnit.Mil: return global::AngularUnitKind.Mil;
                default:
                    Log.Error(string.Format("Unknown angle unit - set angle unit to aAngleDeg ({0}, {1})", 331, "Alrinor::Sprout::Geomatics::Adjustment::Conversion::ToAngularUnit"));
                    return global::AngularUnitKind.Deg;
            }
        }

        /// <summary>
        /// Converts to interface type CoordinateReferenceSystem.
        /// </summary>
        /// <param name="t">The type.</param>
        /// <returns>Returns the interface implemented enumeration.</returns>
        internal static global::ReferenceSystemKind ToReferenceSystemKind(ICoordinateReferenceSystem t)
        {
            // Any CRS for which IsLocalGrid is false is reported as Cartesian; there is no third
            // outcome.
            return t.IsLocalGrid() ? global::ReferenceSystemKind.LocalGrid : global::ReferenceSystemKind.Cartesian;
        }

        /// <summary>
        /// Converts to interface type <see cref="AdjustmentParameter" />.
        /// </summary>
        /// <param name="adjustmentParameter">The adjustment parameter.</param>
        /// <param name="adjustmentData">The adjustment data.</param>
        /// <param name="kernelAdjustmentData">The kernel adjustment data.</param>
        internal static unsafe void WriteParameterRecord(AdjustmentParameter adjustmentParameter, AdjustmentData adjustmentData, AdjustmentNativeBlock* kernelAdjustmentData)
        {
            // Uses the same IsLocalGrid test as ToReferenceSystemKind, so the written record
            // always agrees with the reported reference system kind. The parameter object only
            // picks the writer; the data written comes from adjustmentData.
            if (adjustmentParameter.CoordinateSystemParameter.CRS.IsLocalGrid())
            {
                WriteLocalGridData(adjustmentData, kernelAdjustmentData);
            }
            else
            {
                WriteCartesianData(adjustmentData, kernelAdjustmentData);
            }
        }

        /// <summary>
        /// Converts to kernel type <see cref="IMeasurement" /> and store them in the kernel adjustment observation array.
        /// </summary>
        /// <param name="adjustmentParameter">The adjustment parameter.</param>
        /// <param name="adjustmentData">The adjustment data.</param>
        /// <param name="kernelAdjustmentData">The kernel adjustment data.</param>
        /// <param name="measurements">The measurements.</param>
        internal static unsafe void CollectMeasurements(AdjustmentParameter adjustmentParameter, AdjustmentData adjustmentData, AdjustmentNativeBlock* kernelAdjustmentData, List<IMeasurement> measurements)
        {
            // Clearing first means the list holds only measurements written in this call, in write
            // order, even when the caller reuses the list.
            measurements.Clear();

            // With no measurements at all, the else branch writes zero to the two ints that this
            // branch sets to 1, and the list stays empty.
            if (adjustmentData.Measurements.Count > 0)
            {
                IEnumerable<TPSMeasurement> tpsMeasurements;
                // In the reduced mode, any TPSMeasurement that also sits inside a
                // TPSReducedMeasurement is dropped, so its data reaches the kernel only through
                // the reduced set. The IsGroupable filter runs only in the other branch.
                if (adjustmentParameter.TerrestrialParameter.UseTPSReducedMeasurement)
                {
                    // IMPORTANT: remove tpsmeasurements when a tpsreducedsetup exist
                    var remainingMeasurements = new HashSet<TPSMeasurement>(new IdentityComparer<TPSMeasurement>());
                    // The set uses reference identity, so two distinct measurement objects with
                    // equal values both survive, and Remove only drops the exact instances held by
                    // a reduced measurement.
                    remainingMeasurements.AddRange(adjustmentData.Measurements.OfType<TPSMeasurement>());
                    foreach (var reduced in adjustmentData.Measurements.OfType<TPSReducedMeasurement>())
                    {
                        foreach (var item in reduced.Measurements.OfType<TPSMeasurement>())
                        {
                            remainingMeasurements.Remove(item);
                        }
                    }

                    // A HashSet gives no ordering guarantee, so in this mode the order of
                    // measurements inside a setup group is not tied to their order in
                    // adjustmentData.
                    tpsMeasurements = remainingMeasurements;
                }
                else
                {
                    tpsMeasurements = adjustmentData.Measurements.OfType<TPSMeasurement>().Where(TPSMeasurementExtensions.IsGroupable);
                }

                // Measurements are grouped first by their source setup object (by reference) and
                // then by that setup's point id. Several setups on the same point therefore fall
                // into one outer group and share one running count.
                IEnumerable<IGrouping<string, IGrouping<ISetup, TPSMeasurement>>> groupedMeasurements = tpsMeasurements
                    .GroupBy(tpsMeasurement => tpsMeasurement.Source, new IdentityComparer<ISetup>())
                    .GroupBy(groupedBySetup => groupedBySetup.Key.PointId());

                foreach (IGrouping<string, IGrouping<ISetup, TPSMeasurement>> tpsSetupGroup in groupedMeasurements)
                {
                    // count restarts at 0 for each point id. Example: point A has setup S1 with
                    // face 1 and face 2 readings, so the writer gets 0 and 1 and count becomes 2.
                    // A second setup S2 with face 1 and face 3 readings gets 2 and 4, and count
                    // becomes 5.
                    int count = 0;
                    foreach (IGrouping<ISetup, TPSMeasurement> setupMeasurements in tpsSetupGroup)
                    {
                        // Tracks the extra face slots this setup reserves: 0 when only face 1 or
                        // non-instrument readings occur, 1 once a face 2 reading is seen, 2 once a
                        // face 3 reading is seen.
                        uint faceKindCount = 0;
                        foreach (TPSMeasurement measurement in setupMeasurements)
                        {
                            // Measurements that are not TPSInstrumentMeasurement keep offset 0 and
                            // so share the setup's base value with face 1 readings.
                            int faceKind = 0;
                            if (measurement is TPSInstrumentMeasurement instrumentMeasurement)
                            {
                                if (instrumentMeasurement.IsFace2())
                                {
                                    faceKind = 1;
                                    faceKindCount = Math.Max(faceKindCount, 1u);
                                }
                                else if (instrumentMeasurement.FaceKind == FaceKind.Face3)
                                {
                                    faceKind = 2;
                                    faceKindCount = 2;
                                }
                            }

                            // The third argument is the setup's base count plus the face offset.
                            // Several measurements of the same face in one setup receive the same
                            // value.
                            WriteTerrestrialMeasurement(adjustmentParameter, measurement, count + faceKind, kernelAdjustmentData);
                            measurements.Add(measurement);
                        }

                        // Adds the reserved face slots plus one for the setup itself. A face 3
                        // reading read after a face 2 reading overwrites the counter to 2, so the
                        // largest face seen decides.
                        count += (int)faceKindCount;
                        // The extra increment gives every setup at least one slot, so a setup with
                        // only face 1 readings advances count by exactly 1.
                        count++;
                    }
                }

                *(int*)((byte*)kernelAdjustmentData + 128) = 1;
                *(int*)((byte*)kernelAdjustmentData + 136) = 1;
                // GNSS baselines are written after all terrestrial measurements and are not
                // filtered by UseTPSReducedMeasurement, so they always follow the TPS entries in
                // the measurements list.
                var gnssMeasurements = adjustmentData.Measurements.OfType<GNSSBaseline>();
                foreach (GNSSBaseline measurement in gnssMeasurements)
                {
                    WriteGnssBaseline(adjustmentParameter, measurement, kernelAdjustmentData);
                    measurements.Add(measurement);
                }
            }
            else
            {
                *(int*)((byte*)kernelAdjustmentData + 128) = 0;
                *(int*)((byte*)kernelAdjustmentData + 136) = 0;
            }
        }

        /// <summary>
        /// Converts to interface type <see cref="ControlPointKind"/> .
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>Returns the interface implemented enumeration.</returns>
        internal static global::ControlPointStatus ToControlPointKind(ControlPointKind type)
        {
            // Only Controlled keeps control; ConstrainedHorizontalOnly is sent as Free. Any other
            // kind falls out of the switch, logs an error and is also sent as Free.
            switch (type)
            {
                case ControlPointKind.Controlled: return global::ControlPointStatus.Controlled;
                case ControlPointKind.ConstrainedHorizontalOnly: return global::ControlPointStatus.Free;
            }

            Log.Error(string.Format("Unknown control point kind - set control point kind to free ({0}, {1})", 423, "Alrinor::Sprout::Geomatics::Adjustment::Conversion::ToControlPointKind"));
            return global::ControlPointStatus.Free;
        }

        /// <summary>
        /// Converts a flag to the interface inverse flag.
        /// </summary>
        /// <param name="t">The flag.</param>
        /// <returns>Returns the interface implemented enumeration.</returns>
        internal static global::InverseFlag ToInverseFlag([MarshalAs(UnmanagedType.U1)] bool t)
        {
            // A plain mapping: true gives InverseFlag.True and false gives InverseFlag.False.
            return t ? global::InverseFlag.True : global::InverseFlag.False;
        }

        /// <summary>
        /// Convert from dimension to interface type <see cref="DimensionKind"/>.
        /// </summary>
        /// <param name="t">The type.</param>
        /// <returns>Returns the interface implemented enumeration.</returns>
        internal static DimensionKind FromDimensionKind(uint t)
        {
            // The inverse of the kernel dimension codes: 1 gives V, 2 gives HzDistance and 3 gives
            // Vector. Code 3 comes back as Vector even when ToDimensionKind sent it for Hz, and
            // other codes log an error and return Vector.
            switch (t)
            {
                case 1: return DimensionKind.V;
                case 2: return DimensionKind.HzDistance;
                case 3: return DimensionKind.Vector;
            }

            Log.Error(string.Format("Unknown move3Dimension - set dimension XYZ as default ({0}, {1})", 541, "Alrinor::Sprout::Geomatics::Adjustment::Conversion::FromDimensionKind"));
            return DimensionKind.Vector;
        }

        /// <summary>
        /// Convert from interface type <see cref="ExternalReliabilityReason"/> .
        /// </summary>
        /// <param name="t">The type.</param>
        /// <returns>Returns the light weight enumeration.</returns>
        internal static ExternalReliabilityReason FromExternalReliabilityKind(int t)
        {
            // Kernel reason codes map to the managed enumeration. Codes not listed, such as 4, log
            // an error and return None rather than Undefined; Undefined comes only from code 1000.
            switch(t)
            {
                case 1: return ExternalReliabilityReason.Direction;
                case 2: return ExternalReliabilityReason.Distance;
                case 3: return ExternalReliabilityReason.ZenithAngle;
                case 5: return ExternalReliabilityReason.SlopeDistance;
                case 6: return ExternalReliabilityReason.Height;
                case 7: return ExternalReliabilityReason.Hz;
                case 60: return ExternalReliabilityReason.X;
                case 61: return ExternalReliabilityReason.Y;
                case 62: return ExternalReliabilityReason.Z;
                case 70: return ExternalReliabilityReason.TerrestrialStation;
                case 71: return ExternalReliabilityReason.GNSSStation;
                case 72: return ExternalReliabilityReason.ScaleFactor;
                case 1000: return ExternalReliabilityReason.Undefined;
                case 1001: return ExternalReliabilityReason.CRS;
                case 1002: return ExternalReliabilityReason.Other;
                default:
                    Log.Error(string.Format("Unknown external reliability reason kind - set external reliability reason kind to none ({0}, {1})", 583, "Alrinor::Sprout::Geomatics::Adjustment::Conversion::FromExternalReliabilityKind"));
                    return ExternalReliabilityReason.None;
            }
        }

        /// <summary>
        /// Convert from interface type <see cref="TTestKind" />.
        /// </summary>
        /// <param name="t">The type.</param>
        /// <returns>Returns the interface implemented enumeration.</returns>
        internal static TTestKind FromTTestFlag(int t)
        {
            // Only 2 and 3 are recognised; every other flag, including 0, logs an error and
            // returns TTestKind.Undefined.
            switch (t)
            {
                case 2: return TTestKind.Dimension2DXY;
                case 3: return TTestKind.Dimension3DXYZ;
                default:
                    Log.Error(string.Format("Unknown TTestFlag - set tTest usage to Undefined ({0}, {1})", 597, "Alrinor::Sprout::Geomatics::Adjustment::Conversion::FromTTestFlag"));
                    return TTestKind.Undefined;
            }
        }

        /// <summary>
        /// Convert from interface type <see cref="DimensionKind" /> .
        /// </summary>
        /// <param name="t">The type.</param>
        /// <returns>Returns the light weight enumeration.</returns>
        internal static DimensionKind FromTTestDimension(int t)
        {
            // 2 gives HzDistance and 3 gives Vector; everything else logs an error and returns
            // DimensionKind.Undefined.
            switch(t)
            {
                case 2: return DimensionKind.HzDistance;
                case 3: return DimensionKind.Vector;
                default:
                    Log.Error(string.Format("Unknown t-test dimension kind - set dimension kind to  ({0}, {1})", 611, "Alrinor::Sprout::Geomatics::Adjustment::Conversion::FromTTestDimension"));
                    return DimensionKind.Undefined;
            }
        }

        /// <summary>
        /// Convert while update an adjustment result object.
        /// </summary>
        /// <param name="adjustmentResult">The adjustment result.</param>
        /// <param name="kernelAdjustmentResult">The kernel adjustment result.</param>
        internal static unsafe void FillResultFromNative(AdjustmentResult adjustmentResult, AdjustmentNativeBlock* kernelAdjustmentResult)
        {
            // Both checks run before any field is written, so a failure leaves adjustmentResult
            // unchanged.
            IKernelResult kernelResult = adjustmentResult.KernelResult;
            if (kernelResult == null)
            {
                throw new InvalidDataException("Invalid or missing kernel result");
            }

            byte* raw = (byte*)kernelAdjustmentResult;
            // A nonzero int at this offset throws InvalidOperationException; the result block is
            // only read when this value is zero.
            if (*(int*)(raw + 48) != 0)
            {
                throw new InvalidOperationException("Invalid adjustment mode");
            }

            // Each optional parameter is copied only when its int flag equals exactly 1. For any
            // other value the matching kernel result properties keep whatever they held before.
            if (*(int*)(raw + 1536) == 1)
            {
                kernelResult.AdjustedScaleFactorCorrection = *(double*)(raw + 1936);
                // The residual is the adjusted value minus a second double from the block.
                // Example: adjusted 1.000012 and 1.000000 stored at the second offset give a
                // residual of 0.000012.
                kernelResult.AdjustedScaleFactorCorrectionResidual = *(double*)(raw + 1936) - *(double*)(raw + 336);
                kernelResult.StandardDeviationAdjustedScaleFactorCorrection = *(double*)(raw + 2736);
            }

            // Same pattern for the refraction coefficient: adjusted value, adjusted minus the
            // value at the second offset, and its standard deviation.
            if (*(int*)(raw + 3760) == 1)
            {
                kernelResult.AdjustedRefractionCoefficientCorrection = *(double*)(raw + 3800);
                kernelResult.AdjustedRefractionCoefficientCorrectionResidual = *(double*)(raw + 3800) - *(double*)(raw + 3640);
                kernelResult.StandardDeviationRefractionCoefficientCorrection = *(double*)(raw + 3880);
            }

            // The three GNSS rotations and the GNSS scale factor each have their own int flag at
            // consecutive offsets, so any subset can be present.
            if (*(int*)(raw + 4480) == 1)
            {
                kernelResult.AdjustedGNSSRotationXCorrection = *(double*)(raw + 4512);
                kernelResult.AdjustedGNSSRotationXCorrectionResidual = *(double*)(raw + 4512) - *(double*)(raw + 4312);
                kernelResult.StandardDeviationAdjustedGNSSRotationXCorrection = *(double*)(raw + 4568);
            }

            if (*(int*)(raw + 4484) == 1)
            {
                kernelResult.AdjustedGNSSRotationYCorrection = *(double*)(raw + 4520);
                kernelResult.AdjustedGNSSRotationYCorrectionResidual = *(double*)(raw + 4520) - *(double*)(raw + 4320);
                kernelResult.StandardDeviationAdjustedGNSSRotationYCorrection = *(double*)(raw + 4576);
            }

            if (*(int*)(raw + 4488) == 1)
            {
                kernelResult.AdjustedGNSSRotationZCorrection = *(double*)(raw + 4528);
                kernelResult.AdjustedGNSSRotationZCorrectionResidual = *(double*)(raw + 4528) - *(double*)(raw + 4328);
                kernelResult.StandardDeviationAdjustedGNSSRotationZCorrection = *(double*)(raw + 4584);
            }

            if (*(int*)(raw + 4492) == 1)
            {
                kernelResult.AdjustedGNSSScaleFactorCorrection = *(double*)(raw + 4536);
                kernelResult.AdjustedGNSSScaleFactorCorrectionResidual = *(double*)(raw + 4536) - *(double*)(raw + 4336);
                kernelResult.StandardDeviationAdjustedGNSSScaleFactorCorrection = *(double*)(raw + 4592);
            }

            // AdjustmentStatistics
            IAdjustmentStatistics adjustmentStatistics = adjustmentResult.Statistics;
            // The degree of freedom is taken from the kernel as is, not computed from the
            // observation and unknown totals built further down.
            adjustmentStatistics.DegreeOfFreedom = *(int*)(raw + 5272);

            adjustmentStatistics.FTestMultiDimensional = *(double*)(raw + 5408);
            adjustmentStatistics.FTestValue = *(double*)(raw + 5464);
            adjustmentStatistics.WTestLimit = *(double*)(raw + 5432);
            adjustmentStatistics.TTest2DLimit = *(double*)(raw + 5440);
            adjustmentStatistics.TTest3DLimit = *(double*)(raw + 5448);
            adjustmentStatistics.FTestLimit = *(double*)(raw + 5456);
            adjustmentStatistics.NumberOfComputedIterations = *(int*)(raw + 5392);
            adjustmentStatistics.MaxCoordinateCorrectionOfLastIteration = *(double*)(raw + 5400);
            adjustmentStatistics.NumberOfKnownStations = *(int*)(raw + 5384);
            adjustmentStatistics.NumberOfStationsTotal = *(int*)(raw + 5388);

            // The subtraction runs only when the total is at least the known count, so a negative
            // count is never stored. Otherwise NumberOfUnknownStations keeps its earlier value.
            int stationsTotal = *(int*)(raw + 5388);
            int knownStations = *(int*)(raw + 5384);
            if (stationsTotal >= knownStations)
            {
                adjustmentStatistics.NumberOfUnknownStations = stationsTotal - knownStations;
            }

            // MeasurementStatistics
            adjustmentStatistics.NumberOfDirectionObservations = *(int*)(raw + 5312);
            adjustmentStatistics.NumberOfDistanceObservations = *(int*)(raw + 5316);
            adjustmentStatistics.NumberOfZenithAngleObservations = *(int*)(raw + 5320);
            adjustmentStatistics.NumberOfGNSSCoordinateDifferencesObservations = *(int*)(raw + 5332);

            adjustmentStatistics.NumberOfCoordinateObservations = *(int*)(raw + 5364);
            adjustmentStatistics.NumberOfInnerConstraints = *(int*)(raw + 5360);

            // The sums are built in long from the int counts. Example: 12 directions, 12 zenith
            // angles, 10 distances and 3 GNSS differences give 37.
            long num = adjustmentStatistics.NumberOfDirectionObservations + adjustmentStatistics.NumberOfZenithAngleObservations;
            long num1 = num + adjustmentStatistics.NumberOfDistanceObservations;
            long num2 = num1 + adjustmentStatistics.NumberOfGNSSCoordinateDifferencesObservations;

            // Adds the coordinate observations to the partial sum, e.g. 37 plus 6 gives 43. Inner
            // constraints are read above but not counted in this total.
            adjustmentStatistics.NumberOfObservationsTotal = adjustmentStatistics.NumberOfCoordinateObservations + num2;

            adjustmentStatistics.NumberOfUnknownCoordinates = *(int*)(raw + 5276);
            adjustmentStatistics.NumberOfUnknownOrientations = *(int*)(raw + 5280);
            adjustmentStatistics.NumberOfUnknownScaleFactors = *(int*)(raw + 5284);
            adjustmentStatistics.NumberOfUnknownRefractionCoefficients = *(int*)(raw + 5288);
            adjustmentStatistics.NumberOfUnknownGNSSTransformationParameters = *(int*)(raw + 5296);

            // The same pattern for unknowns: coordinates, orientations, scale factors and
            // refraction coefficients are summed before the GNSS transformation parameters are
            // added.
            long num3 = adjustmentStatistics.NumberOfUnknownCoordinates + adjustmentStatistics.NumberOfUnknownOrientations;
            long num4 = adjustmentStatistics.NumberOfUnknownScaleFactors + num3;
            long num5 = adjustmentStatistics.NumberOfUnknownRefractionCoefficients + num4;

            adjustmentStatistics.NumberOfUnknownsTotal = adjustmentStatistics.NumberOfUnknownGNSSTransformationParameters + num5;
        }

        /// <summary>
        /// Convert while update an adjustment result object (Terrestrial).
        /// </summary>
        /// <param name="adjustmentResult">The adjustment result.</param>
        /// <param name="residual">The residual.</param>
        /// <param name="measurementIndex">Index of the measurement.</param>
        private static unsafe void ApplyTerrestrialResult(AdjustmentResult adjustmentResult, ResidualNativeBlock* residual, int measurementIndex)
        {
            // An index outside KernelResult.Measurements, or a nonzero status int, returns without
            // writing anything, so that measurement keeps its earlier AdjustedResult.
            byte* raw = (byte*)residual;
            if (measurementIndex >= 0 && measurementIndex < adjustmentResult.KernelResult.Measurements.Count && *(int*)(raw + 104) == 0) // Adjustment ok
            {
                var adjustedResult = new AdjustedMeasurementResult();

                // residuals
                var residuals = new Dictionary<ObservationKind, IResidual>();
                // All six residual kinds are always added, whatever kind of terrestrial
                // observation this is, so callers can read any key without checking for it.
                var residualSloped = new Residual()
                {
                    Value = *(double*)(raw + 368)
                };
                residuals.Add(ObservationKind.SlopeDistance, residualSloped);

                var residualVerticalAngle = new Residual()
                {
                    Value = *(double*)(raw + 464)
                };
                residuals.Add(ObservationKind.VerticalAngle, residualVerticalAngle);

                var residualDirection = new Residual()
                {
                    Value = *(double*)(raw + 560)
                };
                residuals.Add(ObservationKind.GeodeticDirection, residualDirection);

                var residualLateral = new Residual()
                {
                    Value = *(double*)(raw + 624)
                };
                residuals.Add(ObservationKind.LateralDisplacement, residualLateral);

                var residualLongitudinal = new Residual()
                {
                    Value = *(double*)(raw + 616)
                };
                residuals.Add(ObservationKind.LongitudinalDisplacement, residualLongitudinal);

                var residualH = new Residual()
                {
                    Value = *(double*)(raw + 632)
                };
                residuals.Add(ObservationKind.VerticalDisplacement, residualH);
                adjustedResult.Residuals = residuals;

                // w tests
                var wTests = new Dictionary<ObservationKind, IWTest>();

                var wtestSlopedDistance = new WTest();
                // The test is written as not-less-than, so NaN is clamped as well. Example with
                // the default cap of 100: 250 becomes 100, NaN becomes 100, and 0.4 stays 0.4.
                var r = *(double*)(raw + 360);
                if (!(r < RedundancyCap))
                {
                    r = RedundancyCap;
                }

                wtestSlopedDistance.RedundancyValue = r;
                wtestSlopedDistance.MDB = *(double*)(raw + 376);
                wtestSlopedDistance.BNR = *(double*)(raw + 392);
                wtestSlopedDistance.WTestValue = *(double*)(raw + 400);
                wtestSlopedDistance.WTestFactor = *(double*)(raw + 408);
                wtestSlopedDistance.WTestEstimatedError = *(double*)(raw + 416);
                wTests.Add(ObservationKind.SlopeDistance, wtestSlopedDistance);

                var wtestVerticalAngle = new WTest();
                r = *(double*)(raw + 456);
                if (!(r < RedundancyCap))
                {
                    r = RedundancyCap;
                }

                wtestVerticalAngle.RedundancyValue = r;
                wtestVerticalAngle.MDB = *(double*)(raw + 472);
                wtestVerticalAngle.BNR = *(double*)(raw + 488);
                wtestVerticalAngle.WTestValue = *(double*)(raw + 496);
                wtestVerticalAngle.WTestFactor = *(double*)(raw + 504);
                wtestVerticalAngle.WTestEstimatedError = *(double*)(raw + 512);
                wTests.Add(ObservationKind.VerticalAngle, wtestVerticalAngle);

                var wtestDirection = new WTest();
                r = *(double*)(raw + 552);
                if (!(r < RedundancyCap))
                {
                    r = RedundancyCap;
                }

                wtestDirection.RedundancyValue = r;
                wtestDirection.MDB = *(double*)(raw + 568);
                wtestDirection.BNR = *(double*)(raw + 584);
                wtestDirection.WTestValue = *(double*)(raw + 592);
                wtestDirection.WTestFactor = *(double*)(raw + 600);
                wtestDirection.WTestEstimatedError = *(double*)(raw + 608);
                wTests.Add(ObservationKind.GeodeticDirection, wtestDirection);

                adjustedResult.WTests = wTests;

                // t test
                var ttest = new TTest();
                // Terrestrial results are always tagged as the 3D terrestrial t-test; the kind is
                // not read from the native block.
                ttest.TTestKind = TTestKind.Dimension3DTerrestrial;
                ttest.TTestValue = *(double*)(raw + 640);
                ttest.TTestFactor = *(double*)(raw + 648);
                ttest.TTestEstimatedErrorX = *(double*)(raw + 656);
                ttest.TTestEstimatedErrorY = *(double*)(raw + 664);
                ttest.TTestEstimatedErrorZ = *(double*)(raw + 672);
                adjustedResult.TTest = ttest;

                // aposteriori standard deviation
                adjustedResult.StandardDeviationAdjustedDX = *(double*)(raw + 344);
                adjustedResult.StandardDeviationAdjustedDY = *(double*)(raw + 440);
                adjustedResult.StandardDeviationAdjustedDZ = *(double*)(raw + 536);

                // The new result replaces the AdjustedResult of the measurement at this index
                // entirely, so any residuals set earlier on it are dropped.
                adjustmentResult.KernelResult.Measurements[measurementIndex].AdjustedResult = adjustedResult;
            }
        }

        /// <summary>
        /// Convert while update adjustment result object (GNSS).
        /// </summary>
        /// <param name="adjustmentResult">The adjustment result.</param>
        /// <param name="residual">The residual.</param>
        /// <param name="measurementIndex">Index of the measurement.</param>
        /// <param name="dimensionKind">The dimension kind.</param>
        private static unsafe void ApplyGnssResult(
          AdjustmentResult adjustmentResult, RedundancyNativeBlock* residual, int measurementIndex, DimensionKind dimensionKind)
        {
            // Unlike the terrestrial reader, this one checks no status value; an index in range is
            // the only condition for writing a result.
            if (measurementIndex >= 0 && measurementIndex < adjustmentResult.KernelResult.Measurements.Count)
            {
                byte* raw = (byte*)residual;
                // The three availability flags are single bytes, and any nonzero byte counts as
                // defined. They decide which residuals and w-tests are created.
                bool directionIsDefined = *(raw + 108) != 0;
                bool horizontalIsDefined = *(raw + 172) != 0;
                bool heightIsDefined = *(raw + 236) != 0;

                var adjustedResult = new AdjustedMeasurementResult();

                // residuals
                var residuals = new Dictionary<ObservationKind, IResidual>();
                if (directionIsDefined)
                {
                    var residualDirection = new Residual
                    {
                        Value = *(double*)(raw + 352)
                    };

                    residuals.Add(ObservationKind.Hz, residualDirection);
                }

                if (horizontalIsDefined)
                {
                    // A horizontal residual is produced only for HzDistance or Vector, read from a
                    // different offset for each. For dimension V it is left out even when its flag
                    // is set.
                    if (dimensionKind == DimensionKind.HzDistance || dimensionKind == DimensionKind.Vector)
                    {
                        var residualHorizontal = new Residual();
                        if (dimensionKind == DimensionKind.HzDistance)
                        {
                            residualHorizontal.Value = *(double*)(raw + 648);
                        }
                        else if (dimensionKind == DimensionKind.Vector)
                        {
                            residualHorizontal.Value = *(double*)(raw + 448);
                        }

                        residuals.Add(ObservationKind.HorizontalDistance, residualHorizontal);
                    }
                }

                if (heightIsDefined)
                {
                    var residualHeight = new Residual
                    {
                        Value = *(double*)(raw + 544)
                    };
                    residuals.Add(ObservationKind.Height, residualHeight);
                }

                // The dictionaries are attached only when they hold at least one entry, so a
                // baseline with no defined components does not get an empty Residuals or WTests
                // collection from this method.
                if (residuals.Count > 0)
                {
                    adjustedResult.Residuals = residuals;
                }

                // w tests
                var wTests = new Dictionary<ObservationKind, IWTest>();
                // Each defined component gets a WTest built the same way, with its redundancy
                // clamped to RedundancyCap.
                if (directionIsDefined)
                {
                    var wtestDirection = new WTest();
                    var r = *(double*)(raw + 344);
                    if (!(r < RedundancyCap))
                    {
                        r = RedundancyCap;
                    }

                    wtestDirection.RedundancyValue = r;
                    wtestDirection.MDB = *(double*)(raw + 360);
                    wtestDirection.BNR = *(double*)(raw + 376);
                    wtestDirection.WTestValue = *(double*)(raw + 384);
                    wtestDirection.WTestFactor = *(double*)(raw + 392);
                    wtestDirection.WTestEstimatedError = *(double*)(raw + 400);

                    wTests.Add(ObservationKind.Hz, wtestDirection);
                }

                if (horizontalIsDefined)
                {
                    // The horizontal w-test follows the same dimension rule as the horizontal
                    // residual, so a residual and its w-test are always present together.
                    if (dimensionKind == DimensionKind.HzDistance || dimensionKind == DimensionKind.Vector)
                    {
                        var wtestHorizontal = new WTest();
                        if (dimensionKind == DimensionKind.HzDistance)
                        {
                            var r = *(double*)(raw + 640);
                            if (!(r < RedundancyCap))
                            {
                                r = RedundancyCap;
                            }

                            wtestHorizontal.RedundancyValue = r;
                            wtestHorizontal.MDB = *(double*)(raw + 656);
                            wtestHorizontal.BNR = *(double*)(raw + 672);
                            wtestHorizontal.WTestValue = *(double*)(raw + 680);
                            wtestHorizontal.WTestFactor = *(double*)(raw + 688);
                            wtestHorizontal.WTestEstimatedError = *(double*)(raw + 696);
                        }
                        else if (dimensionKind == DimensionKind.Vector)
                        {
                            var r = *(double*)(raw + 440);
                            if (!(r < RedundancyCap))
                            {
                                r = RedundancyCap;
                            }

                            wtestHorizontal.RedundancyValue = r;
                            wtestHorizontal.MDB = *(double*)(raw + 456);
                            wtestHorizontal.BNR = *(double*)(raw + 472);
                            wtestHorizontal.WTestValue = *(double*)(raw + 480);
                            wtestHorizontal.WTestFactor = *(double*)(raw + 488);
                            wtestHorizontal.WTestEstimatedError = *(double*)(raw + 496);
                        }

                        wTests.Add(ObservationKind.HorizontalDistance, wtestHorizontal);
                    }
                }

                if (heightIsDefined)
                {
                    var wtestHeight = new WTest();
                    var r = *(double*)(raw + 536);
                    if (!(r < RedundancyCap))
                    {
                        r = RedundancyCap;
                    }

                    wtestHeight.RedundancyValue = r;
                    wtestHeight.MDB = *(double*)(raw + 552);
                    wtestHeight.BNR = *(double*)(raw + 568);
                    wtestHeight.WTestValue = *(double*)(raw + 576);
                    wtestHeight.WTestFactor = *(double*)(raw + 584);
                    wtestHeight.WTestEstimatedError = *(double*)(raw + 592);
                    wTests.Add(ObservationKind.Height, wtestHeight);
                }

                if (wTests.Count > 0)
                {
                    adjustedResult.WTests = wTests;
                }

                // aposteriori standard deviation
                adjustedResult.StandardDeviationAdjustedHz = *(double*)(raw + 328);
                // The four standard deviations are copied whatever the flags and dimension say, so
                // they are set even for components that have no residual.
                adjustedResult.StandardDeviationAdjustedHorizontalDistance = *(double*)(raw + 624);
                adjustedResult.StandardDeviationAdjustedSlopeDistance = *(double*)(raw + 424);
                adjustedResult.StandardDeviationAdjustedVerticalAngle = *(double*)(raw + 520);

                // As in the terrestrial case, the whole AdjustedResult of the indexed measurement
                // is replaced.
                adjustmentResult.KernelResult.Measurements[measurementIndex].AdjustedResult = adjustedResult;
            }
        }

        /// <summary>
        /// Updates the azimuth orientation source in the adjustment instrument setup.
        /// </summary>
        /// <param name="adjustmentResult">The adjustment result.</param>
        private static void UpdateOrientationAzimuths(AdjustmentResult adjustmentResult)
        {
            // Only ITPSMeasurement entries are visited, so GNSS baselines never affect orientation
            // azimuths.
            var measurements = adjustmentResult.KernelResult.Measurements.OfType<ITPSMeasurement>().ToList();
            // Stations are keyed by point id, and TryAdd keeps the first point for a repeated id,
            // so later duplicates are never used as source or target.
            var stations = new Dictionary<string, ITechnicalPoint>();
            foreach (ITechnicalPoint station in adjustmentResult.KernelResult.Stations)
            {
                if (station.PointRole == PointRole.Station)
                {
                    stations.TryAdd(station.PointId(), station);
                }
            }

            // These three values are reused across iterations and overwritten by each
            // ComputeAzimuthDistanceZenith call; only gridBearing is used afterwards.
            double distance = 0.0;
            double gridBearing = 0.0;
            double zenith = 0.0;
            var instruments = new HashSet<string>();
            foreach (ITPSMeasurement measurement in measurements)
            {
                if (measurement.Source is ITPSInstrumentSetup instrument)
                {
                    // Without debug logging, a measurement is skipped once its instrument id is in
                    // the set. With debug logging every measurement is visited so each one can be
                    // logged, but the check below still updates the instrument only once.
                    if (Log.IsDebugEnabled || !instruments.Contains(instrument.Id()))
                    {
                        string sourcePointId = instrument.PointId();
                        // Both the setup's point and the target point must be known stations;
                        // otherwise this measurement is skipped and a later one from the same
                        // instrument may still be used.
                        if (stations.TryGetValue(sourcePointId, out ITechnicalPoint sourceStation) && sourceStation != null)
                        {
                            string targetPointId = measurement.TargetPointId();

                            ITechnicalPoint targetStation = null;
                            if (stations.TryGetValue(targetPointId, out targetStation) && targetStation != null)
                            {
                                var residuals = measurement.AdjustedResult.Residuals;
                                if (residuals != null)
                                {
                                    // Only measurements with a GeodeticDirection residual are
                                    // used, and ApplyTerrestrialResult always adds that key for
                                    // results it writes.
                                    if (residuals.TryGetValue(ObservationKind.GeodeticDirection, out IResidual residualHz))
                                    {
                                        // Orientation azimuth
                                        if (Numerics.ComputeAzimuthDistanceZenith(sourceStation.Position, targetStation.Position, ref distance, ref gridBearing, ref zenith))
                                        {
                                            // The adjusted direction is the observed horizontal
                                            // angle minus its residual. Example: an angle of 0.3
                                            // rad with a residual of 0.01 rad gives 0.29 rad.
                                            double hz = measurement.HorizontalAngle - residualHz.Value;

                                            // adjusted station to target direction
                                            if (measurement.IsFace2())
                                            {
                                                // A face 2 reading points the opposite way, so π is
                                                // added. The example value 0.29 becomes about 3.4316
                                                // rad before ToAngle.
                                                hz += Math.PI;
                                            }

                                            hz = hz.ToAngle(AngularUnit.Rad);

                                            // The orientation is the grid bearing minus the
                                            // adjusted direction. Example: a bearing of 1.0 rad
                                            // and a face 1 direction of 0.29 rad give 0.71 rad
                                            // before ToAngle.
                                            double orientationAzimuth = (gridBearing - hz).ToAngle(AngularUnit.Rad);

                                            // Together with the entry check above, this updates
                                            // each instrument only once, from the first
                                            // measurement whose computation succeeds, whether or
                                            // not debug logging is on.
                                            if (!Log.IsDebugEnabled || !instruments.Contains(instrument.Id()))
                                            {
                                                instrument.Update(OrientationAzimuthSource.Known, orientationAzimuth);
                                            }

                                            // The id is recorded only after a successful azimuth
                                            // computation, so an instrument whose first
                                            // measurements fail can still be updated by a later
                                            // one.
                                            instruments.Add(instrument.Id());

                                            // In debug mode every visited measurement is logged,
                                            // including those after the instrument's single
                                            // update, which allows comparing orientations from
                                            // different targets.
                                            if (Log.IsDebugEnabled)
                                            {
                                                Log.Debug(string.Format(CultureInfo.InvariantCulture, "Update OrientationAzimuth station {0} (E={1}, N={2}, H={3}), target {4} (E={5}, N={6}, H={7}), gridBearing={8}, adjustedHz={9}, orientationAzimuth={10}", sourcePointId, sourceStation.Position.Y, sourceStation.Position.X, sourceStation.Position.Z, targetPointId, targetStation.Position.Y, targetStation.Position.X, targetStation.Position.Z, gridBearing, hz, orientationAzimuth));
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
