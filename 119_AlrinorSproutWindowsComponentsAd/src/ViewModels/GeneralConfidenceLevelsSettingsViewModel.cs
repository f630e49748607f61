/*
 * A settings page for the 1D and 2D confidence levels and the visualisation threshold held in the
 * active AdjustmentSettings. Each selected or entered value is read and written straight through
 * on AdjustmentSettings, with an equality guard so an unchanged value neither writes nor notifies.
 * The two choice lists are EnumViewModel instances over LevelOfConfidence1D and
 * LevelOfConfidence2D, each restricted by its own filter method. They are created only by
 * Initialize(false); both constructors take the lazy default, so these lists stay null until that
 * call is made. A threshold of zero is stored as the default settings' threshold instead.
 */
namespace Alrinor.Sprout.Windows.Components.Adjustment.ViewModels
{
    using Alrinor.Sprout.Windows.Components.Adjustment.Properties;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Dom.Adjustment;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Windows.Components.Contracts;

    public sealed class GeneralConfidenceLevelsSettingsViewModel : AdjustmentSettingsBase
    {
        /// <summary>
        /// Backing fields for the two option lists; both stay null until Initialize runs with lazy
        /// set to false.
        /// </summary>
        private EnumViewModel adjustmentLevelofConfidence1DValueViewModel;

        private EnumViewModel adjustmentLevelofConfidence2DValueViewModel;

        /// <summary>
        /// Like the other constructor, this calls Initialize with lazy true, which sets only the
        /// display name and image.
        /// </summary>
        public GeneralConfidenceLevelsSettingsViewModel()
        {
            this.Initialize();
        }

        public GeneralConfidenceLevelsSettingsViewModel(ActiveProjectSettingMediator<ProjectSettings> projectSettingMediator, ActiveProjectSettingMediator<AdjustmentSettings> adjustmentSettingMediator)
            : base(projectSettingMediator, adjustmentSettingMediator)
        {
            this.Initialize();
        }

        public EnumViewModel AdjustmentLevelofConfidence1DValueViewModel
        {
            get
            {
                return this.adjustmentLevelofConfidence1DValueViewModel;
            }

            private set
            {
                this.adjustmentLevelofConfidence1DValueViewModel = value;
            }
        }

        public EnumViewModel AdjustmentLevelofConfidence2DValueViewModel
        {
            get
            {
                return this.adjustmentLevelofConfidence2DValueViewModel;
            }

            private set
            {
                this.adjustmentLevelofConfidence2DValueViewModel = value;
            }
        }

        /// <summary>
        /// select 1D LevelofConfidence , from values which will be displayed when application run
        /// </summary>
        public EnumViewModel LevelofConfidence1D
        {
            get
            {
                return this.AdjustmentLevelofConfidence1DValueViewModel;
            }
        }

        /// <summary>
        /// select 2D LevelofConfidence , from values which will be displayed when application run
        /// </summary>
        public EnumViewModel LevelofConfidence2D
        {
            get
            {
                return this.AdjustmentLevelofConfidence2DValueViewModel;
            }
        }

        public LevelOfConfidence1D SelectedLevelofConfidence1D
        {
            get
            {
                return this.AdjustmentSettings.LevelOfConfidence1D;
            }

            set
            {
                // The same guard pattern is used by every setter here, so re-selecting the current
                // value raises no notification.
                if (value == this.AdjustmentSettings.LevelOfConfidence1D)
                {
                    return;
                }

                this.AdjustmentSettings.LevelOfConfidence1D = value;
                this.NotifyOfPropertyChange("SelectedLevelofConfidence1D");
            }
        }

        /// <summary>
        /// select 2D LevelofConfidence , from values will be displayed when application run
        /// </summary>
        public LevelOfConfidence2D SelectedLevelofConfidence2D
        {
            get
            {
                return this.AdjustmentSettings.LevelOfConfidence2D;
            }

            set
            {
                if (value == this.AdjustmentSettings.LevelOfConfidence2D)
                {
                    return;
                }

                this.AdjustmentSettings.LevelOfConfidence2D = value;

                this.NotifyOfPropertyChange("SelectedLevelofConfidence2D");
            }
        }

        /// <summary>
        /// The threshold value is passed through directly from the AdjustmentSettings of the active
        /// project.
        /// </summary>
        public double VisualisationThreshold
        {
            get
            {
                return this.AdjustmentSettings.VisualisationThreshold;
            }

            set
            {
                // The guard compares against the stored value before the zero replacement. For
                // example, if 0 is stored, setting 0 returns here without applying the default.
                if (value.Equals(this.AdjustmentSettings.VisualisationThreshold))
                {
                    return;
                }

                // A zero entry stores DefaultAdjustmentSettings.VisualisationThreshold instead of
                // 0. The notification still fires, so the binding rereads the value and shows the
                // stored default, not the 0 the user typed.
                this.AdjustmentSettings.VisualisationThreshold = value.Equals(0) ? this.DefaultAdjustmentSettings.VisualisationThreshold : value;

                this.NotifyOfPropertyChange("VisualisationThreshold");
            }
        }

        #region Public methods

        public bool FilterLevelOfConfidence1D(object o)
        {
            // Casting a non-LevelOfConfidence1D argument throws. Exactly four members pass; any
            // other member, present or added later, falls to default and is hidden from the list.
            var type = (LevelOfConfidence1D)o;
            switch (type)
            {
                default:
                    return false;
                case LevelOfConfidence1D.Percent95:
                case LevelOfConfidence1D.Percent99:
                case LevelOfConfidence1D._39:
                case LevelOfConfidence1D.Percent683:
                    return true;
            }
        }

        public bool FilterLevelOfConfidence2D(object o)
        {
            // This is the 2D counterpart of the filter above and keeps four members. Its set
            // differs from the 1D set, so each enum needs its own filter.
            var type = (LevelOfConfidence2D)o;
            switch (type)
            {
                default:
                    return false;
                case LevelOfConfidence2D.Percent95:
                case LevelOfConfidence2D.Percent99:
                case LevelOfConfidence2D.Percent394:
                case LevelOfConfidence2D._39393:
                    return true;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// initiates descendant specific settings
        /// </summary>
        /// <param name="lazy">lazy initialization</param>
        protected override void Initialize(bool lazy = true)
        {
            this.DisplayName = Resources.Adjustment_General;
            this.DisplayImageKey = "/Alrinor.Sprout.Windows.Components.Resources;component/Images/16/Adjustment_Settings.png";

            // Both lists are seeded with the currently stored level and their matching filter, so
            // each opens on the saved choice.
            if (!lazy)
            {
                this.AdjustmentLevelofConfidence1DValueViewModel = new EnumViewModel(typeof(LevelOfConfidence1D), this.AdjustmentSettings.LevelOfConfidence1D, this.FilterLevelOfConfidence1D);
                this.AdjustmentLevelofConfidence2DValueViewModel = new EnumViewModel(typeof(LevelOfConfidence2D), this.AdjustmentSettings.LevelOfConfidence2D, this.FilterLevelOfConfidence2D);
            }
        }

        #endregion
    }
}
