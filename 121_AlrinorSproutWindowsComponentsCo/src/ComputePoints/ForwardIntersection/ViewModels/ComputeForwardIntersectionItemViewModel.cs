/*
 * Wraps one TPS measurement as a row of a forward-intersection computation, exposing its angles,
 * heights, point ids and time as values read once in the constructor, plus settable residuals and
 * a usage choice. The usage is held in two forms: a TPSMeasurementUsage for the UI and
 * TPSMeasurementFlags for internal callers. The constructor derives the usage from the given
 * flags, and the usage setter derives the flags back and moves the EnumViewModel selection to
 * match. Residuals start as NaN, and each residual setter also announces its out-of-tolerance
 * flag, which compares against limits in CogoSettings.
 */
using Caliburn.Micro;

using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Math;

using System;
using System.Linq;

using Prop = Alrinor.Sprout.Windows.Components.Cogo.Properties.Resources;

namespace Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.ForwardIntersection.ViewModels
{
    /// <summary>
    /// This class wraps an <see cref="ITPSMeasurement" />, maintains residuals menu status and indicates tab activity state.
    /// </summary>
    public sealed class ComputeForwardIntersectionItemViewModel : PropertyChangedBase
    {
        #region Fields

        /// <summary>
        /// Supplies the azimuth and height residual limits read by the out-of-tolerance getters.
        /// </summary>
        private readonly CogoSettings cogoSettings;
        private double azimuthResidual;
        private double heightResidual;
        private bool isActive;
        /// <summary>
        /// Kept in step with tpsMeasurementUsage: the constructor derives the usage from these
        /// flags, and the usage setter derives these flags from the usage.
        /// </summary>
        private TPSMeasurementFlags tpsMeasurementFlags;
        private TPSMeasurementUsage tpsMeasurementUsage;

