using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Windows.Components.Adjustment.Properties;

using SD = System.Diagnostics;

namespace Alrinor.Sprout.Windows.Components.Adjustment.ViewModels
{
    /// <summary>
    /// ViewModel class for Ouality Control Criteria settings
    /// </summary>
    public sealed class TestingCriteriaViewModel : AdjustmentSettingsBase
    {
        #region private members
        private EnumViewModel m_aposterioriUsageEViewModel;
        private EnumViewModel m_levelOfSignificance;
        private EnumViewModel m_powerOfTest;
        #endregion

        #region constructors destructors
        /// <summary>
        /// Constructor
        /// </summary>
        public TestingCriteriaViewModel()
        {
            Initialize();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public TestingCriteriaViewModel(
            ActiveProjectSettingMediator<ProjectSettings> projectSettingMediator,
            ActiveProjectSettingMediator<AdjustmentSettings> adjustmentSettingMediator)
            : base(projectSettingMediator, adjustmentSettingMediator)
        {
            Initialize();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public TestingCriteriaViewModel(
            ProjectSettings projectSettings,
            AdjustmentSettings adjustmentSettings)
            : base(projectSettings, adjustmentSettings)
        {
            Initialize(false);
        }
        #endregion

        #region property
        /// <summary>
        /// Gets the sigma aposteriori values.
        /// </summary>
        /// <value>The sigma aposteriori values.</value>
        public EnumViewModel AposterioriValues
        {
            // Returns the same instance as AdjustmentAposterioriUsageViewModel and is null until
            // the lists are built.
            [SD.DebuggerStepThrough]
            get { return this.AdjustmentAposterioriUsageViewModel; }
        }

        /// <summary>
        /// Gets the level of significance values ( alpha ).
        /// </summary>
        /// <value>The level of significance values.</value>
        public EnumViewModel LevelofSignificanceValues
        {
            [SD.DebuggerStepThrough]
            get { return this.AdjustmentLevelofSignificanceValueViewModel; }
        }

        /// <summary>
        /// Gets the power of test values (1 - Beta).
        /// </summary>
        /// <value>The power of test values.</value>
        public EnumViewModel PowerOfTestValues
        {
            [SD.DebuggerStepThrough]
            get { return this.AdjustmentPowerOfTestViewModel; }
        }


        /// <summary>
        /// Gets or sets the adjustment aposteriori usage view model.
        /// </summary>
        /// <value>The adjustment aposteriori usage view model.</value>
        public EnumViewModel AdjustmentAposterioriUsageViewModel
        {
            [SD.DebuggerStepThrough]
            get { return this.m_aposterioriUsageEViewModel; }

            // Private so the list is assigned only during initialization.
            [SD.DebuggerStepThrough]
            private set { this.m_aposterioriUsageEViewModel = value; }
        }

        /// <summary>
        /// Gets or sets the level of significance value view model.
        /// </summary>
        /// <value>The level of significance value view model.</value>
        public EnumViewModel AdjustmentLevelofSignificanceValueViewModel
        {
            [SD.DebuggerStepThrough]
            get { return this.m_levelOfSignificance; }

            [SD.DebuggerStepThrough]
            private set { this.m_levelOfSignificance = value; }
        }


        /// <summary>
        /// Gets or sets the power of test view model.
        /// </summary>
        /// <value>The power of test view model.</value>
        public EnumViewModel AdjustmentPowerOfTestViewModel
        {
            [SD.DebuggerStepThrough]
            get { return this.m_powerOfTest; }

            [SD.DebuggerStepThrough]
            private set { this.m_powerOfTest = value; }
        }

        /// <summary>
        /// Gets or sets the selected level of significance view model.
        /// </summary>
        /// <value>The selected level of significance view model.</value>
        public LevelOfSignificance SelectedLevelOfSignificance
        {
            // Reads straight from the settings object, so the value always reflects what is
            // stored, with no separate copy to keep in sync.
            [SD.DebuggerStepThrough]
            get { return this.AdjustmentSettings.LevelOfSignificance; }

            [SD.DebuggerStepThrough]
            set
            {
                // Skipping an unchanged value avoids writing the settings and raising a change
                // notification when nothing changed.
                if (value == AdjustmentSettings.LevelOfSignificance)
                    return;

                this.AdjustmentSettings.LevelOfSignificance = value;
                // The notification names "AdjustmentSettings", so bindings on that name refresh
                // after the write, while bindings on this property's own name get no notification
                // here.
                this.NotifyOfPropertyChange("AdjustmentSettings");
            }
        }

        /// <summary>
        /// Gets or sets the selected power of test view model.
        /// </summary>
        /// <value>The selected power of test view model.</value>
        public PowerOfTest SelectedPowerOfTest
        {
            [SD.DebuggerStepThrough]
            get { return this.AdjustmentSettings.PowerOfTest; }

            [SD.DebuggerStepThrough]
            set
            {
                if (value == this.AdjustmentSettings.PowerOfTest)
                    return;

                this.AdjustmentSettings.PowerOfTest = value;
                // Raises "AdjustmentSettings" after the write, the same name the significance
                // setter uses.
                this.NotifyOfPropertyChange("AdjustmentSettings");
            }
        }


        /// <summary>
        /// Gets or sets the selected sigma aposteriori.
        /// </summary>
        /// <value>The selected sigma aposteriori.</value>
        public AposterioriUsage SelectedSigmaAposteriori
        {
            [SD.DebuggerStepThrough]
            get { return this.AdjustmentSettings.AposterioriUsage; }

            [SD.DebuggerStepThrough]
            set
            {
                if (value == this.AdjustmentSettings.AposterioriUsage)
                    return;

                this.AdjustmentSettings.AposterioriUsage = value;
                // This setter raises "AposterioriUsage", a different name from the other two
                // selection setters, so bindings must listen for that name to see the change.
                this.NotifyOfPropertyChange("AposterioriUsage");
            }
        }
        #endregion

        #region public methods
        /// <summary>
        /// Filtes the aposteriori usage.
        /// </summary>
        /// <param name="o">The o.</param>
        /// <returns>bool</returns>
        public bool FilteAposterioriUsage(object o)
        {
            // The unboxing cast needs an AposterioriUsage; any other boxed type throws
            // InvalidCastException and null throws NullReferenceException.
            var val = (AposterioriUsage)o;
            // Members at or below Minimum count as allowed; everything ordered above Minimum is
            // hidden from the list.
            if (val <= AposterioriUsage.Minimum)
                return true;

            return false;
        }

        /// <summary>
        /// Filters the level of significance.
        /// </summary>
        /// <param name="o">The o.</param>
        /// <returns>bool</returns>
        public bool FilterLevelOfSignificance(object o)
        {
            var val = (LevelOfSignificance)o;

            // Same rule as the other filters: values at or below Minimum are offered, values above
            // it are dropped.
            if (val <= LevelOfSignificance.Minimum)
                return true;

            return false;
        }

        /// <summary>
        /// Filters the power of test.
        /// </summary>
        /// <param name="o">The o.</param>
        /// <returns>bool</returns>
        public bool FilterPowerOfTest(object o)
        {
            var val = (PowerOfTest)o;

            // Values at or below Minimum are offered; the comparison uses the enum's underlying
            // numeric order, so member order decides what stays visible.
            if (val <= PowerOfTest.Minimum)
                return true;

            return false;
        }
        #endregion

        #region protected methods
        /// <summary>
        /// Initialize
        /// </summary>
        protected override void Initialize(bool lazy = true)
        {
            // Display name and image key are set before the lazy check, so every constructor gets
            // a title and icon even when the lists are not built.
            DisplayName = Properties.Resources.AdjustmentParameterView_Testing_Criteria;
            DisplayImageKey = "TestingCriteriaImage";

            // Only the constructor taking settings objects passes false, so only that path builds
            // the three choice lists; the other two constructors return here and leave the lists
            // and the properties exposing them null.
            if (lazy)
                return;

            // Each list is given the value currently stored in the adjustment settings together
            // with its filter, so it opens on the saved choice and offers only the allowed values.
            this.AdjustmentAposterioriUsageViewModel = new EnumViewModel(typeof(AposterioriUsage), this.AdjustmentSettings.AposterioriUsage, FilteAposterioriUsage);

            this.AdjustmentLevelofSignificanceValueViewModel = new EnumViewModel(typeof(LevelOfSignificance), this.AdjustmentSettings.LevelOfSignificance, FilterLevelOfSignificance);

            this.AdjustmentPowerOfTestViewModel = new EnumViewModel(typeof(PowerOfTest), this.AdjustmentSettings.PowerOfTest, FilterPowerOfTest);
        }
        #endregion
    }
}
