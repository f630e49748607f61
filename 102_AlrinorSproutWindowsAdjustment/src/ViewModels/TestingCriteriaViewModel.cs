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
    using System.Windows.Controls;

    /// <summary>
    /// ViewModel class for the view "Test Criteria".
    /// </summary>
    [Export(typeof(TestingCriteriaViewModel))]
    public sealed class TestingCriteriaViewModel : Screen, IHaveDisplayName
    {
        /// <summary>
        /// The logger.
        /// </summary>
        private static readonly Logger log = LogHelper.GetLogger<TestingCriteriaViewModel>();

        /// <summary>
        /// The adjustment setting mediator.
        /// </summary>
        private readonly PersistenceSettingMediator<AdjustmentSettings> adjustmentSettingMediator;

        /// <summary>
        /// The readonly field holding the level of significance value for filtering.
        /// </summary>
        public readonly EnumViewModel AdjustmentLevelofSignificanceValueViewModel;

        /// <summary>
        /// The readonly field holding the power of test for filtering.
        /// </summary>
        public readonly EnumViewModel AdjustmentPowerOfTestViewModel;

        /// <summary>
        /// The readonly field holding the adjustment aposteriori usage for filtering.
        /// </summary>
        public readonly EnumViewModel AdjustmentAposterioriUsageViewModel;

        /// <summary>
        /// Indicates whether this view model represents the active project.
        /// </summary>
        private bool isActiveProject = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="TestingCriteriaViewModel" /> class.
        /// </summary>
        /// <param name="adjustmentSettingMediator">The adjustment setting mediator.</param>
        [ImportingConstructor]
        public TestingCriteriaViewModel(PersistenceSettingMediator<AdjustmentSettings> adjustmentSettingMediator)
            : this()
        {
            // The mediator is held by reference, so every selection setter writes into the shared
            // settings object immediately. Saving happens only in OnOk.
            this.adjustmentSettingMediator = adjustmentSettingMediator;

            // The enum view models are created before the selections are assigned, because their
            // filters depend on IsActiveProject and the combo boxes must exist when the values are
            // pushed.
            this.AdjustmentLevelofSignificanceValueViewModel = EnumViewModel.Create<LevelOfSignificance>("TestingCriteriaViewModel_FilterLevelOfSignificance", this.FilterLevelOfSignificance);
            this.AdjustmentPowerOfTestViewModel = EnumViewModel.Create<PowerOfTest>("TestingCriteriaViewModel_FilterPowerOfTest", this.FilterPowerOfTest);
            this.AdjustmentAposterioriUsageViewModel = EnumViewModel.Create<AposterioriUsage>("TestingCriteriaViewModel_FilteAposterioriUsage", this.FilteAposterioriUsage);

            // The stored values are written back through the setters unchanged. Because
            // IsActiveProject is still false here, no FromProject substitution takes place.
            this.SelectedLevelOfSignificance = this.adjustmentSettingMediator.Value.LevelOfSignificance;
            this.SelectedPowerOfTest = this.adjustmentSettingMediator.Value.PowerOfTest;
            this.SelectedSigmaAposteriori = this.adjustmentSettingMediator.Value.SigmaAposteriori;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TestingCriteriaViewModel" /> class.
        /// </summary>
        public TestingCriteriaViewModel()
        {
        }

        /// <summary>
        /// Gets a localized value of the export metadata label attribute.
        /// </summary>
        /// <value>A localized value of the export metadata label attribute.</value>
        public override string DisplayName
        {
            get { return "TestingCriteriaViewModel_ViewTitle".Localize(); }
        }

        /// <summary>
        /// Does the filtering.
        /// </summary>
        /// <param name="o">The enum given by the combobox.</param>
        /// <returns><c>true</c> if the first parameter is a level of significance
        /// and if its not FromProject in the case we are not in a project settings context; otherwise
        /// <c>false</c> (this is for filtering the combobox values).</returns>
        public bool FilterLevelOfSignificance(object o)
        {
            // Null or a value of another type fails the type test and is hidden. FromProject is
            // listed only while IsActiveProject is true.
            return o is LevelOfSignificance && (IsActiveProject || (LevelOfSignificance)o != LevelOfSignificance.FromProject);
        }

        /// <summary>
        /// Does the filtering.
        /// </summary>
        /// <param name="o">The enum given by the combobox.</param>
        /// <returns><c>true</c> if the first parameter is a power of test
        /// and if its not FromProject in the case we are not in a project settings context; otherwise
        /// <c>false</c> (this is for filtering the combobox values).</returns>
        public bool FilterPowerOfTest(object o)
        {
            // This follows the same rule as the significance filter: only PowerOfTest values pass,
            // and FromProject only for the active project.
            return o is PowerOfTest && (IsActiveProject || (PowerOfTest)o != PowerOfTest.FromProject);
        }

        /// <summary>
        /// Does the filtering.
        /// </summary>
        /// <param name="o">The enum given by the combobox.</param>
        /// <returns><c>true</c> if the first parameter is a aposteriori usage
        /// and if its not FromProject in the case we are not in a project settings context; otherwise
        /// <c>false</c> (this is for filtering the combobox values).</returns>
        public bool FilteAposterioriUsage(object o)
        {
            // This follows the same rule for the a-posteriori usage: wrong types and null are
            // rejected, and FromProject is shown only for the active project.
            return o is AposterioriUsage && (this.IsActiveProject || (AposterioriUsage)o != AposterioriUsage.FromProject);
        }

        /// <summary>
        /// Gets the level of significance values.
        /// </summary>
        /// <value>The level of significance values.</value>
        public EnumViewModel LevelofSignificanceValues
        {
            get
            {
                return this.AdjustmentLevelofSignificanceValueViewModel;
            }
        }

        /// <summary>
        /// Gets the power of test values.
        /// </summary>
        /// <value>The power of test values.</value>
        public EnumViewModel PowerOfTestValues
        {
            get
            {
                return this.AdjustmentPowerOfTestViewModel;
            }
        }

        /// <summary>
        /// Gets the aposteriori values.
        /// </summary>
        /// <value>The aposteriori values.</value>
        public EnumViewModel AposterioriValues
        {
            get
            {
                return this.AdjustmentAposterioriUsageViewModel;
            }
        }

        /// <summary>
        /// Gets or sets the selected level of significance.
        /// </summary>
        /// <value>
        /// The selected level of significance.
        /// </value>
        public LevelOfSignificance SelectedLevelOfSignificance
        {
            // No change notification is raised here, so views bound to this property only see
            // updates made through the binding itself.
            get { return this.adjustmentSettingMediator.Value.LevelOfSignificance; }
            set { this.adjustmentSettingMediator.Value.LevelOfSignificance = value; }
        }

        /// <summary>
        /// Gets or sets the selected power of test.
        /// </summary>
        /// <value>
        /// The selected power of test.
        /// </value>
        public PowerOfTest SelectedPowerOfTest
        {
            get { return this.adjustmentSettingMediator.Value.PowerOfTest; }
            set { this.adjustmentSettingMediator.Value.PowerOfTest = value; }
        }

        /// <summary>
        /// Gets or sets the selected aposterio usage.
        /// </summary>
        /// <value>
        /// The selected aposterio usage.
        /// </value>
        public AposterioriUsage SelectedSigmaAposteriori
        {
            get { return this.adjustmentSettingMediator.Value.SigmaAposteriori; }
            set { this.adjustmentSettingMediator.Value.SigmaAposteriori = value; }
        }

        /// <summary>
        /// Gets the header of the tab.
        /// </summary>
        /// <value>The header of the tab.</value>
        public string Header
        {
            get
            {
                return "PTM_Test_Criteria".Localize();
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
                // The field is stored first, so the filters read the new state while the defaults
                // below are applied.
                this.isActiveProject = value;
                // When the flag becomes false, each FromProject value is replaced with a fixed
                // default: OnePercent for significance, EightyPercent for test power and
                // EstimatedFromData for sigma a-posteriori. A true value changes nothing.
                if (!this.isActiveProject)
                {
                    if (this.SelectedLevelOfSignificance == LevelOfSignificance.FromProject)
                    {
                        this.SelectedLevelOfSignificance = LevelOfSignificance.OnePercent;
                    }

                    if (this.SelectedPowerOfTest == PowerOfTest.FromProject)
                    {
                        this.SelectedPowerOfTest = PowerOfTest.EightyPercent;
                    }

                    if (this.SelectedSigmaAposteriori == AposterioriUsage.FromProject)
                    {
                        this.SelectedSigmaAposteriori = AposterioriUsage.EstimatedFromData;
                    }
                }
            }
        }

        /// <summary>
        /// Applies the values modified in the view to the configuration file.
        /// </summary>
        public void OnOk()
        {
            log.Debug("Saving changes to configuration.");
            // This commits the adjustment settings changed through this dialog before closing it
            // with a positive result.
            MediatorExtension.SaveCommitList(this.adjustmentSettingMediator);
            this.TryClose(true);
        }

        /// <summary>
        /// Leaves the view and lets the MainWindowViewModel know what he has to do next.
        /// </summary>
        public void OnCancel()
        {
            // This closes the dialog only. Selections already written to the mediator's Value stay
            // in memory.
            this.TryClose(false);
        }

        /// <summary>
        /// Updates whether this view model represents the active project.
        /// </summary>
        private void UpdateIsActiveProject()
        {
            // The flag follows the active project's settings. Each call runs the setter, so the
            // FromProject defaults are applied again while the flag stays false.
            this.IsActiveProject = ActiveContext.Project.Settings.IsActiveProject;
        }
    }
}
