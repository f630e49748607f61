using System;
using System.ComponentModel.Composition;
using System.Windows;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Windows.Components.Backstage.Misc.ViewModels;
using Alrinor.Sprout.Windows.Components.Backstage.Properties;
using Alrinor.Sprout.Windows.Components.Notifications;
using Alrinor.Sprout.Windows.UserControls.TaskDialog;

namespace Alrinor.Sprout.Windows.Components.Backstage.Preferences.ViewModels
{
    /// <summary>
    /// View model that represents the window layout settings group.
    /// </summary>
    public class WindowLayoutPreferencesViewModel : SettingGroupBase
    {
        #region Fields
        /// <summary>
        /// Reference to the window persistence.
        /// </summary>
        private static readonly Lazy<IWindowPersistence> WindowPersistenceField = new Lazy<IWindowPersistence>(() =>
            ServiceProvider.Current.GetExport<IWindowPersistence>().Value);
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="WindowLayoutPreferencesViewModel"/> class.
        /// </summary>
        public WindowLayoutPreferencesViewModel()
        {
            this.DisplayName = Resources.WindowLayoutSettings_GroupHeader;
            this.DisplayImageKey = ResourceKeys.WindowLayoutSettings;
        }

        #region Properties
        /// <summary>
        /// Gets the window persistence.
        /// </summary>
        /// <value>
        /// The window persistence.
        /// </value>
        private static IWindowPersistence WindowPersistence
        {
            get
            {
                // The export is resolved from the service provider on first access and then shared
                // by every instance, since the field is static.
                return WindowPersistenceField.Value;
            }
        }
        #endregion

        #region Bindable methods
        /// <summary>
        /// Shows a confirmation prompt for resetting the layout.
        /// </summary>
        public void ShowResetLayoutPrompt()
        {
            // This method is bound from the view, so the user triggers the reset only through this
            // confirmation prompt.
            TaskDialogParameters taskDialogParameters = new TaskDialogParameters();
            taskDialogParameters.Title = Resources.WindowLayoutSettings_ResetLayout_PromptTitle;
            taskDialogParameters.Message = Resources.WindowLayoutSettings_ResetLayout_PromptText;
            // The currently active window owns the dialog so that the prompt centers over it and
            // stays in front of it.
            taskDialogParameters.Owner = Alrinor.Sprout.Windows.WindowUtils.ActiveWindow;
            taskDialogParameters.DialogStartupLocation = WindowStartupLocation.CenterOwner;
            taskDialogParameters.Kind = TaskDialogKind.Warning;

            // Only an OK result resets the layout; any other answer, including closing the dialog,
            // leaves the current arrangement untouched.
            if (TaskDialog.Show(taskDialogParameters) == TaskDialogResult.Ok)
            {
                this.ResetLayout();
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Resets the layout.
        /// </summary>
        private void ResetLayout()
        {
            // This replaces the user's current window and panel arrangement with the default
            // layout configuration.
            WindowPersistence.LoadDefaultLayoutConfiguration();
        }
        #endregion
    }
}
