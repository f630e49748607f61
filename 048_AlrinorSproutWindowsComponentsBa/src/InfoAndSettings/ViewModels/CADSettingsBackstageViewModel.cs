/*
 * Wraps one CAD conversion settings view model as a backstage setting group and passes the group's
 * activation and deactivation on to it, so the inner view model's lifecycle follows the group's.
 * The inner view model is built once, configured in the constructor, and exposed read-only through
 * CadSettings.
 */
namespace Alrinor.Sprout.Windows.Components.Backstage.InfoAndSettings.ViewModels
{
    using Alrinor.Sprout.Windows.Components.Backstage.Misc.ViewModels;
    using Alrinor.Sprout.Windows.Components.Backstage.Properties;

    using Alrinor.Sprout.Windows.Components.ViewModels;

    /// <summary>
    /// View model for CAD Settings
    /// </summary>
    public sealed class CADSettingsBackstageViewModel : SettingGroupBase
    {
        #region Non-Public Fields

        private readonly CADSettingsViewModel cadSettings;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public CADSettingsBackstageViewModel()
        {
            // The inner view model takes its header text from resources, has SetDefaultVisible
            // turned off and ShowFilterComboBox turned on, and keeps these settings for the life
            // of this group.
            this.cadSettings = new CADSettingsViewModel { DisplayName = Resources.CADSettingsViewModel_GroupHeaderText_CAD_Conversion_Settings, SetDefaultVisible = false, ShowFilterComboBox = true };
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets CadSettings
        /// </summary>
        public CADSettingsViewModel CadSettings
        {
            get
            {
                return this.cadSettings;
            }
        }
        #endregion

        #region Methods

        /// <inheritdoc/>
        protected override void OnActivate()
        {
            this.CadSettings.Activate();
        }

        /// <inheritdoc/>
        protected override void OnDeactivate(bool close)
        {
            // The close flag is not passed on, so the inner view model is deactivated the same way
            // whether this group is closing or only being deactivated.
            this.CadSettings.Deactivate();
        }

        #endregion
    }
}
