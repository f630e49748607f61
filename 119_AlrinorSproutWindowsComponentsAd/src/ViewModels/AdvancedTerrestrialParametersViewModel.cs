/*
 * Exposes advanced terrestrial adjustment settings as bindable properties: the refraction
 * coefficient and scale factor corrections, their usage modes, and the TPS reduced measurement
 * flag. These properties read and write straight through to the base class's AdjustmentSettings.
 * Each setter writes and raises a change notification only when the new value differs from the
 * stored one. Every constructor sets the display name and image. Only the constructor that takes
 * settings objects directly also builds the two enum view models offering usage choices, which are
 * filtered to values up to Approximate.
 */
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Windows.Components.Adjustment.Properties;
using System;

namespace Alrinor.Sprout.Windows.Components.Adjustment.ViewModels
{
    public sealed class AdvancedTerrestrialParametersViewModel : AdjustmentSettingsBase
    {
        #region Fields

        /// <summary>
        /// View-only flag that is not stored in AdjustmentSettings; every constructor starts it at
        /// true, and nothing in this class lowers it, so it changes only through the public setter.
        /// </summary>
        private bool canSetUseTPSReducedMeasurement;
        /// <summary>
        /// Both enum view models stay null after either lazy constructor, because only
        /// Initialize(false) creates them.
        /// </summary>
        private EnumViewModel adjustmentRefractRefractionCoefficientsUsageViewModel;
        private EnumViewModel adjustmentScaleCorrectionUsageViewModel;

        #endregion Fields

        #region Constructors

        public AdvancedTerrestrialParametersViewModel()
            : base()
        {
            // Initialize() runs with lazy defaulting to true, so only the display name and image
            // are set here and the enum view models are not built.
            this.canSetUseTPSReducedMeasurement = true;

            this.Initialize();
        }

        /// <summary>
        /// Initializes a new instance of the AdvancedTerrestrialParametersViewModel class.
        /// </summary>
        /// <param name="projectSettingMediator">The project settings mediator.</param>
        /// <param name="adjustmentSettingMediator">The adjustment settings mediator.</param>
        public AdvancedTerrestrialParametersViewModel(ActiveProjectSettingMediator<ProjectSettings> projectSettingMediator, ActiveProjectSettingMediator<AdjustmentSettings> adjustmentSettingMediator)
            : base(projectSettingMediator, adjustmentSettingMediator)
        {
            this.canSetUseTPSReducedMeasurement = true;

            // Lazy initialization again, so the usage enum view models remain null after this
            // constructor.
            this.Initialize();
        }

        public AdvancedTerrestrialParametersViewModel(ProjectSettings projectSettings, AdjustmentSettings adjustmentSettings)
            : base(projectSettings, adjustmentSettings)
        {
            this.canSetUseTPSReducedMeasurement = true;

            // Passing false builds the enum view models at once from the settings given here,
            // seeding each with its current usage value.
            this.Initialize(false);
        }

        #endregion Constructors

        #region Properties

        public EnumViewModel AdjustmentRefractionCoefficientsUsageViewModel
        {
            get { return this.adjustmentRefractRefractionCoefficientsUsageViewModel; }
            private set { this.adjustmentRefractRefractionCoefficientsUsageViewModel = value; }
        }

        public EnumViewModel AdjustmentScaleFactorCorrectionUsageViewModel
        {
            get { return this.adjustmentScaleCorrectionUsageViewModel; }
            private set { this.adjustmentScaleCorrectionUsageViewModel = value; }
        }

        /// <summary>
        /// Raises a notification only on an actual change, so assigning the same value again causes
        /// no refresh.
        /// </summary>
        public bool CanSetUseTPSReducedMeasurement
        {
            get { return this.canSetUseTPSReducedMeasurement; }
            set
            {
                if (value != this.canSetUseTPSReducedMeasurement)
                {
                    this.canSetUseTPSReducedMeasurement = value;
                    this.NotifyOfPropertyChange((string)nameof(CanSetUseTPSReducedMeasurement));
                }
            }
        }

        /// <summary>
        /// The view model keeps no copy of this value. Comparison uses double.Equals, which treats
        /// NaN as equal to NaN, so assigning NaN twice raises no second notification.
        /// </summary>
        public double RefractionCoefficientCorrection
        {
            get { return this.AdjustmentSettings.RefractionCoefficientCorrection; }
            set
            {
                if (!value.Equals(this.AdjustmentSettings.RefractionCoefficientCorrection))
                {
                    this.AdjustmentSettings.RefractionCoefficientCorrection = value;
                    this.NotifyOfPropertyChange((string)nameof(RefractionCoefficientCorrection));
                }
            }
        }

