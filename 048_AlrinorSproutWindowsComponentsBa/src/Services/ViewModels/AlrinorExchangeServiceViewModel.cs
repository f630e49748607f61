/*
 * Backs a backstage panel for signing in to the exchange service, holding the user's name,
 * password box and the remember and connect-on-startup flags. Settings are read once at
 * construction and written back through the settings governor, either straight from a property
 * setter or after each connect attempt. Connecting runs on a background task through the shared
 * connection manager, while the password box is read and cleared on the UI thread. The Can* guards
 * and user detail properties all depend on the manager's IsConnected, so Refresh re-evaluates them
 * after a connect or disconnect.
 */
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Caliburn.Micro;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Web;
using Alrinor.Sprout.Windows.Components.Backstage.Properties;
using Alrinor.Sprout.Windows.UserControls.TaskDialog;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Session;

namespace Alrinor.Sprout.Windows.Components.Backstage.Services.ViewModels
{
    /// <summary>
    /// Backstage service item whose state is split between its own fields, the settings object and
    /// the connection manager; the password lives only in the view's PasswordBox, never in a field.
    /// </summary>
    public sealed class AlrinorExchangeServiceViewModel : ServiceItem
    {
        #region Fields

        private readonly AlrinorExchangeConnectionManager connectionManager;
        /// <summary>
        /// Obtained via Clone from the current settings, or from AlrinorExchangeSettings.Default
        /// when none are stored. Edits reach storage only once assigned to writable settings and
        /// passed to Update.
        /// </summary>
        private readonly IAlrinorExchangeSettings settings;
        private readonly ISettingGovernor<ServiceSettings> settingsGovernor;
        /// <summary>
        /// Raw stored flag; the public ConnectOnStartup getter also requires RememberCredentials.
        /// </summary>
        private bool connectOnStartup;
        /// <summary>
        /// Null until OnViewAttached runs, so CanConnect stays false before the view exists.
        /// </summary>
        private PasswordBox passwordBox;
        private bool rememberCredentials;
        private string userName;

        #endregion

        #region Constructors

