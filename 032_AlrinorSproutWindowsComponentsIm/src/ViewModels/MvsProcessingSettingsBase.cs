using System;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows;
using Caliburn.Micro;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Windows.Components.Imaging.ViewModels
{
    /// <summary>
    /// Base view model class used for MVS processing option editing.
    /// </summary>
    public class MvsProcessingSettingsBase : Screen // Caliburn MVVM base class
    {
        #region Constructor
        /// <summary>
        /// Both mediators are required. The two flags only set up the initial state: whether to
        /// store on each update and whether to show the group parameter computation control.
        /// </summary>
        public MvsProcessingSettingsBase(ActiveProjectSettingMediator<ImagingSettings> imagingSettingMediator, 
            ActiveProjectSettingMediator<ProjectSettings> projectSettingMediator, 
            bool storeEachUpdate = false,
            bool showGroupParameterComputation = false)
        {
            StoreEachUpdate = storeEachUpdate;
            this.showGroupParameterComputation = showGroupParameterComputation;

            // Check the arguments before storing them, because the lazy factories and all the
            // accessors use the mediators without further checks.
            if (imagingSettingMediator == null)
            {
                throw new ArgumentNullException("imagingSettingMediator");
            }
            if (projectSettingMediator == null)
            {
                throw new ArgumentNullException("projectSettingMediator");
            }

            this.imagingSettingsMediator = imagingSettingMediator;
            this.projectSettingsMediator = projectSettingMediator;

            // lazy initialization to avoid unnecessary update in settings
            imagingSettings = new Lazy<ImagingSettings>(() =>
                imagingSettingsMediator.Settings != null ?
                imagingSettingsMediator.Settings.GetWritableSettings() :
                imagingSettingsMediator.DefaultSettings.CreateWritableClone());

            // The copy is made only on first read. A writable copy of the active settings is used
            // when they exist, otherwise a writable clone of the defaults, so the dialog always
            // has something to edit.
            projectSettings = new Lazy<ProjectSettings>(() =>
                projectSettingsMediator.Settings != null ?
                projectSettingsMediator.Settings.GetWritableSettings() :
                projectSettingsMediator.DefaultSettings.CreateWritableClone());
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the default imaging settings.
        /// </summary>
        public ImagingSettings DefaultImagingSettings
        {
            get { return ImagingSettingsMediator.DefaultSettings; }
        }

        /// <summary>
        /// Gets the imaging settings.
        /// If the settings is null, it gets the clone of default imaging settings.
        /// </summary>
        public ImagingSettings ImagingSettings
        {
            get
            {
                // The first read creates the copy. Later reads return the same instance until the
                // next activation or imaging refresh.
                return imagingSettings.Value;
            }
        }

        /// <summary>
        /// Gets the imaging mediator.
        /// </summary>
        public ActiveProjectSettingMediator<ImagingSettings> ImagingSettingsMediator
        {
            get
            {
                return imagingSettingsMediator;
            }
        }

        /// <summary>
        /// Gets the project settings.
        /// If the settings is null, it gets the clone of default project settings.
        /// </summary>
        public ProjectSettings ProjectSettings
        {
            get
            {
                // The first read creates the copy. Later reads return the same instance until the
                // next activation or project refresh.
                return projectSettings.Value;
            }
        }

        /// <summary>
        /// Gets the project mediator.
        /// </summary>
        public ActiveProjectSettingMediator<ProjectSettings> ProjectSettingsMediator
        {
            get
            {
                return projectSettingsMediator;
            }
        }

        /// <summary>
        /// Flag to indicate whether group parameter computation UI control is shown
        /// </summary>
        public bool ShowGroupParameterComputation
        {
            get
            {
                return showGroupParameterComputation;
            }
        }

        /// <summary>
        /// Flag to indicate whether to store the setting at each update.
        /// This is intended to be use in case the parameter needs to chain down to certain sub-window.
        /// By default, the setting is stored when click "OK". User can "Cancel" to discard the setting.
        /// </summary>
        public bool StoreEachUpdate
        {
            get
            {
                return storeEachUpdate;
            }
            // Derived classes and this assembly can switch the mode after construction.
            protected internal set
            {
                storeEachUpdate = value;
            }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// The call back action for "Cancel" button, which close the UI without store the setting.
        /// </summary>
        public void OnCancel()
        {
            // Nothing is written back, so the edits stay only in the in-memory copy, which is
            // replaced on the next activation.
            this.CloseScreen(false);
        }

        /// <summary>
        /// The call back action for "OK" button, which store the setting and close the UI.
        /// </summary>
        public void OnOk()
        {
            // Store must run before the screen closes, because closing deactivates it and stops
            // refresh handling.
            Store();
            this.CloseScreen(false);
        }
        #endregion

        #region Caliburn framework event handlers
        protected override void OnActivate()
        {
            base.OnActivate();

            // Each activation replaces both copies, so edits left over from an earlier opening
            // (for example after Cancel) are dropped and the next read takes the active project's
            // current settings.
            projectSettings = new Lazy<ProjectSettings>(() =>
                projectSettingsMediator.Settings != null ?
                projectSettingsMediator.Settings.GetWritableSettings() :
                projectSettingsMediator.DefaultSettings.CreateWritableClone());

            imagingSettings = new Lazy<ImagingSettings>(() =>
                imagingSettingsMediator.Settings != null ?
                imagingSettingsMediator.Settings.GetWritableSettings() :
                imagingSettingsMediator.DefaultSettings.CreateWritableClone());

            // These subscriptions are paired with the unsubscriptions in OnDeactivate, so only an
            // active dialog reacts to refreshes. Each activation needs a matching deactivation, or
            // the handlers are added more than once.
            ImagingSettingsMediator.Refreshed.Subscribe(OnImagingSettingsRefreshed);
            ProjectSettingsMediator.Refreshed.Subscribe(OnProjectSettingsRefreshed);

            // Notifies listeners that all properties changed, so bindings read ImagingSettings and
            // ProjectSettings again and the new lazy copies are created from the current settings.
            this.Refresh();
        }

        protected override void OnDeactivate(bool close)
        {
            base.OnDeactivate(close);

            // The unsubscriptions mirror the subscriptions in OnActivate, so a closed or inactive
            // dialog stops receiving refresh events from the mediators.
            ImagingSettingsMediator.Refreshed.Unsubscribe(OnImagingSettingsRefreshed);
            ProjectSettingsMediator.Refreshed.Unsubscribe(OnProjectSettingsRefreshed);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Store the setting.
        /// </summary>
        protected void Store()
        {
            // Only the imaging settings are saved; edits to ProjectSettings are never written back
            // here. When the project has no imaging settings, the edited copy of the defaults is
            // not saved.
            ISettingGovernor<ImagingSettings> settingGovernor = imagingSettingsMediator.Settings;
            if (settingGovernor != null)
            {
                settingGovernor.Update(this.ImagingSettings);
            }
        }

        private void OnImagingSettingsRefreshed(object sender, ISettingsRefreshedEventArgs<ImagingSettings> arg)
        {
            // Lazy initialization to avoid unnecessary update in settings.
            imagingSettings = new Lazy<ImagingSettings>(() =>
                imagingSettingsMediator.Settings != null ?
                imagingSettingsMediator.Settings.GetWritableSettings() :
                imagingSettingsMediator.DefaultSettings.CreateWritableClone());

            // Caliburn provides a framework-independent mechanism to notify listeners
            // of a property update.
            this.Refresh();
        }

        /// <summary>
        /// This event is triggered when the active setting has been refreshed.
        /// </summary>
        private void OnProjectSettingsRefreshed(object sender, ISettingsRefreshedEventArgs<ProjectSettings> arg)
        {
            // Lazy initialization to avoid unnecessary update in settings.
            projectSettings = new Lazy<ProjectSettings>(() =>
                projectSettingsMediator.Settings != null ?
                projectSettingsMediator.Settings.GetWritableSettings() :
                projectSettingsMediator.DefaultSettings.CreateWritableClone());

            // Caliburn provides a framework-independent mechanism to notify listeners
            // of a property update.
            this.Refresh();
        }
        #endregion
        
        #region Data Members
        /// <summary>
        /// Flag to indicate whether the group parameter computation control is visible.
        /// </summary>
        private readonly bool showGroupParameterComputation;
        /// <summary>
        /// Store the setting at each update
        /// </summary>
        private bool storeEachUpdate;
        /// <summary>
        /// Imaging settings.
        /// </summary>
        private readonly ActiveProjectSettingMediator<ImagingSettings> imagingSettingsMediator;
        /// <summary>
        /// Project settings.
        /// </summary>
        private readonly ActiveProjectSettingMediator<ProjectSettings> projectSettingsMediator;
        /// <summary>
        /// Imaging settings.
        /// </summary>
        private Lazy<ImagingSettings> imagingSettings;
        /// <summary>
        /// Project settings.
        /// </summary>
        private Lazy<ProjectSettings> projectSettings;
        #endregion
    }
}
