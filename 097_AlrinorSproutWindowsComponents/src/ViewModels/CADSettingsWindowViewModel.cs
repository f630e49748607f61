namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    using Caliburn.Micro;
    using Alrinor.Sprout.ComponentModel;
    using Alrinor.Sprout.ComponentModel.Contracts;
    using Alrinor.Sprout.Interactivity;
    using Alrinor.Sprout.Utility.Events;
    using Alrinor.Sprout.Workspace.Project;
    using Alrinor.Sprout.Workspace.Session;
    using Properties;

    /// <summary>
    /// The view model for CAD Settings window.
    /// </summary>
    public sealed class CADSettingsWindowViewModel :
        Conductor<CADSettingsViewModel>.Collection.OneActive,
        IDockableProvider,
        IWeakEventListener<ProjectDeactivatedEventArgs>
    {
        #region Properties

        /// <summary>
        /// Gets the initial dock position for the CAD Settings window.
        /// </summary>
        public DockPosition InitialPosition
        {
            get
            {
                return DockPosition.Tabbed;
            }
        }

        /// <summary>
        /// Gets the image key of the pane; the CAD settings pane shows no icon.
        /// </summary>
        public string ImageKey => null;

        #endregion Properties

        #region Methods

        /// <summary>
        /// Occurs when a project is deactivated. Hides the CADSettings window.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="message">The message.</param>
        public void Listen(object sender, ProjectDeactivatedEventArgs message)
        {
            // Marshalled with BeginOnUIThread because the deactivation event may be raised off the
            // UI thread, and the dock pane must be changed on the dispatcher; the call is queued,
            // so the pane hides after Listen returns.
            Execute.BeginOnUIThread(() => DockPaneManagerProvider.Instance.SetPaneVisibility(Contracts.DockPaneKeys.CADSettingsPaneKey, false, true));
        }

        /// <summary>
        /// Keeps the settings content active only while its pane is visible. ActiveItem is cast
        /// without a null check, so a CADSettingsViewModel must already be the active item before
        /// this pane's visibility changes.
        /// </summary>
        private void PaneStateChanged(object sender, PaneStateChangedEventArgs e)
        {
            // Ignore changes of other panes.
            if (e.PaneKey != Contracts.DockPaneKeys.CADSettingsPaneKey)
            {
                // Every pane's state change arrives here, so others must not toggle this content's
                // activation.
                return;
            }

            // Update our activation state.
            if (e.IsVisible)
            {
                ((IActivate)this.ActiveItem).Activate();
            }
            else
            {
                ((CADSettingsViewModel)this.ActiveItem).Deactivate();
            }
        }

        #endregion Methods
    }
}
