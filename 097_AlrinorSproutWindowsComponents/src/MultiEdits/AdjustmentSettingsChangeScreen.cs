namespace Alrinor.Sprout.Windows.Components.MultiEdits
{
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Workspace.Project;

    /// <summary>
    /// Base class for change screens that need a reference AdjustmentSettings.
    /// </summary>
    internal abstract class AdjustmentSettingsChangeScreen : ChangeScreen
    {
        #region Fields

        /// <summary>
        /// Used to track the active project's default AdjustmentSettings.
        /// </summary>
        private readonly ActiveProjectSettingMediator<AdjustmentSettings> adjustmentSettingsMediator;

        #endregion

        #region Constructors and Destructors

        protected AdjustmentSettingsChangeScreen()
        {
            // The mediator selects AdjustmentSettings from whichever project is active, so
            // CurrentSettings follows the active project rather than staying fixed at
            // construction.
            this.adjustmentSettingsMediator = ActiveProjectSettingMediator.Create(p => p.AdjustmentSettings);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the default adjustment settings for the active project. Required for setting vertical references.
        /// </summary>
        public AdjustmentSettings DefaultAdjustmentSettings
        {
            get
            {
                // This value is read on every access and is never cached, so it can differ between
                // calls if the active project changes.
                return this.adjustmentSettingsMediator.CurrentSettings;
            }
        }

        #endregion
    }
}
