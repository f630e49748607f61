namespace Alrinor.Sprout.Windows.Adjustment.ViewModels
{
    using System.ComponentModel.Composition;
    using Caliburn.Micro;
    using Alrinor.Sprout.Persistence.Settings;
    using Alrinor.Sprout.Dom.Adjustment;
    using NLog;
    using Alrinor.Sprout.Windows.Localization;
    using Alrinor.Sprout.Dom.Interactivity.Context;
    using Alrinor.Sprout.Dom.Project;
    using Alrinor.Sprout.Windows.Infrastructure;

    /// <summary>
    /// ViewModel class for the view "TPS Accuracy Information".
    /// </summary>
    [Export(typeof(TPSAccuracyInformationViewModel))]
    public sealed class TPSAccuracyInformationViewModel : Screen, IHaveDisplayName
    {
        /// <summary>
        /// The project settings mediator.
        /// </summary>
        private readonly PersistenceSettingMediator<ProjectSettings> projectSettingMediator = null;

        /// <summary>
        /// The adjustment settings mediator.
        /// </summary>
        private readonly PersistenceSettingMediator<AdjustmentSettings> adjustmentSettingMediator = null;

        /// <summary>
        /// The logger.
        /// </summary>
        private static readonly Logger log = LogHelper.GetLogger<TPSAccuracyInformationViewModel>();

        /// <summary>
        /// The readonly field holding all adjustment standard deviation usages for filtering.
        /// </summary>
        public readonly EnumViewModel adjustmentStandardDeviationUsageViewModel;

        /// <summary>
        /// The readonly field holding all adjustment centring error and height error usages for filtering.
        /// </summary>
        public readonly EnumViewModel adjustmentCentringAndHeightErrorUsageViewModel;

        /// <summary>
        /// Indicates whether this view model represents the active project.
        /// </summary>
        private bool isActiveProject = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="TPSAccuracyInformationViewModel" /> class.
        /// </summary>
        /// <param name="adjustmentSettingMediator">The adjustment setting mediator.</param>
        [ImportingConstructor]
        public TPSAccuracyInformationViewModel(PersistenceSettingMediator<AdjustmentSettings> adjustmentSettingMediator)
            : this()
        {
            // Both mediators are held by reference, so every property setter below writes straight
            // into the shared settings object and nothing is persisted until OnOk.
            this.adjustmentSettingMediator = adjustmentSettingMediator;
            // The project settings are taken from the active context once, at construction. A
            // later project switch does not update this field.
            this.projectSettingMediator = ActiveContext.Project.Setting;

            // The enum view models are built before the selections are assigned, because their
            // filters read IsActiveProject and the combo boxes must already exist when the
            // selected values are pushed.
            this.adjustmentStandardDeviationUsageViewModel = EnumViewModel.Create<StandardDeviationUsage>("TPSAccuracyInformationViewModel_FilterTPSStdDevUsage", this.FilterTPSStandardDeviationUsage);
            this.adjustmentCentringAndHeightErrorUsageViewModel = EnumViewModel.Create<CentringAndHeightErrorUsage>("TPSAccuracyInformationViewModel_FilterTPSCentringAndHeightErrorsUsage", this.FilterTPSCentringAndHeightErrorUsage);

            // This writes the stored usage back through the property setter. The value is
            // unchanged; it only runs the view model's write path once at startup.
            this.SelectedTPSStandardDeviationUsage = this.adjustmentSettingMediator.Value.TPSStandardDeviationUsage;
            this.SelectedTPSCentringAndHeightErrorsUsage = this.adjustmentSettingMediator.Value.TPSCentringAndHeightErrorsUsage;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TPSAccuracyInformationViewModel" /> class.
        /// </summary>
        public TPSAccuracyInformationViewModel()
        {
        }

        /// <summary>
        /// Gets a value indicating whether we can edit the TPS centring and height error usage.
        /// </summary>
        /// <value><c>true</c> if we can edit the TPS centring and height error usage; otherwise, <c>false</c>.</value>
        public bool CanEditTPSCentringAndHeightErrors
        {
            // This mirrors IsActiveProject and raises no change notification of its own, so a
            // bound control does not refresh when the flag changes.
            get
            {
                return this.IsActiveProject;
            }
        }

        /// <summary>
        /// Gets a value indicating whether we can edit the TPS standard deviation usage.
        /// </summary>
        /// <value><c>true</c> if we can edit the TPS standard deviation usage; otherwise, <c>false</c>.</value>
        public bool CanEditTPSStandardDeviation
        {
            get
            {
                return this.IsActiveProject;
            }
        }

        /// <summary>
        /// Gets a localized value of the export metadata label attribute.
        /// </summary>
        /// <value>A localized value of the export metadata label attribute.</value>
        public override string DisplayName
        {
            get { return "TPSAccuracyInformationViewModel_ViewTitle".Localize(); }
        }

        /// <summary>
        /// Gets or sets the initial standard deviation of the circular directions.
        /// </summary>
        /// <value>The initial standard deviation of the circular directions.</value>
        public double StandardDeviationDirection
        {
            // This reads and writes the settings object directly, with no range check or copy, so
            // zero or negative input is stored as entered.
            get { return this.adjustmentSettingMediator.Value.StandardDeviationDirection; }
            set { this.adjustmentSettingMediator.Value.StandardDeviationDirection = value; }
        }

        /// <summary>
        /// Gets or sets the initial standard deviation of vertical angles.
        /// </summary>
        /// <value>The initial standard deviation of vertical angles.</value>
        public double StandardDeviationVerticalAngle
        {
            get { return this.adjustmentSettingMediator.Value.StandardDeviationVerticalAngle; }
            set { this.adjustmentSettingMediator.Value.StandardDeviationVerticalAngle = value; }
        }

        /// <summary>
        /// Gets or sets the initial absolute diagonal (standard deviation of slope distances).
        /// </summary>
        /// <value>The initial absolute diagonal (standard deviation of slope distances).</value>
        public double StandardDeviationSlopeDistanceAbsolute
        {
            get { return this.adjustmentSettingMediator.Value.StandardDeviationSlopeDistanceAbsolute; }
            set { this.adjustmentSettingMediator.Value.StandardDeviationSlopeDistanceAbsolute = value; }
        }

        /// <summary>
        /// Gets or sets the initial instrument setup error in the horizontal plane.
        /// </summary>
        /// <value>The initial instrument setup error in the horizontal plane.</value>
        public double TPSInstrumentSetupCentringError
        {
            // Like the other accuracy values, this is stored unvalidated in the shared settings
            // and is only saved when the user confirms with OK.
            get { return this.adjustmentSettingMediator.Value.TPSInstrumentSetupCentringError; }
            set { this.adjustmentSettingMediator.Value.TPSInstrumentSetupCentringError = value; }
        }

        /// <summary>
        /// Gets or sets the initial target prism setup error in the horizontal plane.
        /// this error is considered to be influenced by the multiple pole
        /// adapters used for instrument mounting.
        /// </summary>
        /// <value>The initial target prism setup error in the horizontal plane.</value>
        public double TPSTargetCentringError
        {
            get { return this.adjustmentSettingMediator.Value.TPSTargetCentringError; }
            set { this.adjustmentSettingMediator.Value.TPSTargetCentringError = value; }
        }

        /// <summary>
        /// Gets or sets the initial instrument setup error in height.
        /// </summary>
        /// <value>The initial instrument setup error in height.</value>
        public double TPSInstrumentSetupHeightError
        {
            get { return this.adjustmentSettingMediator.Value.TPSInstrumentSetupHeightError; }
            set { this.adjustmentSettingMediator.Value.TPSInstrumentSetupHeightError = value; }
        }

        /// <summary>
        /// Gets or sets the initial target prism setup error in height.
        /// </summary>
        /// <value>The initial target prism setup error in height.</value>
        public double TPSTargetHeightError
        {
            get { return this.adjustmentSettingMediator.Value.TPSTargetHeightError; }
            set { this.adjustmentSettingMediator.Value.TPSTargetHeightError = value; }
        }

        /// <summary>
        /// Gets or sets the initial error component of the ADM depending on the measurement distance (further referred to this as <c>ppm</c>) in parts per million [mm/km].
        /// </summary>
        /// <value>The initial error component of the ADM depending on the measurement distance (further referred to this as <c>ppm</c>) in parts per million [mm/km].</value>
        public double StandardDeviationSlopeDistanceRelative
        {
            // This is the distance-dependent part in mm/km. For example, 2 ppm over a 500 m slope
            // distance adds 2 × 0.5 = 1 mm to the absolute part.
            get { return this.adjustmentSettingMediator.Value.StandardDeviationSlopeDistanceRelative; }
            set { this.adjustmentSettingMediator.Value.StandardDeviationSlopeDistanceRelative = value; }
        }

        /// <summary>
        /// Gets the header of the tab.
        /// </summary>
        /// <value>The header of the tab.</value>
        public string Header
        {
            get
            {
                return "PTM_Accuracies".Localize();
            }
        }

        /// <summary>
        /// Gets a value indicating whether this view model represents the active project.
        /// </summary>
        /// <value><c>true</c> if this view model represents the active project; otherwise, <c>false</c>.</value>
        public bool IsActiveProject
        {
            get
            {
                return this.isActiveProject;
            }

            private set
            {
                // The field is set before the checks below, so code that reads IsActiveProject
                // during the substitutions already sees the new value.
                this.isActiveProject = value;
                // When the flag becomes false, a stored FromProject value is replaced with a
                // concrete default: Approximations for the standard deviation and Deterministic
                // for the centring and height errors. Setting the flag to true leaves the stored
                // values as they are.
                if (!this.isActiveProject)
                {
                    if (this.SelectedTPSStandardDeviationUsage == StandardDeviationUsage.FromProject)
                    {
                        this.SelectedTPSStandardDeviationUsage = StandardDeviationUsage.Approximations;
                    }

                    if (this.SelectedTPSCentringAndHeightErrorsUsage == CentringAndHeightErrorUsage.FromProject)
                    {
                        this.SelectedTPSCentringAndHeightErrorsUsage = CentringAndHeightErrorUsage.Deterministic;
                    }
                }
            }
        }

        /// <summary>
        /// Does the filtering.
        /// </summary>
        /// <param name="o">The enum given by the combobox.</param>
        /// <returns><c>true</c> if the first parameter is and adjustmentUsage
        /// and if its not FromProject in the case we are not in a project settings context; otherwise
        /// <c>false</c> (this is for filtering the combobox values).</returns>
        public bool FilterTPSStandardDeviationUsage(object o)
        {
            // Null or an object of another enum type fails the type test and is hidden.
            // FromProject is offered only while IsActiveProject is true.
            return o is StandardDeviationUsage && (IsActiveProject || (StandardDeviationUsage)o != StandardDeviationUsage.FromProject);
        }

        /// <summary>
        /// Does the filtering.
        /// </summary>
        /// <param name="o">The enum given by the combobox.</param>
        /// <returns><c>true</c> if the first parameter is and adjustmentUsage
        /// and if its not FromProject in the case we are not in a project settings context; otherwise
        /// <c>false</c> (this is for filtering the combobox values).</returns>
        public bool FilterTPSCentringAndHeightErrorUsage(object o)
        {
            // This uses the same rule as the standard deviation filter: reject wrong types and
            // null, and show FromProject only for the active project.
            return o is CentringAndHeightErrorUsage && (IsActiveProject || (CentringAndHeightErrorUsage)o != CentringAndHeightErrorUsage.FromProject);
        }

        /// <summary>
        /// Gets the centring and height error usages.
        /// </summary>
        /// <value>The centring and height error usages.</value>
        public EnumViewModel CentringAndHeightErrorsUsages
        {
            get
            {
                return this.adjustmentCentringAndHeightErrorUsageViewModel;
            }
        }

        /// <summary>
        /// Gets the standard deviation usages.
        /// </summary>
        /// <value>The standard deviation usages.</value>
        public EnumViewModel StandardDeviationUsages
        {
            get
            {
                return this.adjustmentStandardDeviationUsageViewModel;
            }
        }

        /// <summary>
        /// Gets or sets the selected TPS standard deviation usage.
        /// </summary>
        /// <value>
        /// The selected TPS standard deviation usage.
        /// </value>
        public StandardDeviationUsage SelectedTPSStandardDeviationUsage
        {
            // The cast keeps the property typed as the enum whatever type the settings object
            // stores.
            get { return (StandardDeviationUsage)this.adjustmentSettingMediator.Value.TPSStandardDeviationUsage; }
            set { this.adjustmentSettingMediator.Value.TPSStandardDeviationUsage = value; }
        }

        /// <summary>
        /// Gets or sets the selected TPS centring and height errors usages.
        /// </summary>
        /// <value>
        /// The selected TPS centring and height errors usages.
        /// </value>
        public CentringAndHeightErrorUsage SelectedTPSCentringAndHeightErrorsUsage
        {
            get { return (CentringAndHeightErrorUsage)this.adjustmentSettingMediator.Value.TPSCentringAndHeightErrorsUsage; }
            set { this.adjustmentSettingMediator.Value.TPSCentringAndHeightErrorsUsage = value; }
        }

        /// <summary>
        /// Applies the values modified in the view to the configuration file.
        /// </summary>
        public void OnOk()
        {
            log.Debug("Saving changes to configuration.");
            // This commits the pending changes of the mediator passed here and then closes the
            // dialog with a positive result.
            MediatorExtension.SaveCommitList(this.projectSettingMediator);
            MediatorExtension.SaveCommitList(this.adjustmentSettingMediator);
            this.TryClose(true);
        }

        /// <summary>
        /// Leaves the view and lets the MainWindowViewModel know what he has to do next.
        /// </summary>
        public void OnCancel()
        {
            // This only closes the dialog. Values already written to the mediator's Value by the
            // setters are not reverted here.
            this.TryClose(false);
        }

        /// <summary>
        /// Gets the project setting.
        /// </summary>
        public ProjectSettings ProjectSettings
        {
            get { return this.projectSettingMediator.Value; }
        }

        /// <summary>
        /// Updates whether this view model represents the active project.
        /// </summary>
        private void UpdateIsActiveProject()
        {
            // The flag takes the active-project state of the shown project. The setter runs on
            // every call, so the FromProject substitution runs again whenever the flag stays
            // false.
            this.IsActiveProject = ActiveContext.Project.Settings.IsActiveProject;
        }
    }
}
