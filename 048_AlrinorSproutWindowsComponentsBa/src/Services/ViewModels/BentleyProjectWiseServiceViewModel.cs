/*
 * Edits and persists the connection settings for a ProjectWise web services gateway, and logs on
 * with them through the gateway client. The constructor takes a working copy of the stored
 * settings, and each property setter edits that copy. Persisted changes go through SaveAndNotify,
 * which logs off, marks the service as not connected, strips credentials in federated-identity
 * mode, writes the copy back through the settings governor and re-notifies the bindings. While
 * credentials are not remembered, the user name and password live only in fields; when they are
 * remembered, they are read from the stored credential. Connect validates its inputs, calls
 * TryLogon and reports the outcome, and the constructor may start a silent connect in the
 * background.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Security;
using System.Threading.Tasks;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Core.Modularity;
using ServiceProvider = Alrinor.Sprout.Core.Modularity.ServiceProvider;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Service.Contracts.BentleyWSG;
using Alrinor.Sprout.Windows.Components.Backstage.Properties;
using Alrinor.Sprout.Windows.UserControls.TaskDialog;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Backstage.Services.ViewModels
{
    /// <summary>
    /// Provides the model for the Bentley ProjectWise settings view.
    /// </summary>
    public sealed class BentleyProjectWiseServiceViewModel : ServiceItem
    {
        /// <summary>
        /// Working copy of the gateway settings that every setter edits; it reaches the store only
        /// when SaveAndNotify assigns it to writable settings. The reference is never null, but its
        /// Credentials can become null after a federated-mode save.
        /// </summary>
        private readonly IBentleyWebServicesGatewaySettings bentleyWebServicesGatewaySettings;
        private readonly ISettingGovernor<ServiceSettings> settingsGovernor;
        /// <summary>
        /// The constructor overwrites this through RefreshConnectionStatus, so the initial true is
        /// never observed.
        /// </summary>
        private bool isConnected = true;
        /// <summary>
        /// Null when no client export is found; Connect then returns without doing anything, and
        /// SaveAndNotify skips the logoff.
        /// </summary>
        private IBentleyWSGClient bentleyWSGClient;
        private bool isConnecting;
        /// <summary>
        /// In-memory password used while credentials are not remembered; cleared on deactivation
        /// and by a federated-mode save.
        /// </summary>
        private SecureString password;
        private string userName;
        /// <summary>
        /// Null means no explicit choice has been made, so the getter infers the value from stored
        /// data; SaveAndNotify resets it to null in federated mode.
        /// </summary>
        private bool? rememberCredentials;
        private string connectionResult;
        private readonly EnumViewModel authenticationMethods;

        /// <summary>
        /// Initializes a new instance of the <see cref="BentleyProjectWiseServiceViewModel"/> class.
        /// </summary>
        public BentleyProjectWiseServiceViewModel()
        {
            // The display name resource name doubles as the image key.
            DisplayImageKey = nameof(Resources.BentleyProjectWise_DisplayName);
            DisplayName = Resources.BentleyProjectWise_DisplayName;

            settingsGovernor = SettingGovernor.Get<ServiceSettings>();

            // Falls back to a fresh settings object when none is stored, so the rest of the class
            // never sees null settings.
            bentleyWebServicesGatewaySettings = (settingsGovernor.Current.BentleyWebServicesGateway ?? new BentleyWebServicesGatewaySettings())
                .CloneIfReadOnly();

            // Guarantees a credential object exists so the setters and TryConnectOnStartup can
            // read it without a null check.
            if (bentleyWebServicesGatewaySettings.Credentials == null)
            {
                bentleyWebServicesGatewaySettings.Credentials = new NetworkCredentialInfo();
            }

            authenticationMethods = new EnumViewModel(typeof(BentleyAuthenticationMethod), BentleyAuthenticationMethod.BentleyIMS);

            // The stored flag maps to the enum: true selects BentleyIMS, false selects
            // ProjectWise.
            var authMethod = bentleyWebServicesGatewaySettings.UseFederatedIdentity ? BentleyAuthenticationMethod.BentleyIMS : BentleyAuthenticationMethod.ProjectWise;
            AuthenticationMethods.SelectedItem = AuthenticationMethods.Values.First(c => (BentleyAuthenticationMethod)c.Value == authMethod);
            // Subscribing after the initial selection is set keeps that assignment from calling
            // the handler and triggering a save at construction.
            AuthenticationMethods.PropertyChanged += OnAuthenticationMethodsPropertyChanged;

            // Only the first exported client is used; with no export the client stays null.
            var bentleyWSGClientExport = ServiceProvider.Current.GetExports<IBentleyWSGClient>().FirstOrDefault();
            bentleyWSGClient = bentleyWSGClientExport == null ? null : bentleyWSGClientExport.Value;

            this.RefreshConnectionStatus(bentleyWSGClient?.IsLoggedIn ?? false);

            // Federated identity starts a connect even when the connect-on-startup flag is off.
            if (bentleyWebServicesGatewaySettings.ConnectOnStartup || bentleyWebServicesGatewaySettings?.UseFederatedIdentity == true)
            {
                this.TryConnectOnStartup();
            }
        }

        /// <summary>
        /// Gets the connection result string.
        /// </summary>
        public string ConnectionResult
        {
            get { return this.connectionResult; }
            // This setter raises no change notification; RefreshConnectionStatus raises it
            // explicitly.
            private set
            {
                this.connectionResult = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the service is currently connecting.
        /// </summary>
        public bool IsConnecting
        {
            get
            {
                return this.isConnecting;
            }

            set
            {
                this.isConnecting = value;
                this.NotifyOfPropertyChange();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether credentials should be remembered.
        /// </summary>
        public bool RememberCredentials
        {
            get
            {
                // An explicit user choice wins over anything stored.
                if (this.rememberCredentials.HasValue)
                {
                    return this.rememberCredentials.Value;
                }

                // Without a stored choice, the result is true only when both a user and an
                // encrypted password are stored; for example, a stored user with an empty password
                // yields false.
                object userNameInSettings = bentleyWebServicesGatewaySettings?.Credentials?.User;

                if (string.IsNullOrEmpty(userNameInSettings as string))
                {
                    return false;
                }

                object storedPassword = bentleyWebServicesGatewaySettings?.Credentials?.EncryptedPassword;

                return !string.IsNullOrEmpty(storedPassword as string);
            }

            set
            {
                this.rememberCredentials = value;

                // Turning the option off replaces the stored credential with an empty one,
                // dropping any saved user and password.
                if (!value)
                {
                    (this.bentleyWebServicesGatewaySettings as IBentleyWebServicesGatewaySettings).Credentials = new NetworkCredentialInfo();
                }
                else
                {
                    // Turning the option on copies the typed user name and password into storage;
                    // a null password clears the stored encrypted password.
                    if (this.NetworkCredentialInfo == null)
                    {
                        this.bentleyWebServicesGatewaySettings.Credentials = new NetworkCredentialInfo();
                    }

                    this.bentleyWebServicesGatewaySettings.Credentials.User = this.userName;

                    if (this.password != null)
                    {
                        this.bentleyWebServicesGatewaySettings.Credentials.SetPassword(this.password);
                    }
                    else
                    {
                        this.bentleyWebServicesGatewaySettings.Credentials.EncryptedPassword = null;
                    }
                }

                // Saves even when the value did not change, so toggling always logs off and resets
                // the status.
                this.SaveAndNotify();
                this.NotifyOfPropertyChange();
            }
        }

        /// <summary>
        /// Gets a value indicating whether the currently selected service can be started automatically.
        /// </summary>
        public bool CanConnectOnStartup
        {
            // Connecting on startup is offered only with remembered credentials and ProjectWise
            // authentication.
            get { return this.RememberCredentials && this.CanEnterCredentials; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the service should be started automatically.
        /// </summary>
        public bool ConnectOnStartup
        {
            get
            {
                // A stored flag of true still reads as false while credentials are not remembered.
                if (!this.bentleyWebServicesGatewaySettings.ConnectOnStartup)
                {
                    return false;
                }

                return this.RememberCredentials;
            }
            set
            {
                // Saves only on an actual change, so setting the same value does not log off.
                if (this.bentleyWebServicesGatewaySettings != null && this.bentleyWebServicesGatewaySettings.ConnectOnStartup != value)
                {
                    bentleyWebServicesGatewaySettings.ConnectOnStartup = value;
                    this.SaveAndNotify();
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the service is connecting or connected.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                return this.isConnected;
            }

            set
            {
                this.isConnected = value;
                this.NotifyOfPropertyChange();
            }
        }

        /// <summary>
        /// Gets a value indicating whether a password has been stored.
        /// </summary>
        public bool HasPassword => this.Password?.Length > 0;

        /// <summary>
        /// Gets or sets the stored password.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA3028", Justification = "SecureString is the preferred way of storing passwords in the UI.")]
        public SecureString Password
        {
            get
            {
                // While not remembering, this returns the typed value; otherwise it returns the
                // password recovered from the stored credential.
                if (!this.RememberCredentials)
                {
                    return this.password;
                }

                if (this.NetworkCredentialInfo == null)
                {
                    return null;
                }

                var secureString = this.NetworkCredentialInfo.GetNetworkCredential()?.SecurePassword;

                return (SecureString)secureString;
            }
            set
            {
                // The typed value is always kept, so Connect can use it even when it is not
                // stored.
                this.password = value;

                SecureString securePassword;

                // When not remembering, the stored password is driven to null, which clears any
                // previously saved encrypted password.
                if (this.RememberCredentials)
                {
                    securePassword = value;
                }
                else
                {
                    securePassword = null;
                }

                if (this.NetworkCredentialInfo == null)
                {
                    this.bentleyWebServicesGatewaySettings.Credentials = new NetworkCredentialInfo();
                }

                SecureString oldSecureString = (SecureString)this.NetworkCredentialInfo.GetNetworkCredential()?.SecurePassword;

                // SecureString does not override Equals, so this compares instances rather than
                // characters; if they differ, the store is updated and saved.
                if (!Equals(oldSecureString, securePassword))
                {
                    if (securePassword != null)
                    {
                        this.NetworkCredentialInfo.SetPassword(securePassword);
                    }
                    else
                    {
                        this.NetworkCredentialInfo.EncryptedPassword = null;
                    }

                    this.SaveAndNotify();
                }

                // Notification is raised even when nothing was saved, so the bound password box
                // re-reads the value.
                this.NotifyOfPropertyChange(nameof(this.Password));
            }
        }

        /// <summary>
        /// Gets or sets the URL of the Bentley ProjectWise/IMS service.
        /// </summary>
        public string Url
        {
            get
            {
                return this.bentleyWebServicesGatewaySettings?.Url;
            }

            set
            {
                // string.Equals is ordinal and treats two nulls as equal, so clearing an empty URL
                // again does not save.
                if (this.bentleyWebServicesGatewaySettings != null && !string.Equals(this.bentleyWebServicesGatewaySettings.Url, value))
                {
                    this.bentleyWebServicesGatewaySettings.Url = value;
                    this.SaveAndNotify();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether Bentley IMS or Bentley ProjectWise native authentication
        /// should be used.
        /// </summary>
        public BentleyAuthenticationMethod SelectedAuthenticationMethod
        {
            get
            {
                return this.bentleyWebServicesGatewaySettings?.UseFederatedIdentity == true ? BentleyAuthenticationMethod.BentleyIMS : BentleyAuthenticationMethod.ProjectWise;
            }
            set
            {
                // Setting the current method is a no-op; a change flips the federated flag and
                // saves.
                var val = value == BentleyAuthenticationMethod.BentleyIMS;

                if (this.bentleyWebServicesGatewaySettings == null || this.bentleyWebServicesGatewaySettings.UseFederatedIdentity == val)
                {
                    return;
                }

                this.bentleyWebServicesGatewaySettings.UseFederatedIdentity = value == BentleyAuthenticationMethod.BentleyIMS;
                this.SaveAndNotify();
            }
        }

        /// <summary>
        /// Gets a value indicating whether the build in login options should be displayed.
        /// </summary>
        public bool CanEnterCredentials => this.SelectedAuthenticationMethod != BentleyAuthenticationMethod.BentleyIMS;

        /// <summary>
        /// Gets the <see cref="EnumViewModel"/> that contains the authentication methods.
        /// </summary>
        public EnumViewModel AuthenticationMethods => authenticationMethods;

        /// <summary>
        /// Gets or sets the user name of the Bentley ProjectWise user.
        /// </summary>
        public string UserName
        {
            get
            {
                // While remembering, the stored user is the source of truth; otherwise the typed
                // field is used.
                if (this.RememberCredentials)
                {
                    var networkCredentialInfo = this.NetworkCredentialInfo;

                    if (networkCredentialInfo != null)
                    {
                        return networkCredentialInfo.User;
                    }

                    return null;
                }

                return this.userName;
            }
            set
            {
                this.userName = value;

                // The stored user follows the typed value only while remembering; otherwise it is
                // set to null. For example, when not remembering and the stored user is already
                // null, nothing is saved.
                string storedUserName = this.RememberCredentials ? value : null;

                if (this.NetworkCredentialInfo == null)
                {
                    this.bentleyWebServicesGatewaySettings.Credentials = new NetworkCredentialInfo();
                }

                if (!string.Equals(this.NetworkCredentialInfo.User, storedUserName))
                {
                    this.NetworkCredentialInfo.User = storedUserName;
                    this.SaveAndNotify();
                }
            }
        }

        /// <summary>
        /// This can be null after a federated-mode save cleared the credentials; the setters
        /// recreate it before use.
        /// </summary>
        private INetworkCredentialInfo NetworkCredentialInfo => this.bentleyWebServicesGatewaySettings.Credentials;

        /// <summary>
        /// Try logging on to Bentley ProjectWise.
        /// </summary>
        public void Connect()
        {
            // Calls the overload that shows errors to the user.
            this.Connect(true);
        }

        /// <summary>
        /// Try logging on to Bentley ProjectWise.
        /// </summary>
        /// <param name="showErrors">Show any errors to the user.</param>
        public async void Connect(bool showErrors = true)
        {
            // Each precondition failure returns silently: a URL is always required, and a user
            // name and password are also required unless federated identity is used.
            if (string.IsNullOrEmpty(this.bentleyWebServicesGatewaySettings.Url))
            {
                return;
            }

            if ((string.IsNullOrEmpty(this.UserName) || this.Password == null) && !this.bentleyWebServicesGatewaySettings.UseFederatedIdentity)
            {
                return;
            }

            if (this.bentleyWSGClient == null)
            {
                return;
            }

            // Shows the connecting state and marks the service as disconnected while the logon is
            // pending.
            this.RefreshConnectionStatus(false, true);

            var result =
                await
                    this.bentleyWSGClient.TryLogon(
                        this.bentleyWebServicesGatewaySettings.Url,
                        this.UserName,
                        this.Password,
                        this.bentleyWebServicesGatewaySettings.UseFederatedIdentity,
                        default);

            // The result flag alone decides the connected state and the status text.
            this.RefreshConnectionStatus(result.Result);

            // Errors are shown only when requested; startup connects pass false, so their failures
            // stay silent.
            if (result.HasErrors & showErrors)
            {
                string errorMessage;

                // Native ProjectWise failures always show the generic login message; a federated
                // failure shows the client's own message when one is provided.
                if (!this.bentleyWebServicesGatewaySettings.UseFederatedIdentity || string.IsNullOrEmpty(result.ErrorMessage))
                {
                    errorMessage = Resources.Backstage_Bentley_AuthenticateLoginMessage;
                }
                else
                {
                    errorMessage = result.ErrorMessage;
                }

                TaskDialog.ShowError(errorMessage);
            }
        }

        /// <inheritdoc/>
        protected override void OnActivate()
        {
            base.OnActivate();

            // Each activation re-reads the client's login state.
            this.RefreshConnectionStatus(this.bentleyWSGClient?.IsLoggedIn == true);
        }

        /// <inheritdoc/>
        protected override void OnDeactivate(bool close)
        {
            base.OnDeactivate(close);
            // Credentials that were typed but not remembered do not outlive the view.
            this.userName = null;
            this.password = null;
        }

        private void RefreshConnectionStatus(bool isServiceAvailable, bool isConnecting = false)
        {
            // isConnecting is true only from the call at the start of Connect; every other caller
            // clears it.
            this.IsConnecting = isConnecting;
            this.IsConnected = isServiceAvailable;
            this.ConnectionResult = isServiceAvailable ? Resources.BentleyProjectWise_ConnectionResult_Connected : Resources.BentleyProjectWise_ConnectionResult_NotConnected;
            // Raised explicitly because the ConnectionResult setter does not notify.
            this.NotifyOfPropertyChange(nameof(this.ConnectionResult));
        }

        private void SaveAndNotify()
        {
            // Any settings change ends the current session, so the next logon uses the new values.
            if (this.bentleyWSGClient != null)
            {
                this.bentleyWSGClient.TryLogoff();
            }

            this.RefreshConnectionStatus(false);

            // Federated identity needs no stored credentials, so it wipes the user name, password,
            // stored credential and startup flag, and resets the remember choice to inference.
            if (this.bentleyWebServicesGatewaySettings.UseFederatedIdentity)
            {
                this.userName = null;
                this.password = null;
                this.bentleyWebServicesGatewaySettings.Credentials = null;
                this.bentleyWebServicesGatewaySettings.ConnectOnStartup = false;
                this.rememberCredentials = null;
            }

            // The whole working copy replaces the gateway section of writable settings before
            // Update applies it.
            var settings = this.settingsGovernor.GetWritableSettings();
            settings.BentleyWebServicesGateway = this.bentleyWebServicesGatewaySettings;
            this.settingsGovernor.Update(settings);

            // Refreshing re-notifies all bindings, so derived values such as CanEnterCredentials
            // and CanConnectOnStartup are re-read.
            this.Refresh();
        }

        private void TryConnectOnStartup()
        {
            string passwordInSettings = this.NetworkCredentialInfo?.EncryptedPassword;

            // In ProjectWise mode, a stored password and user are both required; federated mode
            // skips these checks.
            if (string.IsNullOrEmpty(passwordInSettings) && this.bentleyWebServicesGatewaySettings?.UseFederatedIdentity == false)
            {
                return;
            }

            string userNameInSettings = this.NetworkCredentialInfo?.User;

            if (string.IsNullOrEmpty(userNameInSettings) && this.bentleyWebServicesGatewaySettings?.UseFederatedIdentity == false)
            {
                return;
            }

            // Runs on a background task with errors hidden from the user; failures are passed to
            // error logging.
            Task.Factory.StartNew(() => this.Connect(false)).ContinueWithErrorLogging();
        }

        private void OnAuthenticationMethodsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any property change on the enum view model lands here, but only a selection that
            // differs from the stored flag saves.
            var val = (BentleyAuthenticationMethod)this.AuthenticationMethods.SelectedItem?.Value == BentleyAuthenticationMethod.BentleyIMS;

            if (this.bentleyWebServicesGatewaySettings == null || this.bentleyWebServicesGatewaySettings.UseFederatedIdentity == val)
            {
                return;
            }

            this.bentleyWebServicesGatewaySettings.UseFederatedIdentity = val;
            this.SaveAndNotify();
        }
    }
}
