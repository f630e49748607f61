/*
 * Wraps a total-station instrument setup and its setup application so that the station's
 * orientation, position, height and scale can be computed from target observations by one of
 * several setup methods. The constructors and Update first attach the instrument setup, which
 * caches its application. They then fix the calculation-option flags and only then assign the
 * observation list, whose setter sorts the observations and splits them into a position subset and
 * a height subset according to those flags. TryCalculate checks the observations against a method
 * and dispatches to a Calculate method. That method filters its subset again, converts target
 * points to local-grid positions, and either derives the orientation directly or hands everything
 * to SetupCalculation. Results are written back into the instrument setup object, its application
 * and the observations' residual fields.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Contracts.Tps;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility.Comparer;

using NLog;

namespace Alrinor.Sprout.Geomatics.Tps
{
    /// <summary>
    /// Flags, method, scale and azimuths live on the application object rather than in this class,
    /// so two StationSetup instances built on the same instrument setup see each other's option and
    /// method changes.
    /// </summary>
    public sealed class StationSetup : IStationSetup
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Handed to Numerics.ToLocalGrid on every conversion of a technical point to local-grid
        /// coordinates; it is stored as given and not checked for null.
        /// </summary>
        private readonly Lazy<ITransformationSetProvider> transformationSetProvider;

        /// <summary>
        /// Positions of the height-subset targets. The observation setter fills it from source
        /// technical points, and the calculation methods replace it with local-grid positions
        /// before passing it to SetupCalculation.
        /// </summary>
        private IList<IPosition> targetsHeight;

        /// <summary>
        /// Positions of the position-subset targets, filled and replaced in the same way as the
        /// height targets.
        /// </summary>
        private IList<IPosition> targetsPosition;

        /// <summary>
        /// Backing field of TPSInstrumentSetup. The calculation methods pass it by ref to
        /// SetupCalculation.TryCalculate, which bypasses the property setter, so Application is not
        /// re-read if that call assigns a different instance.
        /// </summary>
        private ITPSInstrumentSetup tpsInstrumentSetup;

        /// <summary>
        /// Height subset: observations passing IsValidForHeightComputation. It stays null until
        /// observations are assigned with ComputeHeight set, and CanComputeHeight only requires it
        /// to be non-null, not non-empty.
        /// </summary>
        private IList<ITPSSetupObservation> tpsSetupObservationHeight;

        /// <summary>
        /// Position subset, built with the position filter or, when that finds nothing and
        /// orientation is requested, with the looser orientation filter; CanComputeOrientation,
        /// CanComputePosition and CanComputeScale all test it.
        /// </summary>
        private IList<ITPSSetupObservation> tpsSetupObservationPosition;

        /// <summary>
        /// Sorted copy made by the TPSSetupObservations setter. Validation, SetOrientation and both
        /// subsets use this list, not the application's list that the property getter returns.
        /// </summary>
        private IList<ITPSSetupObservation> tpsSetupObservations;

        /// <summary>
        /// Set only through the TPSInstrumentSetup setter. While it is null, every option, flag and
        /// method property falls back to a default and their setters do nothing.
        /// </summary>
        private ITPSSetupApplication application;

        /// <summary>
        /// PositionTolerance and HeightTolerance are passed to SetupCalculation by the resection,
        /// multiple-backsight and height-transfer paths; KnownBacksight and SetOrientation do not
        /// read them.
        /// </summary>
        private double heightTolerance;

        private double orientationTolerance;

        private double positionTolerance;

        private double stationHeight;

        /// <summary>
        /// Default tolerance for height.
        /// </summary>
        public const double ToleranceHeight = 0.025;

        /// <summary>
        /// Default tolerance for orientation.
        /// </summary>
        public const double ToleranceOrientation = 0.000157;

        /// <summary>
        /// Default tolerance for position.
        /// </summary>
        public const double TolerancePosition = 0.025;

        /// <summary>
        /// Builds the setup from raw measurements. It throws on null measurements, or when the
        /// measurements come from more than one source setup, compared by reference identity. If no
        /// measurement yields an observation, the instrument setup stays null, so Application is
        /// null and every Compute and CanCompute property reports false.
        /// </summary>
        public StationSetup(Lazy<ITransformationSetProvider> transformationSetProvider, IList<TPSMeasurement> measurements, TPSSetupMethod tpsSetupMethod)
        {
            targetsHeight = new List<IPosition>();

            targetsPosition = new List<IPosition>();

            if (measurements is null)
            {
                throw new ArgumentNullException(LocalizedResources.StationSetup_FieldNotNull);
            }

            if (measurements.Select(m => m.Source).Distinct(IdentityComparer<ISetup>.Instance).Count() > 1)
            {
                throw new ArgumentException(LocalizedResources.StationSetup_FieldNotNull, LocalizedResources.StationSetup_FieldNotNull);
            }

            this.transformationSetProvider = transformationSetProvider;
            // Writes the backing fields directly, so the default constants apply without the NaN
            // handling the other constructors use.
            ResetTolerances();

            // Keeps only measurements valid for the method that have a target technical point. The
            // source check inside repeats the one above, so it cannot return null at this point.
            List<ITPSSetupObservation> setupObservations = ToTpsSetupObservation(measurements, tpsSetupMethod);
            // A failed check is only logged and construction continues; TryCalculate repeats the
            // check and refuses to compute.
            if (!TPSSetupNumerics.AreValidForTPSSetupMethod(tpsSetupObservations, tpsSetupMethod))
            {
                Logger.Error(CultureInfo.InvariantCulture, LocalizedResources.StationSetup_MeasurementSetupMethodInvalid, tpsSetupMethod);
            }

            if (setupObservations != null && setupObservations.Count > 0)
            {
                // Order matters here. Attaching the setup caches Application, and setting the
                // method then resets the option flags to that method's defaults, unless the
                // application already carries that method. Only after that does assigning the
                // observations build the subsets those flags select.
                TPSInstrumentSetup = TPSSetupNumerics.GetSetup(setupObservations);
                TPSSetupMethod = tpsSetupMethod;
                TPSSetupObservations = setupObservations;
            }
        }

        /// <summary>
        /// Uses the three default tolerances.
        /// </summary>
        public StationSetup(Lazy<ITransformationSetProvider> transformationSetProvider, ITPSInstrumentSetup tpsInstrumentSetup) : this(transformationSetProvider, tpsInstrumentSetup, TolerancePosition, ToleranceHeight, ToleranceOrientation)
        {
        }

        /// <summary>
        /// Wraps an existing instrument setup, which must not be null. A NaN tolerance falls back
        /// to its default; any other value, including a negative one, is kept as given.
        /// </summary>
        public StationSetup(Lazy<ITransformationSetProvider> transformationSetProvider, ITPSInstrumentSetup tpsInstrumentSetup, double positionTolerance, double heightTolerance, double orientationTolerance)
        {
            targetsHeight = new List<IPosition>();

            targetsPosition = new List<IPosition>();

            if (tpsInstrumentSetup == null)
            {
                throw new ArgumentNullException(LocalizedResources.StationSetup_FieldNotNull);
            }

            this.transformationSetProvider = transformationSetProvider;

            OrientationTolerance = double.IsNaN(orientationTolerance) ? ToleranceOrientation : orientationTolerance;
            PositionTolerance = double.IsNaN(positionTolerance) ? TolerancePosition : positionTolerance;
            HeightTolerance = double.IsNaN(heightTolerance) ? ToleranceHeight : heightTolerance;

            TPSInstrumentSetup = tpsInstrumentSetup;

            // Option flags stored on the application are kept when at least one of Position,
            // Height or Orientation is set. Otherwise the defaults for the application's method
            // are used, and Scale is added when the application already holds a non-NaN scale and
            // the method is one of the four listed below. Example: a Resection application with
            // scale 1.0002 and no flags gets the Resection defaults plus Scale.
            SetupCalculationOptions calculationOptions = TPSInstrumentSetup.SetupApplication.SetupCalculationOptions;
            if (!calculationOptions.HasFlag(SetupCalculationOptions.Position) && !calculationOptions.HasFlag(SetupCalculationOptions.Height) && !calculationOptions.HasFlag(SetupCalculationOptions.Orientation))
            {
                calculationOptions = TPSSetupNumerics.ToSetupComputationParameters(TPSSetupMethod);
                if (!double.IsNaN(TPSInstrumentSetup.SetupApplication.Scale))
                {
                    if (TPSSetupMethod == TPSSetupMethod.ResectionHelmert ||
                        TPSSetupMethod == TPSSetupMethod.LocalResection ||
                        TPSSetupMethod == TPSSetupMethod.MultipleBacksights ||
                        TPSSetupMethod == TPSSetupMethod.Resection)
                    {
                        calculationOptions |= SetupCalculationOptions.Scale;
                    }
                }
            }

            // Must precede the observation assignment, because that setter reads the Compute flags
            // to decide which subsets to build.
            CalculationOptions = calculationOptions;

            // Reassigns the application's own list; the setter stores a sorted copy in the field
            // and rebuilds the subsets from it.
            TPSSetupObservations = Application.SetupObservations;
            if (!TPSSetupNumerics.AreValidForTPSSetupMethod(tpsSetupObservations, TPSSetupMethod))
            {
                Logger.Error(CultureInfo.InvariantCulture, LocalizedResources.StationSetup_MeasurementSetupMethodInvalid, TPSSetupMethod);
            }
        }

        /// <summary>
        /// Like the previous constructor, but the option flags are taken exactly as passed, with no
        /// derivation from the method and no Scale rule.
        /// </summary>
        public StationSetup(Lazy<ITransformationSetProvider> transformationSetProvider, ITPSInstrumentSetup tpsInstrumentSetup, double positionTolerance, double heightTolerance, double orientationTolerance, SetupCalculationOptions calculationOptions)
        {
            targetsHeight = new List<IPosition>();

            targetsPosition = new List<IPosition>();

            if (tpsInstrumentSetup == null)
            {
                throw new ArgumentNullException(LocalizedResources.StationSetup_FieldNotNull);
            }

            this.transformationSetProvider = transformationSetProvider;

            OrientationTolerance = double.IsNaN(orientationTolerance) ? ToleranceOrientation : orientationTolerance;
            PositionTolerance = double.IsNaN(positionTolerance) ? TolerancePosition : positionTolerance;
            HeightTolerance = double.IsNaN(heightTolerance) ? ToleranceHeight : heightTolerance;

            TPSInstrumentSetup = tpsInstrumentSetup;
            CalculationOptions = calculationOptions;

            TPSSetupObservations = Application.SetupObservations;
            if (!TPSSetupNumerics.AreValidForTPSSetupMethod(tpsSetupObservations, TPSSetupMethod))
            {
                Logger.Error(CultureInfo.InvariantCulture, LocalizedResources.StationSetup_MeasurementSetupMethodInvalid, TPSSetupMethod);
            }
        }

        public ITPSSetupApplication Application
        {
            get => application;

            private set => application = value;
        }

        /// <summary>
        /// Reads and writes the flags on the application. Without an application the getter returns
        /// the enum default and the setter drops the value.
        /// </summary>
        public SetupCalculationOptions CalculationOptions
        {
            get => Application?.SetupCalculationOptions ?? default(SetupCalculationOptions);

            private set
            {
                if (Application != null)
                {
                    Application.SetupCalculationOptions = value;
                }
            }
        }

        /// <summary>
        /// Only checks that a height subset exists. An empty subset still returns true; the
        /// calculation methods reject it later, when no local-grid target positions result.
        /// </summary>
        public bool CanComputeHeight
        {
            get
            {
                if (tpsInstrumentSetup == null)
                {
                    return false;
                }

                if (tpsSetupObservationHeight == null)
                {
                    return false;
                }

                return Application != null;
            }
        }

        /// <summary>
        /// Shares its test with CanComputePosition and CanComputeScale: all three look at the
        /// position subset, which may have been built with the orientation-only filter.
        /// </summary>
        public bool CanComputeOrientation
        {
            get
            {
                if (tpsInstrumentSetup == null)
                {
                    return false;
                }

                if (tpsSetupObservationPosition == null)
                {
                    return false;
                }

                return Application != null;
            }
        }

        public bool CanComputePosition
        {
            get
            {
                if (tpsInstrumentSetup == null)
                {
                    return false;
                }

                if (tpsSetupObservationPosition == null)
                {
                    return false;
                }

                return Application != null;
            }
        }

        public bool CanComputeScale
        {
            get
            {
                if (tpsInstrumentSetup == null)
                {
                    return false;
                }

                if (tpsSetupObservationPosition == null)
                {
                    return false;
                }

                return Application != null;
            }
        }

        /// <summary>
        /// Each Compute property toggles one bit of the application's flags and leaves the others
        /// alone. Changing a flag does not rebuild the observation subsets; they follow the flags
        /// only when TPSSetupObservations is assigned again, as Update does.
        /// </summary>
        public bool ComputeHeight
        {
            get => Application != null && (Application.SetupCalculationOptions & SetupCalculationOptions.Height) == SetupCalculationOptions.Height;
            set
            {
                if (Application == null)
                {
                    return;
                }

                if (value)
                {
                    Application.SetupCalculationOptions |= SetupCalculationOptions.Height;
                    return;
                }

                Application.SetupCalculationOptions &= ~SetupCalculationOptions.Height;
            }
        }

        public bool ComputeOrientation
        {
            get => Application != null && (Application.SetupCalculationOptions & SetupCalculationOptions.Orientation) == SetupCalculationOptions.Orientation;
            set
            {
                if (Application == null)
                {
                    return;
                }

                if (value)
                {
                    Application.SetupCalculationOptions |= SetupCalculationOptions.Orientation;
                    return;
                }

                Application.SetupCalculationOptions &= ~SetupCalculationOptions.Orientation;
            }
        }

        public bool ComputePosition
        {
            get => Application != null && (Application.SetupCalculationOptions & SetupCalculationOptions.Position) == SetupCalculationOptions.Position;
            set
            {
                if (Application == null)
                {
                    return;
                }

                if (value)
                {
                    Application.SetupCalculationOptions |= SetupCalculationOptions.Position;
                    return;
                }

                Application.SetupCalculationOptions &= ~SetupCalculationOptions.Position;
            }
        }

        /// <summary>
        /// Within this class the Scale bit is read only by KnownBacksight and SetOrientation; the
        /// other methods pass the whole flag set on to SetupCalculation.
        /// </summary>
        public bool ComputeScale
        {
            get => Application != null && (Application.SetupCalculationOptions & SetupCalculationOptions.Scale) == SetupCalculationOptions.Scale;
            set
            {
                if (Application == null)
                {
                    return;
                }

                if (value)
                {
                    Application.SetupCalculationOptions |= SetupCalculationOptions.Scale;
                    return;
                }

                Application.SetupCalculationOptions &= ~SetupCalculationOptions.Scale;
            }
        }

        public double HeightTolerance
        {
            get => heightTolerance;
            set => heightTolerance = value;
        }

        /// <summary>
        /// Pass-through to the application, reporting None when there is no application.
        /// </summary>
        public FreeStationHeightWeightingKind HeightWeightingKind
        {
            get => (Application != null) ? Application.FreeStationHeightWeightingKind : FreeStationHeightWeightingKind.None;
            set
            {
                if (Application != null)
                {
                    Application.FreeStationHeightWeightingKind = value;
                }
            }
        }

        /// <summary>
        /// True only for the SetOrientation method with an application present; it gates both the
        /// getter and the setter of UserEnteredAzimuth.
        /// </summary>
        public bool IsUserEnteredAzimuthActive => (TPSSetupMethod == TPSSetupMethod.SetOrientation) && Application != null;

        /// <summary>
        /// Writes go through Update with TargetedSetup as the source. They are skipped when the new
        /// value is almost equal to the current one, so an unchanged result does not call Update.
        /// </summary>
        public double OrientationAzimuth
        {
            get => TPSInstrumentSetup?.OrientationAzimuth ?? double.NaN;
            private set
            {
                if (TPSInstrumentSetup == null)
                {
                    return;
                }

                if (MathPrecision.AlmostEqual(TPSInstrumentSetup.OrientationAzimuth, value))
                {
                    return;
                }

                TPSInstrumentSetup.Update(OrientationAzimuthSource.TargetedSetup, value);
            }
        }

        public double OrientationTolerance
        {
            get => orientationTolerance;
            set => orientationTolerance = value;
        }

        public double PositionTolerance
        {
            get => positionTolerance;
            set => positionTolerance = value;
        }

        /// <summary>
        /// NaN never compares equal to itself, so assigning NaN writes through even when the
        /// current value is already NaN.
        /// </summary>
        public double SdOrientationAzimuth
        {
            get => TPSInstrumentSetup?.SdOrientationAzimuth ?? double.NaN;
            private set
            {
                if (TPSInstrumentSetup != null && TPSInstrumentSetup.SdOrientationAzimuth != value)
                {
                    TPSInstrumentSetup.SdOrientationAzimuth = value;
                }
            }
        }

        public FreeStationSolutionKind SolutionKind
        {
            get => Application?.FreeStationSolutionKind ?? default(FreeStationSolutionKind);
            set
            {
                if (Application != null)
                {
                    Application.FreeStationSolutionKind = value;
                }
            }
        }

        public double StationHeight
        {
            get => stationHeight;
            set => stationHeight = value;
        }

        /// <summary>
        /// Reads the instrument setup's technical point. The private setter skips the write when
        /// the new point is the same reference.
        /// </summary>
        public ITechnicalPoint StationPoint
        {
            get => tpsInstrumentSetup?.TechnicalPoint;
            private set
            {
                if (tpsInstrumentSetup == null)
                {
                    return;
                }

                if (ReferenceEquals(tpsInstrumentSetup.TechnicalPoint, value))
                {
                    return;
                }

                tpsInstrumentSetup.TechnicalPoint = value;
            }
        }

        /// <summary>
        /// Precondition: value is not null, which the constructors and Update check before calling.
        /// A setup without an application receives a new TPSSetupApplication, and the cast throws
        /// if the application is of another type.
        /// </summary>
        public ITPSInstrumentSetup TPSInstrumentSetup
        {
            get => tpsInstrumentSetup;
            private set
            {
                tpsInstrumentSetup = value;

                if (tpsInstrumentSetup.SetupApplication == null)
                {
                    tpsInstrumentSetup.SetupApplication = new TPSSetupApplication();
                }

                if (tpsInstrumentSetup.SetupApplication != null)
                {
                    Application = (ITPSSetupApplication)tpsInstrumentSetup.SetupApplication;
                }
            }
        }

        /// <summary>
        /// Changing the method replaces every option flag with the method's defaults, dropping
        /// Scale and any custom flag. It does nothing when the value is unchanged or there is no
        /// application, and it does not rebuild the observation subsets.
        /// </summary>
        public TPSSetupMethod TPSSetupMethod
        {
            get => Application?.SetupMethod ?? TPSSetupMethod.Unknown;
            set
            {
                if (Application is null || Application.SetupMethod == value)
                {
                    return;
                }

                Application.SetupMethod = value;
                CalculationOptions = TPSSetupNumerics.ToSetupComputationParameters(value);
            }
        }

        /// <summary>
        /// The getter returns the application's list when an application exists, and the field only
        /// otherwise, while the setter writes just the field. A null value is ignored and leaves
        /// the subsets as they were.
        /// </summary>
        public IList<ITPSSetupObservation> TPSSetupObservations
        {
            get => Application?.SetupObservations ?? tpsSetupObservations;
            private set
            {
                if (value != null)
                {
                    // Sorting by target point id means the ten-entry caps and the first-match
                    // picks in the calculation methods select by id, not by input order.
                    tpsSetupObservations = value.OrderBy(tpsSetupObservation => tpsSetupObservation.Measurement.TargetPointId()).ToList();
                    // Empties the old list before replacing it. When neither orientation nor
                    // position is requested, a previously built subset stays as this empty list
                    // rather than null, so the CanCompute checks on it still pass.
                    tpsSetupObservationPosition?.Clear();
                    if (ComputeOrientation || ComputePosition)
                    {
                        if (ComputePosition)
                        {
                            tpsSetupObservationPosition = GetSetupObservationValidPosition(tpsSetupObservations);
                        }

                        if (ComputeOrientation)
                        {
                            // Orientation only needs XY on the target source, so the looser filter
                            // is used, but only when the position filter found nothing.
                            if (tpsSetupObservationPosition == null || tpsSetupObservationPosition.Count == 0)
                            {
                                tpsSetupObservationPosition = GetSetupObservationValidForOrientationComputation(tpsSetupObservations);
                            }
                        }

                        // When the new subset is empty, the target lists keep their previous
                        // contents.
                        if (tpsSetupObservationPosition != null && tpsSetupObservationPosition.Count > 0)
                        {
                            targetsPosition = Extensions
                                           .SourceTechnicalPoints(tpsSetupObservationPosition)
                                           .Select(tp => tp.Position)
                                           .ToList();
                        }
                    }

                    tpsSetupObservationHeight?.Clear();
                    if (ComputeHeight)
                    {
                        tpsSetupObservationHeight = GetSetupObservationValidHeight(tpsSetupObservations);
                        if (tpsSetupObservationHeight != null && tpsSetupObservationHeight.Count > 0)
                        {
                            targetsHeight = Extensions
                                          .SourceTechnicalPoints(tpsSetupObservationHeight)
                                          .Select(tp => tp.Position)
                                          .ToList();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns NaN unless the method is SetOrientation. The setter ignores writes under any
        /// other method and compares values exactly, with no tolerance.
        /// </summary>
        public double UserEnteredAzimuth
        {
            get => IsUserEnteredAzimuthActive && Application != null ? Application.UserEnteredAzimuth : double.NaN;
            set
            {
                if (!IsUserEnteredAzimuthActive)
                {
                    return;
                }

                if (Application.UserEnteredAzimuth == value)
                {
                    return;
                }

                Application.UserEnteredAzimuth = value;
            }
        }

        /// <summary>
        /// Uses the method stored on the application, or Unknown when there is no application, in
        /// which case the call fails.
        /// </summary>
        public bool TryCalculate()
        {
            return TryCalculate(TPSSetupMethod);
        }

        /// <summary>
        /// Validates the sorted observation field against the given method, then dispatches. The
        /// argument only picks the branch: the Calculate methods log TPSSetupMethod, and
        /// GetUserEnteredAzimuth checks TPSSetupMethod. So calling with SetOrientation while the
        /// stored method differs takes the azimuth from the measurement.
        /// </summary>
        public bool TryCalculate(TPSSetupMethod method)
        {
            if (!TPSSetupNumerics.AreValidForTPSSetupMethod(tpsSetupObservations, method))
            {
                Logger.Error(CultureInfo.InvariantCulture, LocalizedResources.StationSetup_MeasurementSetupMethodInvalid, method);

                return false;
            }

            switch (method)
            {
                // Unknown, OrientToObject and any unlisted value are logged and return false.
                default:
                case TPSSetupMethod.Unknown:
                    Logger.Error(CultureInfo.InvariantCulture, LocalizedResources.StationSetup_NotMethodFound, method);
                    return false;

                case TPSSetupMethod.SetOrientation:
                    return CalculateSetOrientation();

                case TPSSetupMethod.KnownBacksight:
                    return CalculateKnownBacksight();

                case TPSSetupMethod.Resection:
                    return CalculateResection();

                case TPSSetupMethod.ResectionHelmert:
                    return CalculateResectionHelmert();

                case TPSSetupMethod.MultipleBacksights:
                    return CalculateMultipleBacksight();

                case TPSSetupMethod.HeightTransfer:
                    return CalculateHeightTransfer();

                case TPSSetupMethod.LocalResection:
                    return CalculateLocalResection();

                case TPSSetupMethod.OrientToObject:
                    Logger.Error(CultureInfo.InvariantCulture, LocalizedResources.StationSetup_UnspecifiedSetupMethod, method);
                    return false;

            }
        }

        /// <summary>
        /// Re-targets this wrapper to another instrument setup; null is ignored. The steps run in
        /// the order the constructors use: attach the setup, set the flags, assign the
        /// observations, then log if they do not fit the method.
        /// </summary>
        public void Update(ITPSInstrumentSetup instrumentSetup, SetupCalculationOptions calculationOptions)
        {
            if (instrumentSetup is null)
            {
                return;
            }

            TPSInstrumentSetup = instrumentSetup;

            // The given flags are kept when IsSet reports them set against 0; otherwise the
            // defaults for the new application's method are used.
            CalculationOptions = TPSSetupNumerics.IsSet(calculationOptions, 0) ? calculationOptions : TPSSetupNumerics.ToSetupComputationParameters(((ITPSSetupApplication)instrumentSetup.SetupApplication).SetupMethod);

            TPSSetupObservations = ((ITPSSetupApplication)instrumentSetup.SetupApplication).SetupObservations;

            if (!TPSSetupNumerics.AreValidForTPSSetupMethod(tpsSetupObservations, TPSSetupMethod))
            {
                Logger.Error(CultureInfo.InvariantCulture, LocalizedResources.StationSetup_MeasurementSetupMethodInvalid, TPSSetupMethod);
            }
        }

        /// <summary>
        /// Keeps observations whose target source exists and has XY. Null input gives null, and
        /// lists longer than ten are passed through Back(10).
        /// </summary>
        private static List<ITPSSetupObservation> GetSetupObservationValidForOrientationComputation(IEnumerable<ITPSSetupObservation> tpsSetupObservations)
        {
            if (tpsSetupObservations == null)
            {
                return null;
            }

            var validObservations = tpsSetupObservations.Where(tpsSetupObservation => tpsSetupObservation.TargetSource != null && tpsSetupObservation.TargetSource.HasXY()).ToList();

            return validObservations.Count <= 10 ? validObservations : validObservations.Back(10).ToList();
        }

        /// <summary>
        /// Same pattern with IsValidForHeightComputation as the filter. A null result leaves
        /// CanComputeHeight false.
        /// </summary>
        private static List<ITPSSetupObservation> GetSetupObservationValidHeight(IEnumerable<ITPSSetupObservation> tpsSetupObservations)
        {
            if (tpsSetupObservations == null)
            {
                return null;
            }

            var validObservations = tpsSetupObservations.Where(TPSSetupNumerics.IsValidForHeightComputation).ToList();

            return validObservations.Count <= 10 ? validObservations : validObservations.Back(10).ToList();
        }

        /// <summary>
        /// Same pattern with IsValidForPositionComputation. An empty result makes the observation
        /// setter fall back to the orientation filter when orientation is requested.
        /// </summary>
        private static List<ITPSSetupObservation> GetSetupObservationValidPosition(IEnumerable<ITPSSetupObservation> tpsSetupObservations)
        {
            if (tpsSetupObservations == null)
            {
                return null;
            }

            var validObservations = tpsSetupObservations.Where(TPSSetupNumerics.IsValidForPositionComputation).ToList();

            return validObservations.Count <= 10 ? validObservations : validObservations.Back(10).ToList();
        }

        /// <summary>
        /// Clears the height, northing, easting and horizontal-angle standard deviations to NaN
        /// after the single-observation methods, which compute none. A non-null argument that is
        /// not an ITPSSetupApplication throws InvalidCastException.
        /// </summary>
        private static void ResetSetupApplicationStandardDeviations(object tpsSetupApplication)
        {
            if (tpsSetupApplication != null)
            {
                ((ITPSSetupApplication)tpsSetupApplication).SdHeight = double.NaN;
                ((ITPSSetupApplication)tpsSetupApplication).SdNorthing = double.NaN;
                ((ITPSSetupApplication)tpsSetupApplication).SdEasting = double.NaN;
                ((ITPSSetupApplication)tpsSetupApplication).SdHorizontalAngle = double.NaN;
            }
        }

        /// <summary>
        /// Returns None when the argument is not an ITechnicalPoint or has no position. Otherwise
        /// it classifies the point by the position's dimension, and the cast throws if that
        /// position is not an IShape.
        /// </summary>
        private static FreeStationTargetUsage ToTargetUsage(object technicalPoint)
        {
            IPosition position = (technicalPoint as ITechnicalPoint)?.Position;
            if (position is null)
            {
                return FreeStationTargetUsage.None;
            }

            return ToTargetUsage(((IShape)position).GetDimension());
        }

        /// <summary>
        /// Example: an XYH or XYZ target counts for position and height, a Z-only target for height
        /// and an XY target for position; any other kind gives None.
        /// </summary>
        private static FreeStationTargetUsage ToTargetUsage(DimensionKind dimensionKind)
        {
            switch (dimensionKind)
            {
                case DimensionKind.Z:
                    return FreeStationTargetUsage.Height;

                case DimensionKind.XYZ:
                case DimensionKind.XYH:
                    return FreeStationTargetUsage.PositionAndHeight;

                case DimensionKind.XY:
                    return FreeStationTargetUsage.Position;

                default:
                    return FreeStationTargetUsage.None;
            }
        }

        /// <summary>
        /// Returns null for null input or mixed sources. It returns an empty list when no
        /// measurement fits the method or none has a target technical point.
        /// </summary>
        private static List<ITPSSetupObservation> ToTpsSetupObservation(IList<TPSMeasurement> tpsMeasurements, TPSSetupMethod tpsSetupMethod)
        {
            if (tpsMeasurements is null)
            {
                return null;
            }

            if (tpsMeasurements.Select(m => m.Source).Distinct(IdentityComparer<ISetup>.Instance).Count() > 1)
            {
                return null;
            }

            var tpsSetupObservations = new List<ITPSSetupObservation>();

            foreach (TPSMeasurement measurement in tpsMeasurements.Where(m => TPSSetupNumerics.IsValidForTPSSetupMethod(m, tpsSetupMethod)))
            {
                var tp = measurement.TargetTechnicalPoint();
                if (tp != null)
                {
                    ITPSSetupObservation tpsSetupObservation = new TPSSetupObservation()
                    {
                        Measurement = measurement,
                        TargetSource = tp,
                        FreeStationTargetUsage = ToTargetUsage(tp)
                    };

                    tpsSetupObservations.Add(tpsSetupObservation);
                }
            }

            return tpsSetupObservations;
        }

        /// <summary>
        /// Height-only path. It filters the height subset again, keeps at most ten entries via
        /// Back(10), and fails when the filtered set is not valid for height transfer or none of
        /// its targets converts to a local-grid position.
        /// </summary>
        private bool CalculateHeightTransfer()
        {
            if (!CanComputeHeight)
            {
                return false;
            }

            if (tpsSetupObservationHeight.Count > 10)
            {
                Logger.Info(CultureInfo.InvariantCulture, LocalizedResources.StationSetup_SetupComputationByXMeasurements, TPSSetupMethod);
            }

            IList<ITPSSetupObservation> tpsSetupObservationComputation = tpsSetupObservationHeight
                .Where(x => x.Measurement != null && TPSSetupNumerics.IsValidForHeightTransfer(x) && TPSSetupNumerics.IsValidForHeightComputation(x))
                .ToList()
                .Back(10);
            // Points that cannot be converted are dropped, so the number of positions can be lower
            // than the number of observations.
            targetsHeight = GetLocalGridPositions(tpsSetupObservationComputation);

            if (!TPSSetupNumerics.IsValidForHeightTransfer(tpsSetupObservationComputation) || targetsHeight.Count == 0)
            {
                Logger.Error(CultureInfo.InvariantCulture, LocalizedResources.StationSetup_ImpossibleCalculation);
                return false;
            }

            // The position subset and its targets are passed unchanged along with the flags, and
            // SetupCalculation decides from the flags what it computes. Only the height flag from
            // the call is returned, so orientation or position results do not affect success.
            if (new Geomatics.Math.SetupCalculation().TryCalculate(ref tpsInstrumentSetup, Numerics.ToLocalGrid(transformationSetProvider, tpsInstrumentSetup.TechnicalPoint), tpsSetupObservationPosition, tpsSetupObservationComputation, targetsPosition, targetsHeight, CalculationOptions, PositionTolerance, HeightTolerance, out bool _, out bool isHeightComputed))
            {
                TPSSetupNumerics.SetDeltaAngleRight(tpsInstrumentSetup);
            }

            return isHeightComputed;
        }

        /// <summary>
        /// Orientation from one backsight to a known point: the orientation azimuth is the grid
        /// azimuth from the station to the target minus the face-one horizontal angle.
        /// </summary>
        private bool CalculateKnownBacksight()
        {
            if (!CanComputeOrientation)
            {
                return false;
            }

            if (tpsSetupObservationPosition.Count > 1)
            {
                Logger.Info(CultureInfo.InvariantCulture, LocalizedResources.StationSetup_SetupBackSightComputation, TPSSetupMethod);
            }

            // Extra candidates are only logged above; the first valid entry in target-point-id
            // order is used.
            ITPSSetupObservation backSightMeasurement = tpsSetupObservationPosition.FirstOrDefault(x => x.Measurement != null && TPSSetupNumerics.IsValidForKnownBacksight(x));

            if (backSightMeasurement is null)
            {
                Logger.Error(CultureInfo.InvariantCulture, LocalizedResources.StationSetup_ImpossibleCalculation);
                return false;
            }

            // Requires the station and target source points to have positions that convert to
            // local grid. Otherwise NaN flows into the orientation, and the method returns false
            // after writing it.
            double azimuth = GetAzimuth(StationPoint, backSightMeasurement);

            double horizontalAngle = backSightMeasurement.HorizontalAngle();
            // Face-two readings are converted to face one, so both faces yield the same
            // orientation.
            if (backSightMeasurement.Measurement != null && backSightMeasurement.Measurement.IsFace2())
            {
                horizontalAngle = Numerics.HorizontalAngleToFaceOne(horizontalAngle);
            }

            // Example: a grid azimuth of 1.2 and a face-one angle of 0.5 subtract to 0.7.
            OrientationAzimuth = Angle.Subtract(azimuth, horizontalAngle);
            // A single backsight gives no precision or scale, so both are cleared before the
            // residuals and the optional scale step.
            SdOrientationAzimuth = double.NaN;
            Application.Scale = double.NaN;

            // Must run before the scale step, which reads the DeltaHorizontalDistance written
            // here.
            SetResiduals(backSightMeasurement);

            ResetSetupApplicationStandardDeviations(Application);
            TPSSetupNumerics.SetDeltaAngleRight(tpsInstrumentSetup);

            if (CanComputeScale && ComputeScale)
            {
                double fourFacesMeasuredHorizontalDistance = backSightMeasurement.HorizontalDistance();
                double backsightHorizontalDistanceOld = backSightMeasurement.DeltaHorizontalDistance;

                if (!double.IsNaN(fourFacesMeasuredHorizontalDistance) && !double.IsNaN(backsightHorizontalDistanceOld))
                {
                    // DeltaHorizontalDistance is the measured minus the coordinate distance, so
                    // the numerator is the coordinate distance. Example: a measured 100.00 with a
                    // delta of 0.02 gives 99.98 / 100.00 = 0.9998. Scale was set to NaN above, so
                    // any non-NaN result is written.
                    double scale = (fourFacesMeasuredHorizontalDistance - backsightHorizontalDistanceOld) / fourFacesMeasuredHorizontalDistance;

                    if (!MathPrecision.AlmostEqualNaNAware(Application.Scale, scale))
                    {
                        Application.Scale = scale;
                    }
                }
            }

            // Success depends only on the azimuth; a skipped scale step does not fail the method.
            return !double.IsNaN(azimuth);
        }

        /// <summary>
        /// Resection from two targets: the first two valid position observations in target-point-id
        /// order are used, along with up to ten height observations.
        /// </summary>
        private bool CalculateLocalResection()
        {
            Stopwatch stopwatch = Stopwatch.StartNew();

            // Requires a position subset. When height is requested it also requires a height
            // subset; otherwise the method fails before any computation.
            if (!CanComputeOrientation && !CanComputePosition)
            {
                return false;
            }

            if (ComputeHeight && !CanComputeHeight)
            {
                return false;
            }

            if (tpsSetupObservationPosition.Count > 2)
            {
                Logger.Info(CultureInfo.InvariantCulture, LocalizedResources.StationSetup_SetupResectionComputation, TPSSetupMethod);
            }

            List<ITPSSetupObservation> tpsSetupObservationPositionCalculation = tpsSetupObservationPosition
                .Where(x => x.Measurement != null && TPSSetupNumerics.IsValidForResection(x) && TPSSetupNumerics.IsValidForPositionComputation(x))
                .Take(2)
                .ToList();
            targetsPosition = GetLocalGridPositions(tpsSetupObservationPositionCalculation);

            // IsValidForResection decides whether the picked observations suffice; an empty
            // local-grid target list also fails.
            if (!TPSSetupNumerics.IsValidForResection(tpsSetupObservationPositionCalculation) || targetsPosition.Count == 0)
            {
                Logger.Error(CultureInfo.InvariantCulture, LocalizedResources.StationSetup_ImpossibleCalculation);
                return false;
            }

            IList<ITPSSetupObservation> tpsSetupObservationHeightCalculation = null;
            if (ComputeHeight)
            {
                if (tpsSetupObservationHeight.Count > 2)
                {
                    Logger.Info(CultureInfo.InvariantCulture, LocalizedResources.StationSetup_SetupHeightTransferComputation, TPSSetupMethod);
                }

                // Take(10) keeps the first ten in id order, whereas the other methods use
                // Back(10).
                tpsSetupObservationHeightCalculation = tpsSetupObservationHeight
                    .Where(x => x.Measurement != null && TPSSetupNumerics.IsValidForHeightTransfer(x) && TPSSetupNumerics.IsValidForHeightComputation(x))
                    .Take(10)
                    .ToList();
                targetsHeight = GetLocalGridPositions(tpsSetupObservationHeightCalculation);

                if (!TPSSetupNumerics.IsValidForHeightTransfer(tpsSetupObservationHeightCalculation) || targetsHeight.Count == 0)
                {
                    Logger.Error(CultureInfo.InvariantCulture, LocalizedResources.StationSetup_ImpossibleCalculation);
                    return false;
                }
            }

            // The logged time covers selection and conversion only, not the computation that
            // follows.
            Logger.Info(CultureInfo.InvariantCulture, LocalizedResources.Computation_ElapsedTime, stopwatch.ElapsedMilliseconds);

            // Results come back through the ref setup and the two flags. The delta angle is
            // applied only when the call reports success.
            if (new Geomatics.Math.SetupCalculation().TryCalculate(ref tpsInstrumentSetup, Numerics.ToLocalGrid(transformationSetProvider, tpsInstrumentSetup.TechnicalPoint), tpsSetupObservationPositionCalculation, tpsSetupObservationHeightCalculation, targetsPosition, targetsHeight, CalculationOptions, PositionTolerance, HeightTolerance, out bool isCalculated, out bool isHeightComputed))
            {
                TPSSetupNumerics.SetDeltaAngleRight(tpsInstrumentSetup);
            }

            // A height-only request counts as failure here, even if SetupCalculation computed the
            // height. Otherwise the orientation or position flag must have succeeded, plus the
            // height flag when height was requested.
            if (!ComputeOrientation && !ComputePosition)
            {
                return false;
            }

            return ComputeHeight ? isCalculated && isHeightComputed : isCalculated;
        }

        /// <summary>
        /// Orientation from several backsights, optionally with height. It does not check
        /// CanComputeOrientation first, so with orientation requested the position subset must
        /// already be non-null.
        /// </summary>
        private bool CalculateMultipleBacksight()
        {
            // This guard returns whenever a requested height is impossible; other impossible
            // combinations fall through to the selection checks.
            if (ComputeHeight && !CanComputeHeight)
            {
                return false;
            }

            // Starts as an empty list, so SetupCalculation receives an empty set rather than null
            // for a part that was not requested.
            IList<ITPSSetupObservation> tpsSetupObservationCalculation = new List<ITPSSetupObservation>();
            if (ComputeOrientation)
            {
                if (tpsSetupObservationPosition.Count > 10)
                {
                    Logger.Info(CultureInfo.InvariantCulture, LocalizedResources.StationSetup_SetupComputationByXMeasurements, TPSSetupMethod);
                }

                tpsSetupObservationCalculation = tpsSetupObservationPosition
                    .Where(x => x.Measurement != null && TPSSetupNumerics.IsValidForMultipleBacksights(x) && TPSSetupNumerics.IsValidForPositionComputation(x))
                    .ToList()
                    .Back(10);
                targetsPosition = GetLocalGridPositions(tpsSetupObservationCalculation);

                if (!TPSSetupNumerics.IsValidForMultipleBacksights(tpsSetupObservationCalculation.ToList()) || targetsPosition.Count == 0)
                {
                    Logger.Error(CultureInfo.InvariantCulture, LocalizedResources.StationSetup_ImpossibleCalculation);
                    return false;
                }
            }

            IList<ITPSSetupObservation> tpsSetupObservationCalculationHeight = new List<ITPSSetupObservation>();
            if (ComputeHeight)
            {
                if (tpsSetupObservationHeight.Count > 10)
                {
                    Logger.Info(CultureInfo.InvariantCulture, LocalizedResources.StationSetup_SetupComputationByXMeasurements, TPSSetupMethod);
                }

                tpsSetupObservationCalculationHeight = tpsSetupObservationHeight
                    .Where(x => x.Measurement != null && TPSSetupNumerics.IsValidForHeightTransfer(x) && TPSSetupNumerics.IsValidForHeightComputation(x))
                    .ToList()
                    .Back(10);
                targetsHeight = GetLocalGridPositions(tpsSetupObservationCalculationHeight);

                if (!TPSSetupNumerics.IsValidForHeightTransfer(tpsSetupObservationCalculationHeight.ToList()) || targetsHeight.Count == 0)
                {
                    Logger.Error(CultureInfo.InvariantCulture, LocalizedResources.StationSetup_ImpossibleCalculation);
                    return false;
                }
            }

            if (new Geomatics.Math.SetupCalculation().TryCalculate(ref tpsInstrumentSetup, Numerics.ToLocalGrid(transformationSetProvider, tpsInstrumentSetup.TechnicalPoint), tpsSetupObservationCalculation, tpsSetupObservationCalculationHeight, targetsPosition, targetsHeight, CalculationOptions, PositionTolerance, HeightTolerance, out bool isCalculated, out bool isHeightComputed))
            {
                TPSSetupNumerics.SetDeltaAngleRight(tpsInstrumentSetup);
            }

            // With orientation or position requested, the result follows the resection methods.
            // With neither requested, success means height was requested and computed.
            if (ComputeOrientation || ComputePosition)
            {
                return ComputeHeight ? isCalculated && isHeightComputed : isCalculated;
            }

            return ComputeHeight && isHeightComputed;
        }

        /// <summary>
        /// Resection from up to ten position observations, kept with Back(10) after filtering, plus
        /// up to ten height observations when height is requested.
        /// </summary>
        private bool CalculateResection()
        {
            Stopwatch stopwatch = Stopwatch.StartNew();

            if (!CanComputeOrientation && !CanComputePosition)
            {
                return false;
            }

            if (ComputeHeight && !CanComputeHeight)
            {
                return false;
            }

            if (tpsSetupObservationPosition.Count > 10)
            {
                Logger.Info(CultureInfo.InvariantCulture, LocalizedResources.StationSetup_SetupComputationByXMeasurements, TPSSetupMethod);
            }

            IList<ITPSSetupObservation> tpsSetupObservationPositionCalculation = tpsSetupObservationPosition
                .Where(x => x.Measurement != null && TPSSetupNumerics.IsValidForResection(x) && TPSSetupNumerics.IsValidForPositionComputation(x))
                .ToList()
                .Back(10);
            targetsPosition = GetLocalGridPositions(tpsSetupObservationPositionCalculation);

            if (!TPSSetupNumerics.IsValidForResection(tpsSetupObservationPositionCalculation) || targetsPosition.Count == 0)
            {
                Logger.Error(CultureInfo.InvariantCulture, LocalizedResources.StationSetup_ImpossibleCalculation);
                return false;
            }

            IList<ITPSSetupObservation> tpsSetupObservationHeightCalculation = null;
            if (ComputeHeight)
            {
                if (tpsSetupObservationHeight.Count > 10)
                {
                    Logger.Info(CultureInfo.InvariantCulture, LocalizedResources.StationSetup_SetupComputationByXMeasurements, TPSSetupMethod);
                }

                tpsSetupObservationHeightCalculation = tpsSetupObservationHeight
                    .Where(x => x.Measurement != null && TPSSetupNumerics.IsValidForHeightTransfer(x) && TPSSetupNumerics.IsValidForHeightComputation(x))
                    .ToList()
                    .Back(10);
                targetsHeight = GetLocalGridPositions(tpsSetupObservationHeightCalculation);

                if (!TPSSetupNumerics.IsValidForHeightTransfer(tpsSetupObservationHeightCalculation) || targetsHeight.Count == 0)
                {
                    Logger.Error(CultureInfo.InvariantCulture, LocalizedResources.StationSetup_ImpossibleCalculation);
                    return false;
                }
            }

            Logger.Info(CultureInfo.InvariantCulture, LocalizedResources.Computation_ElapsedTime, stopwatch.ElapsedMilliseconds);

            if (new Geomatics.Math.SetupCalculation().TryCalculate(ref tpsInstrumentSetup, Numerics.ToLocalGrid(transformationSetProvider, tpsInstrumentSetup.TechnicalPoint), tpsSetupObservationPositionCalculation, tpsSetupObservationHeightCalculation, targetsPosition, targetsHeight, CalculationOptions, PositionTolerance, HeightTolerance, out bool isCalculated, out bool isHeightComputed))
            {
                TPSSetupNumerics.SetDeltaAngleRight(tpsInstrumentSetup);
            }

            if (!ComputeOrientation && !ComputePosition)
            {
                return false;
            }

            return ComputeHeight ? isCalculated && isHeightComputed : isCalculated;
        }

        /// <summary>
        /// Same flow as Resection, but with the Helmert validity checks.
        /// </summary>
        private bool CalculateResectionHelmert()
        {
            Stopwatch stopwatch = Stopwatch.StartNew();

            if (!CanComputeOrientation && !CanComputePosition)
            {
                return false;
            }

            if (ComputeHeight && !CanComputeHeight)
            {
                return false;
            }

            if (tpsSetupObservationPosition.Count > 10)
            {
                Logger.Info(CultureInfo.InvariantCulture, LocalizedResources.StationSetup_SetupComputationByXMeasurements, TPSSetupMethod);
            }

            IList<ITPSSetupObservation> tpsSetupObservationPositionCalculation = tpsSetupObservationPosition
                .Where(x => x.Measurement != null && TPSSetupNumerics.IsValidForResectionHelmert(x) && TPSSetupNumerics.IsValidForPositionComputation(x))
                .ToList()
                .Back(10);
            targetsPosition = GetLocalGridPositions(tpsSetupObservationPositionCalculation);

            if (!TPSSetupNumerics.IsValidForResectionHelmert(tpsSetupObservationPositionCalculation) || targetsPosition.Count == 0)
            {
                Logger.Error(CultureInfo.InvariantCulture, LocalizedResources.StationSetup_ImpossibleCalculation);
                return false;
            }

            IList<ITPSSetupObservation> tpsSetupObservationHeightCalculation = null;
            if (ComputeHeight)
            {
                if (tpsSetupObservationHeight.Count > 10)
                {
                    Logger.Info(CultureInfo.InvariantCulture, LocalizedResources.StationSetup_SetupComputationByXMeasurements, TPSSetupMethod);
                }

                tpsSetupObservationHeightCalculation = tpsSetupObservationHeight
                    .Where(x => x.Measurement != null && TPSSetupNumerics.IsValidForHeightTransfer(x) && TPSSetupNumerics.IsValidForHeightComputation(x))
                    .ToList()
                    .Back(10);
                targetsHeight = GetLocalGridPositions(tpsSetupObservationHeightCalculation);

                if (!TPSSetupNumerics.IsValidForHeightTransfer(tpsSetupObservationHeightCalculation) || targetsHeight.Count == 0)
                {
                    Logger.Error(CultureInfo.InvariantCulture, LocalizedResources.StationSetup_ImpossibleCalculation);
                    return false;
                }
            }

            // Stopping and restarting splits the log into preparation time and the time spent in
            // SetupCalculation.
            stopwatch.Stop();
            Logger.Info(CultureInfo.InvariantCulture, LocalizedResources.Computation_ElapsedTime, stopwatch.ElapsedMilliseconds);
            stopwatch.Restart();

            bool result = new Geomatics.Math.SetupCalculation().TryCalculate(ref tpsInstrumentSetup, Numerics.ToLocalGrid(transformationSetProvider, tpsInstrumentSetup.TechnicalPoint), tpsSetupObservationPositionCalculation, tpsSetupObservationHeightCalculation, targetsPosition, targetsHeight, CalculationOptions, PositionTolerance, HeightTolerance, out bool isCalculated, out bool isHeightComputed);

            stopwatch.Stop();
            Logger.Info(CultureInfo.InvariantCulture, LocalizedResources.Computation_CalculationElapsedTime, stopwatch.ElapsedMilliseconds);

            if (result)
            {
                TPSSetupNumerics.SetDeltaAngleRight(tpsInstrumentSetup);
            }

            if (!ComputeOrientation && !ComputePosition)
            {
                return false;
            }

            return ComputeHeight ? isCalculated && isHeightComputed : isCalculated;
        }

        /// <summary>
        /// Orientation from a single observation and an azimuth: the user-entered azimuth under the
        /// SetOrientation method, otherwise the measurement's own azimuth. It picks from the full
        /// sorted list, not from the position subset.
        /// </summary>
        private bool CalculateSetOrientation()
        {
            if (!CanComputeOrientation)
            {
                return false;
            }

            if (tpsSetupObservations.Count > 1)
            {
                Logger.Info(CultureInfo.InvariantCulture, LocalizedResources.StationSetup_SetupSetOrientationComputation, TPSSetupMethod);
            }

            ITPSSetupObservation sdSetupObservation = tpsSetupObservations.FirstOrDefault(x => x.Measurement != null && TPSSetupNumerics.IsValidForSetOrientation(x));
            if (sdSetupObservation is null)
            {
                Logger.Error(CultureInfo.InvariantCulture, LocalizedResources.StationSetup_SetOrientationMeasurementMissing);

                return false;
            }

            double pointAzimuth = GetUserEnteredAzimuth(sdSetupObservation);

            double horizontalAngle = sdSetupObservation.HorizontalAngle();
            if (sdSetupObservation.Measurement != null && sdSetupObservation.Measurement.IsFace2())
            {
                horizontalAngle = Numerics.HorizontalAngleToFaceOne(horizontalAngle);
            }

            // Fails only when both values are NaN. A NaN azimuth with a valid angle gives an
            // orientation of 0.
            if (double.IsNaN(pointAzimuth) && double.IsNaN(horizontalAngle))
            {
                Logger.Error(CultureInfo.InvariantCulture, LocalizedResources.StationSetup_ImpossibleCalculation);

                return false;
            }

            // Example: an azimuth of 2.0 with a face-one angle of 0.4 subtracts to 1.6.
            double orientationAzimuth = double.IsNaN(pointAzimuth) ? 0d : Angle.Subtract(pointAzimuth, horizontalAngle);
            OrientationAzimuth = orientationAzimuth;
            SdOrientationAzimuth = double.NaN;
            Application.Scale = double.NaN;

            // Passing true only clears every residual to NaN; none are computed on this path.
            SetResiduals(sdSetupObservation, true);

            ResetSetupApplicationStandardDeviations(Application);
            TPSSetupNumerics.SetDeltaAngleRight(tpsInstrumentSetup);

            // Each missing input for the scale step ends the method with true, because the
            // orientation has already been written.
            if (!CanComputeScale || !ComputeScale)
            {
                return true;
            }

            if (double.IsNaN(sdSetupObservation.HorizontalDistance()))
            {
                return true;
            }

            ITechnicalPoint scaleSource = sdSetupObservation.ScaleSourceTechnicalPoint();
            if (scaleSource is null)
            {
                return true;
            }

            IPosition localStationPosition = Numerics.ToLocalGrid(transformationSetProvider, StationPoint);
            IPosition localScalePosition = Numerics.ToLocalGrid(transformationSetProvider, scaleSource);

            if (localStationPosition is null || localScalePosition is null)
            {
                return true;
            }

            if (!localStationPosition.HasXY() || !localScalePosition.HasXY())
            {
                return true;
            }

            // Scale is the coordinate distance over the measured distance. Example: 50.01 between
            // the station and the scale source over a measured 50.00 gives 1.0002.
            double scale = Geomatics.Math.Numerics.ComputeHorizontalDistance(localStationPosition, localScalePosition) / sdSetupObservation.HorizontalDistance();

            if (!MathPrecision.AlmostEqualNaNAware(Application.Scale, scale))
            {
                Application.Scale = scale;
            }

            return true;
        }

        /// <summary>
        /// Returns NaN on any missing input or failed conversion, logging a warning when a point
        /// cannot be brought to local grid. useMeasured selects the measured target point instead
        /// of the target source.
        /// </summary>
        private double GetAzimuth(ITechnicalPoint stationPoint, ITPSSetupObservation tpsSetupObservation, bool useMeasured = false)
        {
            if (stationPoint is null)
            {
                return double.NaN;
            }

            if (tpsSetupObservation is null)
            {
                return double.NaN;
            }

            ITechnicalPoint targetSource = useMeasured ? tpsSetupObservation.TargetTechnicalPoint() : tpsSetupObservation.TargetSourceTechnicalPoint();
            if (targetSource is null)
            {
                return double.NaN;
            }

            if (stationPoint.Position is null || targetSource.Position is null)
            {
                return double.NaN;
            }

            IPosition localStationPosition = Numerics.ToLocalGrid(transformationSetProvider, stationPoint);

            if (localStationPosition is null)
            {
                Logger.Warn(LocalizedResources.StationSetup_CheckStationPoint, stationPoint);

                return double.NaN;
            }

            IPosition localTargetPosition = Numerics.ToLocalGrid(transformationSetProvider, targetSource);

            if (localTargetPosition is null)
            {
                Logger.Warn(LocalizedResources.StationSetup_CheckMeasurement, targetSource);

                return double.NaN;
            }

            double distance;
            double azimuth;
            double zenith;

            // Distance and zenith are discarded; only the azimuth is used.
            if (Geomatics.Math.Numerics.ComputeAzimuthDistanceZenith(localStationPosition, localTargetPosition, out distance, out azimuth, out zenith))
            {
                return azimuth;
            }

            return double.NaN;
        }

        /// <summary>
        /// Keeps positions already in local grid, and pure orthometric heights without XY, as they
        /// are. It converts the rest through the provider and drops points that fail to convert, so
        /// the entries need not line up by index with the observations.
        /// </summary>
        private IList<IPosition> GetLocalGridPositions(IList<ITPSSetupObservation> tpsSetupObservations)
        {
            List<IPosition> localGridPositions = new List<IPosition>();

            var technicalPoints = tpsSetupObservations.SourceTechnicalPoints();
            if (technicalPoints != null)
            {
                foreach (var technicalPoint in technicalPoints)
                {
                    IPosition localGridPosition = technicalPoint.Position;
                    if (localGridPosition.IsLocalGrid())
                    {
                        localGridPositions.Add(localGridPosition);
                    }
                    else if (!localGridPosition.HasXY() && localGridPosition.IsVertical() && localGridPosition.IsHeightOrthometric())
                    {
                        localGridPositions.Add(localGridPosition);
                    }
                    else
                    {
                        IPosition position = Numerics.ToLocalGrid(transformationSetProvider, technicalPoint);
                        if (position != null)
                        {
                            localGridPositions.Add(position);
                        }
                    }
                }
            }

            return localGridPositions;
        }

        /// <summary>
        /// Reads the method from the stored TPSSetupMethod, not from the argument given to
        /// TryCalculate.
        /// </summary>
        private double GetUserEnteredAzimuth(ITPSSetupObservation tpsSetupObservation)
        {
            if (tpsSetupObservation == null)
            {
                return double.NaN;
            }

            if (TPSSetupMethod != TPSSetupMethod.SetOrientation)
            {
                var measurement = tpsSetupObservation.Measurement;

                if (measurement == null)
                {
                    return double.NaN;
                }

                return measurement.Azimuth();
            }

            return UserEnteredAzimuth;
        }

        /// <summary>
        /// Writes the fields directly; only the measurement constructor calls it.
        /// </summary>
        private void ResetTolerances()
        {
            orientationTolerance = ToleranceOrientation;
            heightTolerance = ToleranceHeight;
            positionTolerance = TolerancePosition;
        }

        /// <summary>
        /// Computes the residuals of one observation against coordinates. All six residuals are
        /// cleared first, so any quantity that cannot be computed stays NaN; only the
        /// horizontal-distance and height residuals are filled.
        /// </summary>
        private void SetResiduals(ITPSSetupObservation tpsSetupObservation)
        {
            if (StationPoint is null)
            {
                return;
            }

            if (TPSInstrumentSetup is null)
            {
                return;
            }

            if (tpsSetupObservation?.Measurement is null)
            {
                return;
            }

            tpsSetupObservation.DeltaHorizontalDistance = double.NaN;
            tpsSetupObservation.DeltaHeight = double.NaN;
            tpsSetupObservation.DeltaAzimuth = double.NaN;
            tpsSetupObservation.DeltaEasting = double.NaN;
            tpsSetupObservation.DeltaNorthing = double.NaN;
            tpsSetupObservation.DeltaSlopeDistance = double.NaN;

            ITechnicalPoint targetSource = tpsSetupObservation.TargetSourceTechnicalPoint();

            if (targetSource is null)
            {
                return;
            }

            IPosition localStationPosition = Numerics.ToLocalGrid(transformationSetProvider, StationPoint);
            IPosition localTargetPosition = Numerics.ToLocalGrid(transformationSetProvider, targetSource);

            if (localStationPosition is null || localTargetPosition is null)
            {
                return;
            }

            // The horizontal residual needs XY on both positions. It is the measured minus the
            // coordinate distance, so it is positive when the measured distance is longer.
            if (localStationPosition.HasXY() && localTargetPosition.HasXY())
            {
                double measuredHorizontalDistance = tpsSetupObservation.Measurement.HorizontalDistance;
                double coordinateHorizontalDistance = Geomatics.Math.Numerics.ComputeHorizontalDistance(localStationPosition, localTargetPosition);
                tpsSetupObservation.DeltaHorizontalDistance = measuredHorizontalDistance - coordinateHorizontalDistance;
            }

            // The height residual needs an orthometric Z on both ends.
            if (!localStationPosition.HasZ() || !localStationPosition.IsHeightOrthometric() || !localTargetPosition.HasZ() || !localTargetPosition.IsHeightOrthometric())
            {
                return;
            }

            double instrumentHeight = TPSInstrumentSetup.InstrumentHeight;
            // The cast throws if the measurement's target is not an ISetup.
            double reflectorHeight = ((ISetup)tpsSetupObservation.Measurement.Target).ReflectorHeight();

            // Measured height difference minus height difference from coordinates
            double measuredDeltaHeight = tpsSetupObservation.Measurement.VerticalDistance + instrumentHeight - reflectorHeight;
            // Example: a vertical distance of 1.20, instrument height of 1.55 and reflector height
            // of 1.80 give 0.95 measured. Heights of 101.00 and 100.02 give 0.98 from coordinates,
            // so the residual is -0.03.
            double coordinateDeltaHeight = localTargetPosition.GetZ() - localStationPosition.GetZ();

            tpsSetupObservation.DeltaHeight = measuredDeltaHeight - coordinateDeltaHeight;
        }

        /// <summary>
        /// Applies the same null guards, then either clears all six residuals or defers to the
        /// computing overload.
        /// </summary>
        private void SetResiduals(ITPSSetupObservation tpsSetupObservation, bool resetAll)
        {
            if (tpsSetupObservation == null)
            {
                return;
            }

            if (StationPoint == null)
            {
                return;
            }

            if (TPSInstrumentSetup == null)
            {
                return;
            }

            if (tpsSetupObservation.Measurement == null)
            {
                return;
            }

            if (resetAll)
            {
                tpsSetupObservation.DeltaAzimuth = double.NaN;
                tpsSetupObservation.DeltaHorizontalDistance = double.NaN;
                tpsSetupObservation.DeltaEasting = double.NaN;
                tpsSetupObservation.DeltaNorthing = double.NaN;
                tpsSetupObservation.DeltaSlopeDistance = double.NaN;
                tpsSetupObservation.DeltaHeight = double.NaN;
                return;
            }
            SetResiduals(tpsSetupObservation);
        }
    }
}