        public double ScaleFactorCorrection
        {
            get { return this.AdjustmentSettings.ScaleFactorCorrection; }
            set
            {
                if (!value.Equals(this.AdjustmentSettings.ScaleFactorCorrection))
                {
                    this.AdjustmentSettings.ScaleFactorCorrection = value;
                    this.NotifyOfPropertyChange((string)nameof(ScaleFactorCorrection));
                }
            }
        }

        /// <summary>
        /// Alias of AdjustmentScaleFactorCorrectionUsageViewModel, null until Initialize(false) has
        /// run.
        /// </summary>
        public EnumViewModel ScaleFactorCorrectionUsages
        {
            get { return this.AdjustmentScaleFactorCorrectionUsageViewModel; }
        }

        /// <summary>
        /// This setter updates AdjustmentSettings only; it does not touch the enum view model built
        /// during initialization.
        /// </summary>
        public ParameterUsage SelectedRefractionCoefficientCorrectionUsage
        {
            get { return this.AdjustmentSettings.RefractionCoefficientCorrectionUsage; }
            set
            {
                if (!value.Equals(this.AdjustmentSettings.RefractionCoefficientCorrectionUsage))
                {
                    this.AdjustmentSettings.RefractionCoefficientCorrectionUsage = value;
                    this.NotifyOfPropertyChange((string)nameof(SelectedRefractionCoefficientCorrectionUsage));
                }
            }
        }

        public ParameterUsage SelectedScaleFactorCorrectionUsage
        {
            get { return this.AdjustmentSettings.ScaleFactorCorrectionUsage; }
            set
            {
                if (!value.Equals(this.AdjustmentSettings.ScaleFactorCorrectionUsage))
                {
                    this.AdjustmentSettings.ScaleFactorCorrectionUsage = value;
                    this.NotifyOfPropertyChange((string)nameof(SelectedScaleFactorCorrectionUsage));
                }
            }
        }

        public bool UseTPSReducedMeasurement
        {
            get { return this.AdjustmentSettings.UseTPSReducedMeasurement; }
            set
            {
                if (value != this.AdjustmentSettings.UseTPSReducedMeasurement)
                {
                    this.AdjustmentSettings.UseTPSReducedMeasurement = value;
                    this.NotifyOfPropertyChange(nameof(UseTPSReducedMeasurement));
                }
            }
        }

        /// <summary>
        /// Alias of AdjustmentRefractionCoefficientsUsageViewModel, under which the refraction
        /// usage list is exposed; it is also null until Initialize(false) has run.
        /// </summary>
        public EnumViewModel VerticalRefractionUsages
        {
            get { return this.AdjustmentRefractionCoefficientsUsageViewModel; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Predicate handed to both EnumViewModel instances. It accepts a usage whose underlying
        /// value is at most that of Approximate, so any member ordered after Approximate is
        /// filtered out. A null argument fails at the unboxing cast with a NullReferenceException.
        /// </summary>
        public bool FilterAdvancedTerrestrialParameterUsage(object o)
        {
            var pu = (ParameterUsage)o;
            if (pu <= ParameterUsage.Approximate)
            {
                return true;
            }

            return false;
        }

        protected override void Initialize(bool lazy = true)
        {
            // DisplayName and DisplayImageKey are set on every call, before the lazy check, so
            // even lazily built instances carry a title and icon.
            this.DisplayName = Properties.Resources.AdjustmentParameterView_Advanced_Terrestrial_Parameters;
            this.DisplayImageKey = "GSI16_AdjustmentSettings";

            if (lazy)
            {
                return;
            }

            // Each enum view model starts from the setting's current usage and shares the same
            // filter, so both lists offer the same choices.
            this.AdjustmentRefractionCoefficientsUsageViewModel = new EnumViewModel(typeof(ParameterUsage), this.AdjustmentSettings.RefractionCoefficientCorrectionUsage, this.FilterAdvancedTerrestrialParameterUsage);
            this.AdjustmentScaleFactorCorrectionUsageViewModel = new EnumViewModel(typeof(ParameterUsage), this.AdjustmentSettings.ScaleFactorCorrectionUsage, this.FilterAdvancedTerrestrialParameterUsage);
        }

        #endregion Methods
    }
}
