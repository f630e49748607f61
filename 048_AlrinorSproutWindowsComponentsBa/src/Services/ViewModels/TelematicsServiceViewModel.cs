/*
 * Lets the user enter Telematics credentials, saves them to the service settings and tests them
 * against the Telematics service. A user name change writes the settings at once. A password
 * change through OnPasswordChanged restarts a one-shot timer, and the elapsed handler queues the
 * same write on the password box's dispatcher thread. Connect reads the current name and password
 * and shows the result in a dialog.
 */
using System;
using System.Security;
using System.Threading;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Service.Contracts.Telematics;
using Alrinor.Sprout.Windows.UserControls.TaskDialog;
using Alrinor.Sprout.Windows.Components.Backstage.Properties;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Session;

namespace Alrinor.Sprout.Windows.Components.Backstage.Services.ViewModels
{
    /// <summary>
    ///     This view model handles setting of connection properties for Telematics SERVICE selection in BackstageServicesView.
    /// </summary>
    public sealed class TelematicsServiceViewModel : ServiceItem
    {
        #region Fields

        private readonly Dom.Persistence.Settings.ITelematicsSettings settings;
        private readonly ISettingGovernor<Alrinor.Sprout.Dom.Persistence.Settings.ServiceSettings>
            settingsGovernor;

        // Timer for postponing input of password (awaiting PasswordBox not raising the Binding)
        private readonly Timer timer;
        private ITelematicsService telematicsService;
        private string userName;
        /// <summary>
        /// Created with the view model, so its Dispatcher belongs to the thread that built this
        /// object; it supplies both the password and that dispatcher.
        /// </summary>
        private readonly System.Windows.Controls.PasswordBox so = new System.Windows.Controls.PasswordBox();

        #endregion
        #region Properties

        /// <summary>
        ///     Gets the Telematics PasswordBox.
        /// </summary>
        public System.Windows.Controls.PasswordBox PasswordBox => so;
        public string UserName {
            get { return userName; }
            set {
                // Assigning the same name again returns without a change notification or a
                // settings write.
                if (Equals(userName, value)){
                    return;
                }

                userName = value;

                NotifyOfPropertyChange(() => UserName);
                UpdateSettings();
            }
        }

        #endregion

        public async void Connect()
        {
            bool connected = false;
            try
            {
                connected = await telematicsService.TestCredentialsAsync(UserName, PasswordBox.Password);
            }
            catch
            {
                // Any exception from the test, such as a network failure, is reported the same way
                // as rejected credentials.
                connected = false;
            }

            if (connected)
            {
                TaskDialog.ShowInfo(Resources.TelematicsConnectionSuccesfullTest);
            }
            else
            {
                TaskDialog.ShowError(Resources.TelematicsConnectionFailedTest);
            }
        }

        /// <summary>
        /// A due time of 0.5 s and a period of -1 ms make the timer fire once; each new change
        /// pushes the due time back, so typing three characters quickly gives one callback 0.5 s
        /// after the last key.
        /// </summary>
        private void OnPasswordChanged(object sender, System.Windows.RoutedEventArgs e)
            => timer.Change(TimeSpan.FromSeconds(0.5), TimeSpan.FromMilliseconds(-1));

        // Use this method to store the login settings in the local user settings.
        private void UpdateSettings()
        {
            var serviceSettings = settingsGovernor.GetWritableSettings();

            // A new credential replaces the previous one on every call, so the name and password
            // are always written together.
            settings.DefaultCredential = new NetworkCredentialInfo
            {
                User = UserName
            };

            settings.DefaultCredential.SetPassword(PasswordBox.SecurePassword);
            
            // The shared settings object is only attached to the writable copy here; nothing is
            // persisted until Update runs.
            serviceSettings.Telematics = settings;
            settingsGovernor.Update(serviceSettings);
        }

        private void OnTimerElapsed(object state)
        {
            // Timer callbacks run on a thread-pool thread, but the PasswordBox can only be read on
            // its dispatcher thread, so the write is queued there.
            so.Dispatcher.BeginInvoke(new Action(UpdateSettings));
        }
    }
}
