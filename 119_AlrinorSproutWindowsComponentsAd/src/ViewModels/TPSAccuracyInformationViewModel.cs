using System;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Windows.Components.Adjustment.Properties;

namespace Alrinor.Sprout.Windows.Components.Adjustment.ViewModels
{
    /// <summary>
    ///     Adjustment settings tps accuracy information view model.
    /// </summary>
    public sealed class TPSAccuracyInformationViewModel : AdjustmentSettingsBase
    {
        /// <summary>
        ///     The _adjustment centring and height error usage view model.
        /// </summary>
        private EnumViewModel _adjustmentCentringAndHeightErrorUsageViewModel;

        /// <summary>
        ///     The _adjustment standard deviation usage view model.
        /// </summary>
        private EnumViewModel _adjustmentStandardDeviationUsageViewModel;

        /// <summary>
        ///     Initializes a new instance of the <see cref="TPSAccuracyInformationViewModel" /> class.
        /// </summary>
        public TPSAccuracyInformationViewModel()
        {
            // Runs with lazy true, so only the display name and image key are set here.
            Initialize();
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="TPSAccuracyInformationViewModel" /> class.
        /// </summary>
        /// <param name="projectSettingMediator">The project setting mediator.</param>
        /// <param name="adjustmentSettingMediator">The adjustment setting mediator.</param>
        public TPSAccuracyInformationViewModel(ActiveProjectSettingMediator<ProjectSettings> projectSettingMediator, ActiveProjectSettingMediator<AdjustmentSettings> adjustmentSettingMediator)
            : base(projectSettingMediator, adjustmentSettingMediator)
        {
            // Runs with lazy true, after the base constructor has taken the mediators.
            Initialize();
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="TPSAccuracyInformationViewModel" /> class.
        /// </summary>
        /// <param name="projectSettings">The project settings.</param>
        /// <param name="adjustmentSettings">The adjustment settings.</param>
        public TPSAccuracyInformationViewModel(ProjectSettings projectSettings, AdjustmentSettings adjustmentSettings)
            : base(projectSettings, adjustmentSettings)
        {
            // The option lists are built right away, since Initialize reads the current selections
            // from the settings passed to the base constructor.
            Initialize(false);
        }

        /// <summary>
        ///     Gets or sets the adjustment centring and height error usage view model.
        /// </summary>
        /// <value>The adjustment centring and height error usage view model.</value>
        public EnumViewModel AdjustmentCentringAndHeightErrorUsageViewModel
        {
            get
            {
                return _adjustmentCentringAndHeightErrorUsageViewModel;
            }

            private set
            {
                _adjustmentCentringAndHeightErrorUsageViewModel = value;
            }
        }

        /// <summary>
        ///     Gets or sets the adjustment standard deviation usage view model.
        /// </summary>
        /// <value>The adjustment standard deviation usage view model.</value>
        public EnumViewModel AdjustmentStandardDeviationUsageViewModel
        {
            get
            {
                return _adjustmentStandardDeviationUsageViewModel;
            }

            private set
            {
                _adjustmentStandardDeviationUsageViewModel = value;
            }
        }

        /// <summary>
        ///     Gets a value indicating whether [can edit TPS centring and height errors].
        /// </summary>
        /// <value><c>true</c> if [can edit TPS centring and height errors]; otherwise, <c>false</c>.</value>
        public bool CanEditTPSCentringAndHeightErrors
        {
            get
            {
                // The centring and height error fields are editable only for
                // UseTargetAndInstrumentSetupErrors. Automatic and any other value make them
                // read-only.
                return ((SelectedTPSCentringAndHeightErrorsUsage == CentringAndHeightErrorUsage.UseTargetAndInstrumentSetupErrors));
            }
        }

        /// <summary>
        ///     Gets a value indicating whether [can edit TPS standard deviation].
        /// </summary>
        /// <value><c>true</c> if [can edit TPS standard deviation]; otherwise, <c>false</c>.</value>
        public bool CanEditTPSStandardDeviation
        {
            get
            {
                // The standard deviation fields are editable only when UseStandardDeviations is
                // selected.
                return ((SelectedTPSStandardDeviationUsage == StandardDeviationUsage.UseStandardDeviations));
            }
        }

        /// <summary>
        ///     Gets the standard deviation direction.
        /// </summary>
        /// <value>The standard deviation direction.</value>
        public double StandardDeviationDirection
        {
            get
            {
                return AdjustmentSettings.AbsoluteStandardDeviationDirection;
            }

            set
            {
                // The double Equals check suppresses notifications for an unchanged value. NaN
                // equals NaN under Equals, so assigning NaN twice raises only one notification.
                if (value.Equals(AdjustmentSettings.AbsoluteStandardDeviationDirection) == false)
                {
                    AdjustmentSettings.AbsoluteStandardDeviationDirection = value;
                    NotifyOfPropertyChange(() => StandardDeviationDirection);
                }
            }
        }

        /// <summary>
        ///     Gets or sets the standard deviation slope distance.
        /// </summary>
        /// <value>The standard deviation slope distance.</value>
        public double StandardDeviationSlopeDistanceAbsolute
        {
            get
            {
                return AdjustmentSettings.AbsoluteStandardDeviationDistance;
            }

            set
            {
                // The write and notification happen only when the absolute distance deviation
                // actually changes.
                if (value.Equals(AdjustmentSettings.AbsoluteStandardDeviationDistance) == false)
                {
                    AdjustmentSettings.AbsoluteStandardDeviationDistance = value; 
                    NotifyOfPropertyChange(() => StandardDeviationSlopeDistanceAbsolute);
                }
            }
        }

        /// <summary>
        ///     Gets or sets the standard deviation slope distance.
        /// </summary>
        /// <value>The standard deviation slope distance.</value>
        public double StandardDeviationSlopeDistanceRelative
        {
            get
            {
                return AdjustmentSettings.RelativeStandardDeviationDistance;
            }

            set
            {
                // Same change guard for the relative distance deviation.
                if (value.Equals(AdjustmentSettings.RelativeStandardDeviationDistance) == false)
                {
                    AdjustmentSettings.RelativeStandardDeviationDistance = value;
                    NotifyOfPropertyChange(() => StandardDeviationSlopeDistanceRelative);
                }
            }
        }

        /// <summary>
        ///     Gets or sets the standard deviation vertical angle.
        /// </summary>
        /// <value>The standard deviation vertical angle.</value>
        public double StandardDeviationVerticalAngle
        {
            get
            {
                return AdjustmentSettings.AbsoluteStandardDeviationZenithAngle;
            }

            set
            {
                // The view calls this the vertical angle, but it is stored in the zenith angle
                // setting.
                if (value.Equals(AdjustmentSettings.AbsoluteStandardDeviationZenithAngle) == false)
                {
                    AdjustmentSettings.AbsoluteStandardDeviationZenithAngle = value;
                    NotifyOfPropertyChange(() => StandardDeviationVerticalAngle);
                }
            }
        }

        /// <summary>
        ///     Gets the instrument centring and height errors usages.
        /// </summary>
        /// <value>The instrument centring and height errors usages.</value>
        public EnumViewModel CentringAndHeightErrorsUsages
        {
            get
            {
                // This aliases AdjustmentCentringAndHeightErrorUsageViewModel and is null whenever
                // that property has not been built.
                return AdjustmentCentringAndHeightErrorUsageViewModel;
            }
        }

        /// <summary>
        ///     Gets the selected tps centring and height errors usage.
        /// </summary>
        /// <value>The selected tps centring and height errors usage.</value>
        public CentringAndHeightErrorUsage SelectedTPSCentringAndHeightErrorsUsage
        {
            get
            {
                return AdjustmentSettings.TPSCentringAndHeightErrorUsage;
            }

            set
            {
                // The equality check keeps a repeated assignment of the same value from raising
                // change notifications.
                if (value != AdjustmentSettings.TPSCentringAndHeightErrorUsage)
                {
                    AdjustmentSettings.TPSCentringAndHeightErrorUsage = value;
                    NotifyOfPropertyChange(() => SelectedTPSCentringAndHeightErrorsUsage);
                    // CanEditTPSCentringAndHeightErrors is derived from the selection and has no
                    // setter of its own, so it must be raised here. Without it the bound fields
                    // keep their old enabled state.
                    NotifyOfPropertyChange(() => CanEditTPSCentringAndHeightErrors);
                }
            }
        }

        /// <summary>
        ///     Gets the selected tps standard deviation usage.
        /// </summary>
        /// <value>The selected tps standard deviation usage.</value>
        public StandardDeviationUsage SelectedTPSStandardDeviationUsage
        {
            get
            {
                return AdjustmentSettings.TPSStandardDeviationUsage;
            }

            set
            {
                // The equality check skips writes and notifications when the value has not
                // changed.
                if (value != AdjustmentSettings.TPSStandardDeviationUsage)
                {
                    AdjustmentSettings.TPSStandardDeviationUsage = value;
                    NotifyOfPropertyChange(() => SelectedTPSStandardDeviationUsage);
                    // CanEditTPSStandardDeviation depends on this value, so the view must be told
                    // to re-evaluate it. Otherwise the standard deviation fields stay enabled or
                    // disabled incorrectly.
                    NotifyOfPropertyChange(() => CanEditTPSStandardDeviation);
                }
            }
        }

        /// <summary>
        ///     Gets the standard deviation usage view model.
        /// </summary>
        /// <value>The standard deviation usage view model.</value>
        public EnumViewModel StandardDeviationUsages
        {
            get
            {
                // This aliases AdjustmentStandardDeviationUsageViewModel and is null whenever that
                // property has not been built.
                return AdjustmentStandardDeviationUsageViewModel;
            }
        }

        /// <summary>
        ///     Gets the tps instrument setup centring error.
        /// </summary>
        /// <value>The tps instrument setup centring error.</value>
        public double TPSInstrumentSetupCentringError
        {
            get
            {
                return AdjustmentSettings.TPSInstrumentSetupCentringError;
            }

            set
            {
                // Setters write straight through to AdjustmentSettings, and no range check is done
                // here, so negative or zero values are stored as given.
                if (value.Equals(AdjustmentSettings.TPSInstrumentSetupCentringError) == false)
                {
                    AdjustmentSettings.TPSInstrumentSetupCentringError = value;
                    NotifyOfPropertyChange(() => TPSInstrumentSetupCentringError);
                }
            }
        }

        /// <summary>
        ///     Gets the tps instrument setup height error.
        /// </summary>
        /// <value>The tps instrument setup height error.</value>
        public double TPSInstrumentSetupHeightError
        {
            get
            {
                return AdjustmentSettings.TPSInstrumentSetupHeightError;
            }

            set
            {
                // Same write-through and change guard for the instrument height error.
                if (value.Equals(AdjustmentSettings.TPSInstrumentSetupHeightError) == false)
                {
                    AdjustmentSettings.TPSInstrumentSetupHeightError = value;
                    NotifyOfPropertyChange(() => TPSInstrumentSetupHeightError);
                }
            }
        }

        /// <summary>
        ///     Gets the tps target centring error.
        /// </summary>
        /// <value>The tps target centring error.</value>
        public double TPSTargetCentringError
        {
            get
            {
                return AdjustmentSettings.TPSTargetCentringError;
            }

            set
            {
                // Same write-through and change guard for the target centring error.
                if (value.Equals(AdjustmentSettings.TPSTargetCentringError) == false)
                {
                    AdjustmentSettings.TPSTargetCentringError = value;
                    NotifyOfPropertyChange(() => TPSTargetCentringError);
                }
            }
        }

        /// <summary>
        ///     Gets the tps target height error.
        /// </summary>
        /// <value>The tps target height error.</value>
        public double TPSTargetHeightError
        {
            get
            {
                return AdjustmentSettings.TPSTargetHeightError;
            }

            set
            {
                // Same write-through and change guard for the target height error.
                if (value.Equals(AdjustmentSettings.TPSTargetHeightError) == false)
                {
                    AdjustmentSettings.TPSTargetHeightError = value;
                    NotifyOfPropertyChange(() => TPSTargetHeightError);
                }
            }
        }

        /// <summary>
        ///     Filters the tps centring and height error usage (to be used in EnumViewModel).
        /// </summary>
        /// <param name="o">The <see cref="CentringAndHeightErrorUsage" />.</param>
        /// <returns>Usages that require targets or instrument.</returns>
        public bool FilterTPSCentringAndHeightErrorUsage(object o)
        {
            // The unboxing cast throws InvalidCastException if o is null or not a boxed
            // CentringAndHeightErrorUsage. Callers must pass only values of this enum.
            CentringAndHeightErrorUsage usage = (CentringAndHeightErrorUsage)o;

            switch (usage)
            {
                // Only Automatic and UseTargetAndInstrumentSetupErrors are offered on this page.
                // Any other member of the enum, including one added later, is filtered out until a
                // case is added here.
                case CentringAndHeightErrorUsage.Automatic:
                case CentringAndHeightErrorUsage.UseTargetAndInstrumentSetupErrors:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        ///     Filters the tps standard deviation usage (to be used in EnumViewModel).
        /// </summary>
        /// <param name="o">The <see cref="StandardDeviationUsage" />.</param>
        /// <returns>Usages that require standard deviation.</returns>
        public bool FilterTPSStandardDeviationUsage(object o)
        {
            // The unboxing cast throws if o is null or not a boxed StandardDeviationUsage.
            StandardDeviationUsage usage = (StandardDeviationUsage)o;

            switch (usage)
            {
                // Only these two options are offered. Every other StandardDeviationUsage value is
                // hidden from the list.
                case StandardDeviationUsage.UseStandardDeviations:
                case StandardDeviationUsage.DoNotUseStandardDeviations:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        ///     Initializes the view model.
        /// </summary>
        /// <param name="lazy">Load operations in background.</param>
        protected override void Initialize(bool lazy = true)
        {
            DisplayName = Properties.Resources.AdjustmentParameterView_TPS_Accuracy_Information;
            // This key is a resource identifier for the page image, and it must match the key used
            // where the image is registered.
            DisplayImageKey = "AdjustmentSettings.TPSAccuracyInformation.Image";

            // Only the constructor taking settings objects passes lazy as false, so only it builds
            // the two option lists here. The parameterless and mediator-based constructors leave
            // both EnumViewModel properties null until something else assigns them, and
            // CentringAndHeightErrorsUsages and StandardDeviationUsages return null until then.
            if (lazy == false)
            {
                // The filter methods are passed as delegates so each EnumViewModel shows only the
                // enum values the filter accepts. The current selection is read from
                // AdjustmentSettings, so that object must already be available when this runs.
                AdjustmentStandardDeviationUsageViewModel = new EnumViewModel(typeof(StandardDeviationUsage), SelectedTPSStandardDeviationUsage, FilterTPSStandardDeviationUsage);
                AdjustmentCentringAndHeightErrorUsageViewModel = new EnumViewModel(typeof(CentringAndHeightErrorUsage), SelectedTPSCentringAndHeightErrorsUsage, FilterTPSCentringAndHeightErrorUsage);
            }
        }
    }
}