        /// <summary>
        /// Snapshot fields filled once in the constructor, so their getters do not re-read the
        /// wrapped measurement afterwards.
        /// </summary>
        private readonly double azimuth;
        private readonly DateTime dateTime;
        private readonly double instrumentHeight;
        private readonly double reflectorHeight;
        private readonly string sourcePointId;
        private readonly string targetPointId;
        private readonly ITPSMeasurement tpsMeasurement;
        private readonly EnumViewModel tpsMeasurementUsageViewModel;
        private readonly double verticalAngle;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of <see cref="ComputeForwardIntersectionItemViewModel" />.
        /// </summary>
        /// <param name="tpsMeasurement"><see cref="ITPSMeasurement" /> to wrap.</param>
        /// <param name="tpsMeasurementFlags">Initial <see cref="TPSMeasurementFlags" />.</param>
        /// <param name="cogoSettings"><see cref="CogoSettings" />.</param>
        /// <exception cref="ArgumentNullException">Thrown when <paramref name="tpsMeasurement" /> is <see langword="null" />.</exception>
        public ComputeForwardIntersectionItemViewModel(ITPSMeasurement tpsMeasurement, TPSMeasurementFlags tpsMeasurementFlags, CogoSettings cogoSettings)
        {
            // NaN means "no residual yet", which the out-of-tolerance getters treat as in
            // tolerance.
            azimuthResidual = double.NaN;
            heightResidual = double.NaN;

            this.tpsMeasurement = tpsMeasurement ?? throw new ArgumentNullException(nameof(tpsMeasurement));

            sourcePointId = (string)tpsMeasurement.SourcePointId();
            targetPointId = (string)tpsMeasurement.TargetPointId();
            dateTime = tpsMeasurement.DateTime;

            // Goes through the property setter, which raises a change notification only when the
            // flags differ from the field's default value.
            this.TPSMeasurementFlags = tpsMeasurementFlags;
            this.cogoSettings = cogoSettings;

            azimuth = tpsMeasurement.Azimuth();
            verticalAngle = tpsMeasurement.VerticalAngle;
            instrumentHeight = tpsMeasurement.InstrumentHeight();
            reflectorHeight = tpsMeasurement.ReflectorHeight();

            // Flags to usage: both UseHorizontal and UseVertical give None, only UseHorizontal
            // gives Position, only UseVertical gives Height, and neither gives PositionAndHeight.
            tpsMeasurementUsage = ToTPSMeasurementUsage(tpsMeasurementFlags);
            // The display predicate captures the wrapped measurement so the list only offers
            // usages whose required angles are present, and the tooltip selector supplies a
            // resource text per value.
            tpsMeasurementUsageViewModel = new EnumViewModel(typeof(TPSMeasurementUsage), tpsMeasurementUsage, p => DisplayPredicate(p, tpsMeasurement), _ => default, ToolTipSelector);
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets azimuth.
        /// </summary>
        public double Azimuth { get => azimuth; }

        /// <summary>
        /// Gets or sets azimuth residual.
        /// </summary>
        public double AzimuthResidual
        {
            get => azimuthResidual;
            set
            {
                // Changes are detected with a NaN-aware near-equality comparison rather than ==,
                // so replacing NaN with NaN does not fire notifications.
                if (!azimuthResidual.AlmostEqualNaNAware(value))
                {
                    azimuthResidual = value;
                    NotifyOfPropertyChange(nameof(AzimuthResidual));
                    // OutOfToleranceAzimuthResidual has no setter and is computed from the
                    // residual, so it must be announced here or bound views would keep showing the
                    // old state.
                    NotifyOfPropertyChange(nameof(OutOfToleranceAzimuthResidual));
                }
            }
        }

        /// <summary>
        /// Get date time of the measurement.
        /// </summary>
        public DateTime DateTime { get => dateTime; }

        /// <summary>
        /// Gets or sets height residual.
        /// </summary>
        public double HeightResidual
        {
            get => heightResidual;
            set
            {
                if (!heightResidual.AlmostEqualNaNAware(value))
                {
                    heightResidual = value;
                    NotifyOfPropertyChange(nameof(HeightResidual));
                    // Same reasoning as for the azimuth residual: the computed tolerance flag
                    // changes whenever the residual does.
                    NotifyOfPropertyChange(nameof(OutOfToleranceHeightResidual));
                }
            }
        }

        /// <summary>
        /// Gets instrument height.
        /// </summary>
        public double InstrumentHeight { get => instrumentHeight; }

        /// <summary>
        /// Gets or sets whether the item is active.
        /// </summary>
        public bool IsActive
        {
            get => isActive;
            set
            {
                if (isActive != value)
                {
                    isActive = value;
                    NotifyOfPropertyChange(nameof(IsActive));
                }
            }
        }

        /// <summary>
        /// Gets whether <see cref="AzimuthResidual" /> is out of tolerance.
        /// </summary>
        /// <remarks>When the azimuth residual is <see cref="double.NaN" /> is is considered in tolerance.</remarks>
        public bool OutOfToleranceAzimuthResidual
        {
            get
            {
                // A NaN residual returns false here, because an absolute-value comparison
                // involving NaN would also give false but the intent is made explicit.
                if (double.IsNaN(AzimuthResidual))
                {
                    return false;
                }

                // The test is strict and reads the limit on every get. Example: with a limit of
                // 0.001, a residual of -0.002 gives 0.002 > 0.001, true, while a residual of
                // exactly 0.001 gives false.
                return System.Math.Abs(AzimuthResidual) > this.cogoSettings.ResidualsAzimuth;
            }
        }

        /// <summary>
        /// Gets whether <see cref="HeightResidual" /> is out of tolerance.
        /// </summary>
        /// <remarks>When the height residual is <see cref="double.NaN" /> it is considered in tolerance.</remarks>
        public bool OutOfToleranceHeightResidual
        {
            get
            {
                if (double.IsNaN(HeightResidual))
                {
                    return false;
                }

                // Same strict comparison against the height limit: with a limit of 0.05, residuals
                // of 0.06 or -0.06 are out of tolerance and 0.05 is not.
                return System.Math.Abs(HeightResidual) > this.cogoSettings.ResidualsHeight;
            }
        }

        /// <summary>
        /// Gets reflector height.
        /// </summary>
        public double ReflectorHeight { get => reflectorHeight; }

        /// <summary>
        /// Gets source <see cref="IPoint" />.
        /// </summary>
        public string SourcePointId { get => sourcePointId; }

        /// <summary>
        /// Gets target <see cref="IPoint" />.
        /// </summary>
        public string TargetPointId { get => targetPointId; }

        /// <summary>
        /// Gets the <see cref="ITPSMeasurement" />.
        /// </summary>
        public ITPSMeasurement TPSMeasurement { get => tpsMeasurement; }

        /// <summary>
        /// Gets or sets the <see cref="TPSMeasurementUsage" />.
        /// </summary>
        public TPSMeasurementUsage TPSMeasurementUsage
        {
            get => tpsMeasurementUsage;
            set
            {
                if (tpsMeasurementUsage != value)
                {
                    tpsMeasurementUsage = value;
                    // Updating the flags first means the flags already match when the usage
                    // notification below goes out.
                    this.TPSMeasurementFlags = ToTPSMeasurementFlags(tpsMeasurementUsage);

                    if (this.TPSMeasurementUsageViewModel != null)
                    {
                        // Moves the selection to the entry whose value equals the new usage. If no
                        // entry matches, FirstOrDefault supplies the element type's default.
                        this.TPSMeasurementUsageViewModel.SelectedItem = this.TPSMeasurementUsageViewModel.Values.FirstOrDefault(v => (TPSMeasurementUsage)v.Value == tpsMeasurementUsage);
                    }
                    NotifyOfPropertyChange(nameof(TPSMeasurementUsage));
                }
            }
        }

        /// <summary>
        /// Gets the <see cref="TPSMeasurementUsage" /> view model
        /// </summary>
        public EnumViewModel TPSMeasurementUsageViewModel { get => tpsMeasurementUsageViewModel; }

        /// <summary>
        /// Gets vertical angle.
        /// </summary>
        public double VerticalAngle { get => verticalAngle; }

        #endregion Properties

        #region Internal Properties

        /// <summary>
        /// Exposes the same choice as TPSMeasurementUsage in flag form. It can only be changed by
        /// assigning TPSMeasurementUsage or through the constructor.
        /// </summary>
        internal TPSMeasurementFlags TPSMeasurementFlags
        {
            get => tpsMeasurementFlags;
            private set
            {
                if (tpsMeasurementFlags != value)
                {
                    tpsMeasurementFlags = value;
                    NotifyOfPropertyChange(nameof(TPSMeasurementFlags));
                }
            }
        }

        #endregion Internal Properties

        #region Private Methods

        private static bool DisplayPredicate(object o, object tpsMeasurement)
        {
            // Unboxing cast: o must be a boxed TPSMeasurementUsage, or an InvalidCastException is
            // thrown.
            var tpsMeasurementUsage = (TPSMeasurementUsage)o;

            switch (tpsMeasurementUsage)
            {
                case TPSMeasurementUsage.None:
                    return true;

                case TPSMeasurementUsage.Position:
                    // Position needs a horizontal angle, Height needs a vertical angle, and
                    // PositionAndHeight needs both. A NaN angle hides the option. Example: a
                    // measurement with a horizontal angle but a NaN vertical angle offers None and
                    // Position only.
                    return !double.IsNaN(((ITPSMeasurement)tpsMeasurement).HorizontalAngle);

                case TPSMeasurementUsage.Height:
                    return !double.IsNaN(((ITPSMeasurement)tpsMeasurement).VerticalAngle);

                case TPSMeasurementUsage.PositionAndHeight:
                    return !double.IsNaN(((ITPSMeasurement)tpsMeasurement).HorizontalAngle) && !double.IsNaN(((ITPSMeasurement)tpsMeasurement).VerticalAngle);
            }

            // A value outside the four known members is hidden.
            return false;
        }

        private static string ToolTipSelector(object o)
        {
            var tpsMeasurementUsage = (TPSMeasurementUsage)o;

            switch (tpsMeasurementUsage)
            {
                case TPSMeasurementUsage.None:
                    return Prop.TPSMeasurementUsage_None_Tooltip;

                case TPSMeasurementUsage.Position:
                    return Prop.TPSMeasurementUsage_Position_Tooltip;

                case TPSMeasurementUsage.Height:
                    return Prop.TPSMeasurementUsage_Height_Tooltip;

                case TPSMeasurementUsage.PositionAndHeight:
                    return Prop.TPSMeasurementUsage_PositionAndHeight_Tooltip;
            }

            // A value outside the four known members gets no tooltip text.
            return string.Empty;
        }

        private static TPSMeasurementFlags ToTPSMeasurementFlags(TPSMeasurementUsage tpsMeasurementUsage)
        {
            // Inverse of ToTPSMeasurementUsage, so a round trip through both methods returns the
            // starting usage for all four members.
            switch (tpsMeasurementUsage)
            {
                case TPSMeasurementUsage.None:
                    return TPSMeasurementFlags.UseHorizontal | TPSMeasurementFlags.UseVertical;

                case TPSMeasurementUsage.Position:
                    return TPSMeasurementFlags.UseHorizontal;

                case TPSMeasurementUsage.Height:
                    return TPSMeasurementFlags.UseVertical;

                case TPSMeasurementUsage.PositionAndHeight:
                    // PositionAndHeight maps to no flags set. Unknown values also yield no flags,
                    // which ToTPSMeasurementUsage reads back as PositionAndHeight.
                    return default(TPSMeasurementFlags);

                default:
                    return default(TPSMeasurementFlags);
            }
        }

        private static TPSMeasurementUsage ToTPSMeasurementUsage(TPSMeasurementFlags tpsMeasurementFlags)
        {
            // Each bit is tested separately, and any other bits in the value are ignored.
            var useHorizontal = (tpsMeasurementFlags & TPSMeasurementFlags.UseHorizontal) > 0;
            var useVertical = (tpsMeasurementFlags & TPSMeasurementFlags.UseVertical) > 0;

            if (!useHorizontal)
            {
                if (!useVertical)
                {
                    return TPSMeasurementUsage.PositionAndHeight;
                }
                else
                {
                    return TPSMeasurementUsage.Height;
                }
            }
            else
            {
                if (!useVertical)
                {
                    return TPSMeasurementUsage.Position;
                }
                else
                {
                    return TPSMeasurementUsage.None;
                }
            }
        }

        #endregion Private Methods
    }
}
