/*
 * Translates adjustment settings, codes and observations between the application's domain types
 * and the move3-prefixed kernel enums and integer codes, in both directions. Most converters map
 * with a switch and, on an unlisted value, log an error through the shared logger and return a
 * default, so a bad input never throws. It also builds reversed copies of GNSS baselines, level
 * line applications and TPS measurements, so an observation can be expressed from a chosen start
 * point. After an adjustment, it recomputes the orientation azimuth of TPS instrument setups from
 * the adjusted station coordinates. All state lives in static fields of this partial class, so
 * every value is shared by all callers in the process.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Factories;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geomatics.Contracts.Adjustment;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using NLog;
using ExternalReliabilityReason = Alrinor.Sprout.Dom.Adjustment.ExternalReliabilityReason;
using LoopKind = Alrinor.Sprout.Dom.Adjustment.LoopKind;
using ObservationKind = Alrinor.Sprout.Dom.Adjustment.ObservationKind;
using PreAnalysisKind = Alrinor.Sprout.Dom.Adjustment.PreAnalysisKind;
using TTestKind = Alrinor.Sprout.Dom.Adjustment.TTestKind;

namespace Alrinor.Sprout.Geomatics.Adjustment
{
    internal static partial class Conversion
    {
        #region Fields

        /// <summary>
        /// These public limits are writable static fields rather than constants, so a change made
        /// by any caller affects every later use in the process.
        /// </summary>
        public static int TerrestrialParameterLimits = 10;

        public static int MaxExternalReliability = 1000;

        public static double MaxRedundancy = 100;

        public static double MinPreAnalysisError = 1e-10;

        /// <summary>
        /// Private settings kept as static, writable fields; their values persist between calls and
        /// are not tied to a single adjustment run.
        /// </summary>
        private static int Client = 3;

        private static double SingularityCriteria = 1e-6;

        private static bool ComputeVarCompAnalysis;

        private static int MaxIterationCriteriaVarCompAnalysis;

        private static double IterationCriteriaVarCompAnalysis;

        private static bool IncludeGeoidModel;

        private static int SuppliedGNSSCoordinates;

        private static double SigmaApriori = 1;

        private static double ConfidenceLevel1D = 0.683;

        private static double ConfidenceLevel2D = 0.394;

        private static bool EnableLogfileContents = true;

        private static int EstimatedAdditionalParameters = 1;

        /// <summary>
        /// One logger for the class; the fallback branches of the converters below report unknown
        /// inputs through it.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        #endregion Fields

        #region Methods

        /// <summary>
        /// Maps the kernel's dimension count 1, 2 or 3 to H, XY or XYZ; for example 2 gives XY. Any
        /// other value, including 0, is logged and treated as XYZ, so this method never returns
        /// Undefined. ToDimensionKind maps both XYH and XYZ to 3, so an XYH value comes back from
        /// this method as XYZ.
        /// </summary>
        public static DimensionKind FromDimensionKind(uint move3Dimension)
        {
            switch (move3Dimension)
            {
                case 1:
                    return DimensionKind.H;
                case 2:
                    return DimensionKind.XY;
                case 3:
                    return DimensionKind.XYZ;
            }

            Logger.Error("Unknown move3Dimension - set dimension XYZ as default ({0}, {1})", 2429,
                         @"Alrinor::Sprout::Geomatics::Adjustment::Conversion::FromDimensionKind");
            return DimensionKind.XYZ;
        }

        /// <summary>
        /// The kernel codes are not contiguous: 4, 8 to 59, 63 to 69 and 73 to 999 have no case.
        /// Any of these, for example 4, is logged and becomes None.
        /// </summary>
        public static ExternalReliabilityReason FromExternalReliabilityKind(int move3ExternalReliabilityCode)
        {
            switch (move3ExternalReliabilityCode)
            {
                case 1:
                    return ExternalReliabilityReason.Succeeded;
                case 2:
                    return ExternalReliabilityReason.NoControllCodeAvailable;
                case 3:
                    return ExternalReliabilityReason.InterpolationImpossible;
                case 5:
                    return ExternalReliabilityReason.NoFixedPointsAvailable;
                case 6:
                    return ExternalReliabilityReason.NotEnoughObservations;
                case 7:
                    return ExternalReliabilityReason.UnableToCalculateGrid;
                case 60:
                    return ExternalReliabilityReason.ObservationsWithInvalidStochasticsModel;
                case 61:
                    return ExternalReliabilityReason.SelectedPointsOnSingleBaseline;
                case 62:
                    return ExternalReliabilityReason.TrianglesInColinearXYZ;
                case 70:
                    return ExternalReliabilityReason.NotAllSelectedPointsAreConnected;
                case 71:
                    return ExternalReliabilityReason.NoObservationsWithValidStochasticsModel;
                case 72:
                    return ExternalReliabilityReason.AtLeastOnePointIsNotConnected;
                case 1000:
                    return ExternalReliabilityReason.UnableToComputeExactReliabilityMeasures;
                case 1001:
                    return ExternalReliabilityReason.CalculationStopped;
                case 1002:
                    return ExternalReliabilityReason.ExternalReliabilityOverdetermined;
            }

            Logger.Error("Unknown external reliability reason kind - set external reliability reason kind to none ({0}, {1})", 2502,
                         @"Alrinor::Sprout::Geomatics::Adjustment::Conversion::FromExternalReliabilityKind");
            return ExternalReliabilityReason.None;
        }

        /// <summary>
        /// Loop codes 4 and 7 have no case here. They, and any value outside 1 to 11, are logged
        /// and return Undefined.
        /// </summary>
        public static LoopKind FromLoopsKind(int move3LoopsType)
        {
            switch (move3LoopsType)
            {
                case 1:
                    return LoopKind.MaximalIndependentLoops;
                case 2:
                    return LoopKind.ClosedLoops;
                case 3:
                    return LoopKind.ConnectionLoops;
                case 5:
                    return LoopKind.IndependentLoops;
                case 6:
                    return LoopKind.AdditionalClosedLoops;
                case 8:
                    return LoopKind.NewIndependentLoops;
                case 9:
                    return LoopKind.NewMaximalIndependentLoops;
                case 10:
                    return LoopKind.NewClosedLoops;
                case 11:
                    return LoopKind.NewConnectionLoops;
            }

            Logger.Error("Unsupported loops kind - set loops kind to undefined ({0}, {1})", 2581,
                         @"Alrinor::Sprout::Geomatics::Adjustment::Conversion::FromLoopsKind");
            return LoopKind.Undefined;
        }

        /// <summary>
        /// Only the leading characters of the type string count, and the tests run in the order
        /// shown. "DX12" gives DeltaX and "SD" gives SlopeDistance. "DH" and "TH" still match,
        /// because no earlier test uses a bare D or T prefix. The StartsWith calls are
        /// case-sensitive, so "dx" gives Undefined. Null or empty input also gives Undefined, and
        /// nothing is logged on either path.
        /// </summary>
        public static ObservationKind FromObservationType(string ObservationType) => string.IsNullOrEmpty(ObservationType) ? ObservationKind.Undefined : (ObservationType.StartsWith("DX") ? ObservationKind.DeltaX : (ObservationType.StartsWith("DY") ? ObservationKind.DeltaY : (ObservationType.StartsWith("DZ") ? ObservationKind.DeltaZ : (ObservationType.StartsWith("R") ? ObservationKind.Angle : (ObservationType.StartsWith("S") ? ObservationKind.SlopeDistance : (ObservationType.StartsWith("Z") ? ObservationKind.ZenithDirection : (ObservationType.StartsWith("DH") ? ObservationKind.HorizontalDistance : (ObservationType.StartsWith("TH") ? ObservationKind.HeightDifference : ObservationKind.Undefined))))))));

        /// <summary>
        /// Codes 0 to 6 map one to one onto the pre-analysis kinds. Any other code is logged and
        /// becomes Undefined.
        /// </summary>
        public static PreAnalysisKind FromPreAnalysisKind(int move3PrerunType)
        {
            switch (move3PrerunType)
            {
                case 0:
                    return PreAnalysisKind.Automatic;
                case 1:
                    return PreAnalysisKind.Manual;
                case 2:
                    return PreAnalysisKind.LevelOfSignificanceSpeed;
                case 3:
                    return PreAnalysisKind.LevelOfSignificancePower;
                case 4:
                    return PreAnalysisKind.LevelOfSignificanceDetectability;
                case 5:
                    return PreAnalysisKind.AbsoluteSpeed;
                case 6:
                    return PreAnalysisKind.AbsolutePower;
            }

            Logger.Error("Unsupported loops kind - set loops kind to undefined ({0}, {1})", 2640,
                         @"Alrinor::Sprout::Geomatics::Adjustment::Conversion::FromPreAnalysisKind");
            return PreAnalysisKind.Undefined;
        }

        /// <summary>
        /// Only 2 and 3 are accepted. A value of 1, which FromDimensionKind would turn into H, is
        /// logged here and yields Undefined.
        /// </summary>
        public static DimensionKind FromTTestDimension(int move3TTestDimension)
        {
            switch (move3TTestDimension)
            {
                case 2:
                    return DimensionKind.XY;
                case 3:
                    return DimensionKind.XYZ;
            }

            Logger.Error("Unknown t-test dimension kind - set dimension kind to  ({0}, {1})", 2654,
                         @"Alrinor::Sprout::Geomatics::Adjustment::Conversion::FromTTestDimension");
            return DimensionKind.Undefined;
        }

        /// <summary>
        /// Only flags 2 and 3 select a t-test method. Values such as 0 or 1 are logged and give
        /// Undefined.
        /// </summary>
        public static TTestKind FromTTestFlag(int move3TTestFlag)
        {
            switch (move3TTestFlag)
            {
                case 2:
                    return TTestKind.Decomposition;
                case 3:
                    return TTestKind.InverseMatrix;
            }

            Logger.Error("Unknown TTestFlag - set tTest usage to Undefined ({0}, {1})", 2668,
                         @"Alrinor::Sprout::Geomatics::Adjustment::Conversion::FromTTestFlag");
            return TTestKind.Undefined;
        }

        /// <summary>
        /// The second argument is read only when the type id is 10. In that case it selects the
        /// specific observation-count reason; for example (10, 5) gives ZenithAnglesMissing, while
        /// (3, anything) gives PointWarehouseFailure. An unlisted id, or an unlisted sub-number
        /// under id 10, returns None. Unlike the other From converters, this method logs nothing in
        /// that case.
        /// </summary>
        public static AdjustmentErrorReason FromUnknownTypeId(int move3UnknownTypeId, int move3UnknownTypeNumber)
        {
            switch (move3UnknownTypeId)
            {
                case 0:
                    return AdjustmentErrorReason.NoReasonInformation;
                case 1:
                    return AdjustmentErrorReason.OutputRouteFailure;
                case 2:
                    return AdjustmentErrorReason.DataWarehouseFailure;
                case 3:
                    return AdjustmentErrorReason.PointWarehouseFailure;
                case 4:
                    return AdjustmentErrorReason.ClosedConditionsInconsistency;
                case 5:
                    return AdjustmentErrorReason.ErrorInDataFileDkorrMbla;
                case 6:
                    return AdjustmentErrorReason.ErrorInDataFileDkorr;
                case 7:
                    return AdjustmentErrorReason.ErrorInDataFilesMbla;
                case 8:
                    return AdjustmentErrorReason.MatrixGeneratorFailure;
                case 9:
                    return AdjustmentErrorReason.OutdatedEhfFile;
                case 10:
                    switch (move3UnknownTypeNumber)
                    {
                        case 0:
                            return AdjustmentErrorReason.LackOfObservations;
                        case 1:
                            return AdjustmentErrorReason.ExcessOfObservations;
                        case 2:
                            return AdjustmentErrorReason.ExcessOfSelectedPoints;
                        case 3:
                            return AdjustmentErrorReason.ExcessOfObservationsWhileEvaluatingOutliers;
                        case 4:
                            return AdjustmentErrorReason.LackOfObservationsWhileEvaluatingOutliers;
                        case 5:
                            return AdjustmentErrorReason.ZenithAnglesMissing;
                        case 6:
                            return AdjustmentErrorReason.GeneratedNormalObservationsMissing;
                        default:
                            return AdjustmentErrorReason.None;
                    }
                case 11:
                    return AdjustmentErrorReason.MemoryProblem;
                case 12:
                    return AdjustmentErrorReason.FatalErrrorDuringAdjustment;
            }
            return AdjustmentErrorReason.None;
        }

        /// <summary>
        /// Only the two listed modes map to a kernel design. Any other mode is logged and treated
        /// as a normal network adjustment.
        /// </summary>
        public static move3AdjDesign ToAdjustmentMode(AdjustmentMode kind)
        {
            switch (kind)
            {
                case AdjustmentMode.Adjustment:
                    return move3AdjDesign.aNormalNetwork;
                case AdjustmentMode.ObservationField:
                    return move3AdjDesign.aObservationField;
            }

            Logger.Error("Unknown adjustment mode - set mode adjust as default ({0}, {1})", 2928,
                         @"Alrinor::Sprout::Geomatics::Adjustment::Conversion::ToAdjustmentMode");
            return move3AdjDesign.aNormalNetwork;
        }

        /// <summary>
        /// Selects how stations are written into the kernel network from the CRS of the coordinate
        /// system parameter: local grid, or geodetic otherwise. The CRS is dereferenced, so it must
        /// be set. The network pointer is passed through unchanged and must stay valid for the
        /// duration of the call.
        /// </summary>
        public static unsafe void ToAdjustmentStations(IAdjustmentParameter parameter, IAdjustmentData data,
                                                       CNetwork* network)
        {
            if (parameter.CoordinateSystemParameter.CRS.IsLocalGrid())
            {
                ToAdjustmentLocalGridStations(data, network);
            }
            else
            {
                ToAdjustmentGeodeticStations(data, network);
            }
        }

        /// <summary>
        /// Only Gon, Degree and Mil have kernel counterparts. Any other unit, including Radian, is
        /// logged and mapped to degrees.
        /// </summary>
        public static move3AngleUnit ToAngularUnit(AngularUnit angularUnit)
        {
            switch (angularUnit)
            {
                case AngularUnit.Gon:
                    return move3AngleUnit.aAngleGon;
                case AngularUnit.Degree:
                    return move3AngleUnit.aAngleDeg;
                case AngularUnit.Mil:
                    return move3AngleUnit.aAngleMil;
            }

            Logger.Error("Unknown angle unit - set angle unit to aAngleDeg ({0}, {1})", 2808,
                         @"Alrinor::Sprout::Geomatics::Adjustment::Conversion::ToAngularUnit");
            return move3AngleUnit.aAngleDeg;
        }

        /// <summary>
        /// Control points are either free or fixed in the kernel. Any other kind is logged and
        /// treated as free.
        /// </summary>
        public static move3FixedType ToControlPointKind(ControlPointKind controlPointKind)
        {
            switch (controlPointKind)
            {
                case ControlPointKind.Free:
                    return move3FixedType.aFixedFree;
                case ControlPointKind.Fixed:
                    return move3FixedType.aFixedFixed;
            }

            Logger.Error("Unknown control point kind - set control point kind to free ({0}, {1})", 3088,
                         @"Alrinor::Sprout::Geomatics::Adjustment::Conversion::ToControlPointKind");
            return move3FixedType.aFixedFree;
        }

        /// <summary>
        /// Returns the number of coordinate axes as a short: XY gives 2, H gives 1, and both XYH
        /// and XYZ give 3. Undefined or any unlisted kind is logged and also gives 3.
        /// </summary>
        public static short ToDimensionKind(DimensionKind kind)
        {
            switch (kind)
            {
                case DimensionKind.XY:
                    return 2;
                case DimensionKind.H:
                    return 1;
                case DimensionKind.XYH:
                case DimensionKind.XYZ:
                    return 3;
            }

            Logger.Error("Unknown dimension kind - set dimension XYZ as default ({0}, {1})", 3105,
                         @"Alrinor::Sprout::Geomatics::Adjustment::Conversion::ToDimensionKind");
            return 3;
        }

        /// <summary>
        /// Maps the a posteriori variance factor usage. Any unlisted value is logged and gets the
        /// always option.
        /// </summary>
        public static move3ApostVarFac ToAposterioriUsage(AposterioriUsage usage)
        {
            switch (usage)
            {
                case AposterioriUsage.Fix:
                    return move3ApostVarFac.aApostVarFix;
                case AposterioriUsage.Update:
                    return move3ApostVarFac.aApostVarRecalc;
                case AposterioriUsage.Always:
                    return move3ApostVarFac.aApostVarAlways;
            }

            Logger.Error("Unknown adjustment a posteriori usage - set usae always as default ({0}, {1})", 3074,
                         @"Alrinor::Sprout::Geomatics::Adjustment::Conversion::ToAposterioriUsage");
            return move3ApostVarFac.aApostVarAlways;
        }

        /// <summary>
        /// Each station stochastics kind selects a final adjustment phase. An unlisted kind is
        /// logged and falls back to the constrained phase.
        /// </summary>
        public static move3AdjustmentPhase ToKnownStationStochasticsKind(KnownStationStochasticsKind kind)
        {
            switch (kind)
            {
                case KnownStationStochasticsKind.Free:
                    return move3AdjustmentPhase.aFinalAdjFree;
                case KnownStationStochasticsKind.Fixed:
                    return move3AdjustmentPhase.aFinalAdjFixedPoint;
                case KnownStationStochasticsKind.Constrained:
                    return move3AdjustmentPhase.aFinalAdjFixedConstrained;
                case KnownStationStochasticsKind.Constant:
                    return move3AdjustmentPhase.aFinalAdjFixedConst;
            }

            Logger.Error("Unknown known station stochastics kind - set constrained as default ({0}, {1})", 3185,
                         @"Alrinor::Sprout::Geomatics::Adjustment::Conversion::ToKnownStationStochasticsKind");
            return move3AdjustmentPhase.aFinalAdjFixedConstrained;
        }

        /// <summary>
        /// Returns the significance level as a probability; for example Ls5 gives 0.05. An unlisted
        /// kind is logged and gets 0.001, the same value as Ls0_1.
        /// </summary>
        public static double ToLevelOfSignificance(LevelOfSignificance kind)
        {
            switch (kind)
            {
                case LevelOfSignificance.Ls0_1:
                    return 0.001;
                case LevelOfSignificance.Ls1:
                    return 0.01;
                case LevelOfSignificance.Ls5:
                    return 0.05;
            }

            Logger.Error("Unknown adjustment level of significance - set 0.001 as default ({0}, {1})", 3201,
                         @"Alrinor::Sprout::Geomatics::Adjustment::Conversion::ToLevelOfSignificance");
            return 0.001;
        }

        /// <summary>
        /// Returns the power of the test as a fraction; for example P80 gives 0.8. An unlisted kind
        /// is logged and gets 0.7, the same value as P70.
        /// </summary>
        public static double ToPowerOfTest(PowerOfTest kind)
        {
            switch (kind)
            {
                case PowerOfTest.P70:
                    return 0.7;
                case PowerOfTest.P80:
                    return 0.8;
                case PowerOfTest.P90:
                    return 0.9;
            }

            Logger.Error("Unknown adjustment power of test - set 0.7 as default ({0}, {1})", 3248,
                         @"Alrinor::Sprout::Geomatics::Adjustment::Conversion::ToPowerOfTest");
            return 0.7;
        }

        /// <summary>
        /// An unlisted log file kind silently falls back to normal; unlike most converters here,
        /// nothing is logged.
        /// </summary>
        public static move3LogFileType ToLogfileKind(LogfileKind kind)
        {
            switch (kind)
            {
                case LogfileKind.Detailed:
                    return move3LogFileType.aLogDetailed;
                case LogfileKind.Normal:
                    return move3LogFileType.aLogNormal;
                case LogfileKind.Complete:
                    return move3LogFileType.aLogComplete;
            }

            return move3LogFileType.aLogNormal;
        }

        /// <summary>
        /// Both None and Fix hold the GNSS parameters fixed; only Estimated frees them. Any other
        /// value is logged and also treated as fixed.
        /// </summary>
        public static move3GPSPars ToParameterUsage(ParameterUsage usage)
        {
            switch (usage)
            {
                case ParameterUsage.None:
                case ParameterUsage.Fix:
                    return move3GPSPars.aGPSParsFix;
                case ParameterUsage.Estimated:
                    return move3GPSPars.aGPSParsFree;
            }

            Logger.Error("Unknown parameter usage - set status fixed as default ({0}, {1})", 3232,
                         @"Alrinor::Sprout::Geomatics::Adjustment::Conversion::ToParameterUsage");
            return move3GPSPars.aGPSParsFix;
        }

        /// <summary>
        /// Only two results are possible: a local grid CRS gives the local grid projection, and any
        /// other CRS gives no projection. The detour through int does not change the value.
        /// </summary>
        public static move3ProjectionType ToProjectionType(ICoordinateReferenceSystem CRS)
        {
            var projection = CRS.IsLocalGrid() ? (int) move3ProjectionType.aProjLocalGrid : (int) move3ProjectionType.aProjNone;
            move3ProjectionType projectionType = (move3ProjectionType) projection;
            return projectionType;
        }

        /// <summary>
        /// Inverts the flag into the kernel's deselection code: a selected item gives 0 and an
        /// unselected one gives 1. The MarshalAs attribute declares the bool as a one-byte value
        /// for native marshalling.
        /// </summary>
        public static move3DeselectionType ToSelectionKind([MarshalAs(UnmanagedType.U1)] bool isSelected)
        {
            var selection = !isSelected ? 1 : 0;
            move3DeselectionType deselectionType = (move3DeselectionType) selection;
            return deselectionType;
        }

        /// <summary>
        /// Returns the baseline itself when its source point id equals the given id, using an
        /// ordinal, case-sensitive comparison. Otherwise it returns a reversed copy. A baseline
        /// where neither end matches is reversed as well.
        /// </summary>
        private static IGNSSBaseline AppropriateGNSSBaseline(string sourcePointId, IGNSSBaseline baseline)
        {
            IGNSSBaseline appropriate = !string.Equals(sourcePointId, baseline.SourcePointId())
                                            ? CreateReverseGNSSBaselineMeasurement(baseline)
                                            : baseline;
            return appropriate;
        }

        /// <summary>
        /// Same rule for level lines: the line is kept as it is only when its start point id equals
        /// the given id; otherwise a reversed copy is returned.
        /// </summary>
        private static LevelLineApplication AppropriateLevelLineApplication(string sourcePointId,
                                                                            LevelLineApplication
                                                                                levelLineApplication)
        {
            LevelLineApplication appropriate = !string.Equals(sourcePointId, levelLineApplication.StartPoint.PointId())
                                                   ? CreateReverseLevelLineApplication(levelLineApplication)
                                                   : levelLineApplication;
            return appropriate;
        }

        /// <summary>
        /// Same rule for TPS measurements, comparing against the measurement's source point id.
        /// </summary>
        private static ITPSMeasurement AppropriateTpsMeasurement(string sourcePointId, ITPSMeasurement tpsMeasurement)
        {
            ITPSMeasurement appropriate = !string.Equals(sourcePointId, tpsMeasurement.SourcePointId())
                                              ? CreateReverseTpsMeasurement(tpsMeasurement)
                                              : tpsMeasurement;
            return appropriate;
        }

        /// <summary>
        /// Writes a new orientation azimuth into each TPS instrument setup that has at least one
        /// usable measurement. A measurement is usable when both of its points were adjusted by
        /// least squares and it carries an angle residual. For each such measurement, the grid
        /// bearing from station to target is computed in the local grid, and the adjusted
        /// horizontal reading is subtracted from it. Only the first usable measurement of a setup
        /// updates it. When debug logging is on, the later measurements are still evaluated and
        /// logged, but they do not overwrite the first result.
        /// </summary>
        private static void ComputeAdjustedOrientationsForTPSSetups(IAdjustmentResult result,
                                                                    ITransformationSetProvider
                                                                        transformationSetProvider)
        {
            object[] arguments;
            // OfType drops every kernel measurement that is not a TPS measurement, and the result
            // is materialised once into a list.
            List<ITPSMeasurement> measurements = Enumerable.ToList<ITPSMeasurement>(Enumerable.OfType<ITPSMeasurement>((IEnumerable) result.KernelResult.Measurements));
            Dictionary<string, ITechnicalPoint> adjustedStations = new Dictionary<string, ITechnicalPoint>();
            // These values are filled by reference on each call. Values left from an earlier
            // measurement are only read after a call that returns true.
            double distance = 0;
            double gridBearing = 0;
            double zenith = 0;
            foreach (ITechnicalPoint station in result.KernelResult.Stations)
            {
                // Only stations adjusted by least squares can supply coordinates. TryAdd keeps the
                // first station seen for a duplicate point id.
                if (station.IsAdjustedLeastSquare())
                {
                    DictionaryExtensions.TryAdd<string, ITechnicalPoint>((IDictionary<string, ITechnicalPoint>) (adjustedStations), station.PointId(), station);
                }
            }
            // Holds the ids of setups already given an azimuth; it enforces the
            // one-update-per-setup rule.
            HashSet<string> updatedSetups = new HashSet<string>();
            foreach (ITPSMeasurement measurement in measurements)
            {
                ITPSInstrumentSetup setup = measurement.Source as ITPSInstrumentSetup;
                if (setup != null)
                {
                    // Without debug logging, a setup that has already been updated is skipped
                    // right here. With debug logging, every measurement goes on, so that its
                    // values can be logged.
                    if ((Logger.IsDebugEnabled) || (!Enumerable.Contains<string>((IEnumerable<string>) (updatedSetups), setup.Id())))
                    {
                        string stationId = setup.PointId();
                        string targetId;
                        IResidual residual;
                        ITechnicalPoint stationPoint = null, targetPoint = null;
                        IPosition stationPosition = null, targetPosition = null;
                        // The measurement is skipped unless both the station and the target point
                        // were adjusted.
                        if (adjustedStations.TryGetValue(stationId, out stationPoint) && (stationPoint != null))
                        {
                            targetId = measurement.TargetPointId();
                            if (adjustedStations.TryGetValue(targetId, out targetPoint) && (targetPoint != null))
                            {
                                IDictionary<ObservationKind, IResidual> residuals = measurement.AdjustedResult.Residuals;
                                // The angle residual is needed to turn the observed reading into
                                // the adjusted one, so measurements without it, such as
                                // distance-only ones, are skipped.
                                if ((residuals == null) || (!residuals.TryGetValue(ObservationKind.Angle, out residual)))
                                {
                                    continue;
                                }
                                stationPosition = new Position((IPoint3) stationPoint);
                                targetPosition = new Position((IPoint3) targetPoint);
                                // The bearing is computed in the local grid. Any point not already
                                // in the local grid is converted, and without a provider the
                                // measurement is skipped.
                                if ((!stationPosition.CRS.IsLocalGrid()) || (!targetPosition.CRS.IsLocalGrid()))
                                {
                                    if (transformationSetProvider == null)
                                    {
                                        continue;
                                    }
                                    stationPosition = stationPosition.CRS.IsLocalGrid()
                                                          ? stationPosition
                                                          : transformationSetProvider.Convert(stationPoint).LocalGridPosition;
                                    targetPosition = targetPosition.CRS.IsLocalGrid()
                                                         ? targetPosition
                                                         : transformationSetProvider.Convert(targetPoint).LocalGridPosition;
                                }
                                // A target whose converted local grid position is null is skipped.
                                if (targetPosition != null)
                                {
                                    // If the bearing cannot be computed, nothing is updated. The
                                    // setup is not marked, so a later measurement can still set
                                    // its azimuth.
                                    if (Numerics.ComputeAzimuthDistanceZenith(stationPosition, targetPosition, ref distance, ref gridBearing, ref zenith))
                                    {
                                    // A face 2 reading is turned by π to match face 1, and the
                                    // residual is then subtracted to get the adjusted reading. For
                                    // example, a face 1 reading of 1.0 rad with a residual of
                                    // 0.002 gives 0.998.
                                    double hz = measurement.IsFace2() ? measurement.HorizontalAngle + System.Math.PI : measurement.HorizontalAngle;
                                    hz = hz - residual.Value;
                                    hz = hz.ToAngle(AngularUnit.Radian);
                                    // Since the bearing equals the orientation plus the reading,
                                    // the orientation is the bearing minus the reading. For
                                    // example, a bearing of 1.5 and an adjusted reading of 0.998
                                    // give 0.502 rad.
                                    double orientationAzimuth = gridBearing - hz;
                                    orientationAzimuth = orientationAzimuth.ToAngle(AngularUnit.Radian);
                                    // This test keeps the first-write rule in debug mode: only a
                                    // setup not yet in the set is updated. Without debug logging,
                                    // the first test already made sure the setup was new.
                                    if ((!Logger.IsDebugEnabled)
                                        || (!Enumerable.Contains<string>((IEnumerable<string>) (updatedSetups), setup.Id())))
                                    {
                                        setup.Update(OrientationAzimuthSource.TachymeterSetUp, orientationAzimuth);
                                    }
                                    // The setup is marked only after a successful computation, in
                                    // both logging modes.
                                    updatedSetups.Add(setup.Id());
                                    if (Logger.IsDebugEnabled)
                                    {
                                            // The format labels Y as E and X as N, and the
                                            // invariant culture fixes the decimal separator.
                                            arguments = new object[11];
                                            arguments[0] = stationId;
                                        arguments[1] = stationPoint.Position.Y;
                                        arguments[2] = stationPoint.Position.X;
                                        arguments[3] = stationPoint.Position.Z;
                                            arguments[4] = targetId;
                                        arguments[5] = targetPoint.Position.Y;
                                        arguments[6] = targetPoint.Position.X;
                                        arguments[7] = targetPoint.Position.Z;
                                        arguments[8] = gridBearing;
                                        arguments[9] = hz;
                                        arguments[10] = orientationAzimuth;
                                            Logger.Debug(string.Format((IFormatProvider) (CultureInfo.InvariantCulture), "Update OrientationAzimuth station {0} (E={1}, N={2}, H={3}), target {4} (E={5}, N={6}, H={7}), gridBearing={8}, adjustedHz={9}, orientationAzimuth={10}", arguments));
                                    }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a measurement that only links two point ids. Each end gets its own new Setup,
        /// wrapping a virtual technical point whose abstract point carries the id.
        /// </summary>
        private static CompositeMeasurement CreateCompositeMeasurement(string source, string target)
        {
            Setup targetSetup, sourceSetup;
            CompositeMeasurement measurement = new CompositeMeasurement();
            sourceSetup = new Setup();
            sourceSetup.TechnicalPoint = (ITechnicalPoint) new VirtualTechnicalPoint();
            sourceSetup.TechnicalPoint.AbstractPoint = (IAbstractPoint) new VirtualAbstractPoint(source);
            measurement.Source = (ISetup) sourceSetup;
            targetSetup = new Setup();
            targetSetup.TechnicalPoint = (ITechnicalPoint) new VirtualTechnicalPoint();
            targetSetup.TechnicalPoint.AbstractPoint = (IAbstractPoint) new VirtualAbstractPoint(target);
            measurement.Target = (ISetup) targetSetup;
            return measurement;
        }

        /// <summary>
        /// Builds the same baseline seen from its target. The technical points are swapped into a
        /// new setup and a new target, and DX, DY and DZ are negated, so DX 12.3 becomes −12.3. The
        /// start and length of the occupation are copied. Any property not assigned here keeps the
        /// default of a new GNSSBaseline.
        /// </summary>
        private static IGNSSBaseline CreateReverseGNSSBaselineMeasurement(IGNSSBaseline baseline)
        {
            GNSSBaseline reversed = new GNSSBaseline();
            IGNSSTarget target;
            IGNSSInstrumentSetup setup = new GNSSInstrumentSetup();
            setup.TechnicalPoint = baseline.Target.TechnicalPoint;
            reversed.Source = (ISetup) setup;
            target = new GNSSTarget();
            target.TechnicalPoint = baseline.Source.TechnicalPoint;
            reversed.Target = (ISetup) target;
            reversed.DX = baseline.DX*-1;
            reversed.DY = baseline.DY*-1;
            reversed.DZ = baseline.DZ*-1;
            reversed.StartOfOccupation = baseline.StartOfOccupation;
            System.TimeSpan occupationTime = baseline.OccupationTime;
            reversed.OccupationTime = occupationTime;
            return reversed;
        }

        /// <summary>
        /// Swaps the start and end points and negates the height difference, so +1.25 becomes
        /// −1.25. The distance is kept, since it does not depend on direction.
        /// </summary>
        private static LevelLineApplication CreateReverseLevelLineApplication(
            LevelLineApplication levelLineApplication)
        {
            LevelLineApplication reversed = new LevelLineApplication();
            reversed.StartPoint = levelLineApplication.EndPoint;
            reversed.EndPoint = levelLineApplication.StartPoint;
            reversed.HeightDifference = levelLineApplication.HeightDifference*-1;
            reversed.Distance = levelLineApplication.Distance;
            return reversed;
        }

        /// <summary>
        /// Builds the measurement as if taken from the original target back to the original source.
        /// The new setup copies the original orientation azimuth unchanged, but only if the source
        /// was an instrument setup with a value other than NaN. Each observation is copied only if
        /// it is not NaN; otherwise the new measurement keeps its default.
        /// </summary>
        private static ITPSMeasurement CreateReverseTpsMeasurement(ITPSMeasurement tpsMeasurement)
        {
            ITPSMeasurement reversed = new TPSMeasurement();
            Angle horizontalAngle, verticalAngle;
            ITPSInstrumentSetup originalSetup, reversedSetup = new TPSInstrumentSetup();
            reversedSetup.TechnicalPoint = tpsMeasurement.Target.TechnicalPoint;
            originalSetup = tpsMeasurement.Source as ITPSInstrumentSetup;
            if ((originalSetup != null) && !double.IsNaN(originalSetup.OrientationAzimuth))
            {
                reversedSetup.OrientationAzimuth = originalSetup.OrientationAzimuth;
            }
            reversed.Source = (ISetup) reversedSetup;
            ITPSTarget target = new TPSTarget();
            target.TechnicalPoint = tpsMeasurement.Source.TechnicalPoint;
            reversed.Target = (ISetup) target;
            // Slope and horizontal distances are the same in both directions, so they are copied
            // unchanged.
            if (!double.IsNaN(tpsMeasurement.SlopeDistance))
            {
                reversed.SlopeDistance = tpsMeasurement.SlopeDistance;
            }
            if (!double.IsNaN(tpsMeasurement.HorizontalDistance))
            {
                reversed.HorizontalDistance = tpsMeasurement.HorizontalDistance;
            }
            // The vertical angle is passed through Conjugate and then shifted by −π, using Angle's
            // own arithmetic.
            if (!double.IsNaN(tpsMeasurement.VerticalAngle))
            {
                verticalAngle = new Angle(tpsMeasurement.VerticalAngle);
                verticalAngle = verticalAngle.Conjugate().Add(-System.Math.PI);
                reversed.VerticalAngle = verticalAngle.Value;
            }
            // The horizontal angle is turned by π. For example, 0.5 rad becomes 0.5 + π, about
            // 3.6416, before any normalisation that Angle applies.
            if (!double.IsNaN(tpsMeasurement.HorizontalAngle))
            {
                horizontalAngle = new Angle(tpsMeasurement.HorizontalAngle);
                horizontalAngle = horizontalAngle.Add(System.Math.PI);
                reversed.HorizontalAngle = horizontalAngle.Value;
            }
            return reversed;
        }

        #endregion Methods
    }
}