        public AlrinorExchangeServiceViewModel()
        {
            // Construction fails outright without an active session.
            if (SessionManager.Instance.ActiveSession == null)
            {
                throw new ActiveSessionRequiredException();
            }

            this.DisplayImageKey = "Backstage.AlrinorExchange.Image"; // NOT TRANSLATED
            this.DisplayName = Resources.AlrinorExchangeServiceViewModel_Name;

            this.settingsGovernor = SettingGovernor.Get<ServiceSettings>();
            this.settings = (this.settingsGovernor.Current.AlrinorExchange ?? AlrinorExchangeSettings.Default).Clone();

            this.connectionManager = AlrinorExchangeConnectionManager.Instance;
            this.userName = this.settings.Username;
            this.rememberCredentials = this.settings.RememberCredentials;
            this.connectOnStartup = this.settings.ConnectOnStartup;

            // Uses only stored values, so the startup connect can run before any view is attached.
            if (this.connectOnStartup)
            {
                this.TryConnectOnStartup();
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// All four conditions must hold. For example, when disconnected with user "a" and an empty
        /// password box, the result is false.
        /// </summary>
        public bool CanConnect
        {
            get
            {
                if (this.connectionManager.IsConnected)
                    return false;

                if (this.passwordBox == null)
                    return false;

                if (string.IsNullOrEmpty(this.passwordBox.Password))
                    return false;

                if (string.IsNullOrEmpty(this.userName))
                    return false;

                return true;
            }
        }

        /// <summary>
        /// Connecting on startup needs a stored password, which exists only when credentials are
        /// remembered.
        /// </summary>
        public bool CanConnectOnStartup => this.RememberCredentials;

        public bool CanDisconnect => this.connectionManager.IsConnected;

        /// <summary>
        /// Credentials are locked while a connection is open.
        /// </summary>
        public bool CanEdit => !this.connectionManager.IsConnected;

        public string ConnectionStatus
        {
            get
            {
                if (this.connectionManager.IsConnected)
                    return Resources.AlrinorExchange_Connected;

                return Resources.AlrinorExchange_NotConnected;
            }
        }

        /// <summary>
        /// The getter ANDs both flags, so a stored true reads as false while RememberCredentials is
        /// off. The field keeps true, so switching remember back on shows it again. The setter
        /// persists at once.
        /// </summary>
        public bool ConnectOnStartup
        {
            get
            {
                return this.RememberCredentials && this.connectOnStartup;
            }
            set
            {
                if (!Equals(this.connectOnStartup, value))
                {
                    this.connectOnStartup = value;
                    this.settings.ConnectOnStartup = value;

                    var updateSettings = this.settingsGovernor.GetWritableSettings();

                    updateSettings.AlrinorExchange = this.settings;
                    this.settingsGovernor.Update(updateSettings);
                    this.NotifyOfPropertyChange("ConnectOnStartup");
                }
            }
        }

        /// <summary>
        /// Email, FirstName, LastName and PhoneNr all read the connected client's user and fall
        /// back to an empty string when disconnected.
        /// </summary>
        public string Email
        {
            get
            {
                if (this.connectionManager.IsConnected)
                {
                    return this.connectionManager.AlrinorExchangeClient.User.Email;
                }

                return string.Empty;
            }
        }

        public string FirstName
        {
            get
            {
                if (this.connectionManager.IsConnected)
                {
                    return this.connectionManager.AlrinorExchangeClient.User.FirstName;
                }
                return string.Empty;
            }
        }

        public string LastName
        {
            get
            {
                if (this.connectionManager.IsConnected)
                {
                    return this.connectionManager.AlrinorExchangeClient.User.LastName;
                }

                return string.Empty;
            }
        }

        public string PhoneNr
        {
            get
            {
                if (this.connectionManager.IsConnected)
                {
                    return this.connectionManager.AlrinorExchangeClient.User.PhoneNr;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Turning this off nulls the stored password. Turning it on encrypts the current password
        /// box contents. Both then persist immediately.
        /// </summary>
        public bool RememberCredentials
        {
            get
            {
                return this.rememberCredentials;
            }
            set
            {
                if (!Equals(this.rememberCredentials, value))
                {
                    this.rememberCredentials = value;
                    this.settings.RememberCredentials = this.rememberCredentials;

                    if (!value)
                    {
                        this.settings.EncryptedPassword = null;
                    }
                    else
                    {
                        this.settings.EncryptedPassword = this.passwordBox.Password.NaiveEncryptPassword();
                    }

                    var updateSettings = this.settingsGovernor.GetWritableSettings();

                    updateSettings.AlrinorExchange = this.settings;
                    this.settingsGovernor.Update(updateSettings);

                    this.NotifyOfPropertyChange("RememberCredentials");
                    // ConnectOnStartup and CanConnectOnStartup are derived from this flag, so
                    // their bindings are notified too.
                    this.NotifyOfPropertyChange("ConnectOnStartup");
                    this.NotifyOfPropertyChange("CanConnectOnStartup");
                }
            }
        }

        /// <summary>
        /// Not persisted here; UpdateSettings saves it after a connect attempt. CanConnect is
        /// re-raised because it checks the name.
        /// </summary>
        public string UserName
        {
            get
            {
                return this.userName;
            }
            set
            {
                if (!Equals(this.userName, value))
                {
                    this.userName = value;
                    this.NotifyOfPropertyChange("UserName");
                    this.NotifyOfPropertyChange("CanConnect");
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns silently when the guard fails. The connect runs on the task pool, and exceptions
        /// go to the logging continuation.
        /// </summary>
        public void Connect()
        {
            if (this.CanConnect == false)
                return;

            Task.Factory
                    .StartNew(this.ConnectInternal)
                    .ContinueWithErrorLogging();
        }

        public void Disconnect()
        {
            if (this.CanDisconnect == false)
                return;

            this.connectionManager.Disconnect();
            // Refresh raises change notifications for all properties, updating the Can* guards,
            // status and user details together.
            this.Refresh();
        }

        /// <summary>
        /// The cast assumes the attached view is an AlrinorExchangeServiceView. A remembered
        /// password is decrypted back into the box.
        /// </summary>
        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);

            var vAlrinorExchangeServiceView = (Views.AlrinorExchangeServiceView)view;
            this.passwordBox = vAlrinorExchangeServiceView.Password;

            if (this.rememberCredentials)
            {
                this.passwordBox.Password = this.settings.EncryptedPassword.NaiveDecryptPassword();
            }

            // CanConnect depends on the box's contents, so each change re-raises it.
            this.passwordBox.PasswordChanged += this.OnPasswordChanged;
        }

        private void ConnectInternal()
        {
            string password = null;
            // The PasswordBox must be read on the UI thread. The captured value is used on the
            // next line.
            Execute.OnUIThread(() => password = this.passwordBox.Password);

            // The result has three states. False shows an error and clears the password, true
            // refreshes, and null does neither.
            bool? isConnected = this.connectionManager.TryConnect(this.userName, password);

            if (isConnected == false)
            {
                TaskDialog.ShowError(Resources.AlrinorExchange_ConnectFailed);
                Execute.OnUIThread(() => this.passwordBox.Password = string.Empty);
            }
            else if (isConnected == true)
            {
                this.Refresh();
            }

            // Settings are saved after every attempt, whatever the outcome.
            Execute.OnUIThread(this.UpdateSettings);
        }

        private void OnPasswordChanged(object sender, RoutedEventArgs e)
        {
            this.NotifyOfPropertyChange("CanConnect");
        }

        /// <summary>
        /// Both a stored password and a username are required, otherwise nothing is attempted. The
        /// password comes from settings rather than the box.
        /// </summary>
        private void TryConnectOnStartup()
        {
            if (string.IsNullOrEmpty(this.settings.EncryptedPassword) || string.IsNullOrEmpty(this.userName))
                return;

            Task.Factory
                    .StartNew(() =>
                    {
                        var password = this.settings.EncryptedPassword.NaiveDecryptPassword();

                        var isConnected = this.connectionManager.TryConnect(this.userName, password);

                        // Only success refreshes. A null result produces neither a refresh nor an
                        // error.
                        if (isConnected == true)
                        {
                            this.Refresh();
                        }
                        else if (isConnected == false)
                        {
                            TaskDialog.ShowError(Resources.AlrinorExchange_ConnectFailed);
                        }
                    })
                    .ContinueWithErrorLogging();
        }

        /// <summary>
        /// Copies the current fields into the settings object and persists it. When credentials are
        /// not remembered, the stored password is left as is; the RememberCredentials setter has
        /// already nulled it on turn-off.
        /// </summary>
        private void UpdateSettings()
        {
            var updateSettings = this.settingsGovernor.GetWritableSettings();

            this.settings.Username = this.userName;
            this.settings.ConnectOnStartup = this.connectOnStartup;

            this.settings.RememberCredentials = this.rememberCredentials;

            if (this.rememberCredentials)
            {
                this.settings.EncryptedPassword = this.passwordBox.Password
                                                                  .NaiveEncryptPassword();
            }

            updateSettings.AlrinorExchange = this.settings;

            this.settingsGovernor.Update(updateSettings);
        }

        #endregion
    }
}
