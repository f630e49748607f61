namespace Alrinor.Sprout.Windows.Components.Tools.Telematics.ViewModels
{
    using LogManager = NLog.LogManager;
    using Caliburn.Micro;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Extensions;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Service.Contracts.Telematics;
    using Alrinor.Sprout.Windows.Components.Tools.Properties;
    using Alrinor.Sprout.Workspace;
    using NLog;
    using System;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Windows.Controls;

    /// <summary>
    /// Screen that lets the user log in to the telematics service and, on success, stores the
    /// credentials in the service settings under the given project id.
    /// </summary>
    internal sealed class TelematicsCredentialsViewModel : Screen
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private readonly string infinityProjectId;
        /// <summary>
        /// Created here rather than bound as a string; Login reads both its plain Password and its
        /// SecurePassword from this one instance.
        /// </summary>
        private readonly PasswordBox passwordBox = new PasswordBox();
        private readonly ISettingGovernor<ServiceSettings> settingsGovernor;
        private readonly ITelematicsService telematicsService;
        private string busyContent;
        private string errorMessage;
        private bool isBusy;
        private string userName;

        /// <summary>
        /// All three arguments are checked first; a project id that is null, empty or whitespace is
        /// rejected, because it later becomes the key for the stored credential.
        /// </summary>
        public TelematicsCredentialsViewModel(ITelematicsService telematicsService, string infinityProjectId, ISettingGovernor<ServiceSettings> serviceSettings)
        {
            if (telematicsService == null)
            {
                throw new ArgumentNullException("telematicsService");
            }
            if (string.IsNullOrWhiteSpace(infinityProjectId))
            {
                throw new ArgumentNullException("infinityProjectId");
            }
            if (serviceSettings == null)
            {
                throw new ArgumentNullException("serviceSettings");
            }
            this.DisplayName = Resources.Telematics_Title_Login;
            this.DisplayImageKey = "InfinityIcon";
            this.telematicsService = telematicsService;
            this.settingsGovernor = serviceSettings;
            // Falls back to TelematicsSettings.Default when either the current settings or their
            // Telematics part is null, so the lines below never read from a null settings object.
            var telematicsSettings = this.settingsGovernor.Current?.Telematics ?? TelematicsSettings.Default;
            this.UserName = telematicsSettings.DefaultCredential?.User;
            // With no default credential stored, both the user name and the password start as
            // null.
            this.PasswordBox.Password = telematicsSettings.DefaultCredential?.GetNetworkCredential()?.Password;
            this.infinityProjectId = infinityProjectId;
        }

        public string BusyContent
        {
            get
            {
                return this.busyContent;
            }
            set
            {
                if (this.busyContent == value)
                {
                    return;
                }
                this.busyContent = value;
                this.NotifyOfPropertyChange("BusyContent");
            }
        }

        public string ErrorMessage
        {
            get
            {
                return this.errorMessage;
            }
            set
            {
                // Uses string.Equals so that setting the same text, or null over null, raises no
                // notification.
                if (string.Equals(value, this.errorMessage))
                {
                    return;
                }
                this.errorMessage = value;
                this.NotifyOfPropertyChange("ErrorMessage");
                // HasErrors is derived from ErrorMessage, so its change is announced here; a
                // whitespace-only message counts as no error.
                this.NotifyOfPropertyChange("HasErrors");
            }
        }

        public bool HasErrors
        {
            get
            {
                return !string.IsNullOrWhiteSpace(this.ErrorMessage);
            }
        }

        public bool IsBusy
        {
            get
            {
                return this.isBusy;
            }
            set
            {
                if (this.isBusy == value)
                {
                    return;
                }
                this.isBusy = value;
                this.NotifyOfPropertyChange("IsBusy");
            }
        }

        public PasswordBox PasswordBox
        {
            get
            {
                return this.passwordBox;
            }
        }

        public string UserName
        {
            get
            {
                return this.userName;
            }
            set
            {
                if (string.Equals(value, this.userName))
                {
                    return;
                }
                this.userName = value;
                this.NotifyOfPropertyChange("UserName");
            }
        }

        /// <summary>
        /// Closes the screen with the argument true; Login also calls this to close after a
        /// successful save.
        /// </summary>
        public void Cancel()
        {
            this.CloseScreen(true);
        }

        /// <summary>
        /// Runs the login, then persists the credential, then closes; the settings are written only
        /// if LoginAsync completes without throwing.
        /// </summary>
        public async void Login()
        {
            try
            {
                this.IsBusy = true;
                this.BusyContent = Resources.Telematics_Progress_LogginIn;
                await this.telematicsService.LoginAsync(this.userName, this.PasswordBox.Password, CancellationToken.None);
                // The credential stores the password from SecurePassword rather than the plain
                // string passed to LoginAsync.
                var credentialInfo = new NetworkCredentialInfo { User = this.UserName };
                credentialInfo.SetPassword(this.PasswordBox.SecurePassword);
                // The settings are changed on a writable copy and take effect only through Update,
                // keyed by project id so a later login for the same project replaces its entry.
                var settings = this.settingsGovernor.GetWritableSettings();
                settings.Telematics.ProjectCredentials.AddOrUpdate(this.infinityProjectId, credentialInfo);
                this.settingsGovernor.Update(settings);
                this.Cancel();
            }
            catch (TelematicsException exception)
            {
                this.ErrorMessage = Resources.Telematics_Error_WrongCredentials;
                Logger.Error(exception);
            }
            catch (Exception exception)
            {
                this.ErrorMessage = Resources.Telematics_Error_Unexpected;
                Logger.Error(exception);
            }
            finally
            {
                // Runs on success and on every caught failure, so the busy indicator and its text
                // are always cleared once the attempt ends.
                this.IsBusy = false;
                this.BusyContent = string.Empty;
            }
        }
    }
}
