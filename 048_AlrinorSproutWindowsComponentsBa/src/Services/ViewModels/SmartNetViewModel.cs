/*
 * Backs a settings page for a SmartNet correction service, letting the user pick a listed server
 * or type an address, enter credentials and test the connection. The constructor works on a cloned
 * copy of the stored SmartNet settings. Every edit to server, address, user name or password is
 * written back into that copy and pushed to the settings governor by UpdateSettings. Password
 * edits are debounced through a one-shot timer, and the server list and connection test run on
 * background tasks. The view must be attached before any setter that reaches UpdateSettings runs,
 * because that method reads the password box.
 */
#region Using Directives

using Caliburn.Micro;

using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Service.Clients.SmartNet;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.UserControls.TaskDialog;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Session;

using NLog;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

using ServiceResources = Alrinor.Sprout.Windows.Components.Backstage.Properties.Resources;

#endregion

namespace Alrinor.Sprout.Windows.Components.Backstage.Services.ViewModels
{
    public class SmartNetViewModel : ServiceItem
    {
        #region Privates

        private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Sentinel entry for manual entry. It is always the first item in Servers, and selecting
        /// it makes the Address field visible.
        /// </summary>
        private static readonly SmartNetServerInfo ManualServer = new SmartNetServerInfo { Label = ServiceResources.SmartNet_EnterManually };

        private readonly Timer timer;
        private string? address;
        private string? connectionResult;
        private string? gnssVRSLicenseResult;
        private bool isConnecting;
        private PasswordBox? passwordBox;
        private string? rinexLicenseResult;
        private string? savedAddress;
        private SmartNetServerInfo? selectedServer;
        private ISmartNetSettings? settings;
        private Lazy<SmartNetClient?> smartNetClient;
        private string? userName;

        private readonly BindableCollection<SmartNetServerInfo> servers;

        private readonly ISettingGovernor<ServiceSettings> settingsGovernor;

        #endregion

        #region Constructors

        public SmartNetViewModel()
        {
            this.servers = new BindableCollection<SmartNetServerInfo>();
            // Created disabled: a due time and period of -1 ms never fire until OnPasswordChanged
            // arms it.
            this.timer = new Timer(this.OnTimerElapsed, null, TimeSpan.FromMilliseconds(-1), TimeSpan.FromMilliseconds(-1));
            // The client is resolved once, on first use. If the lookup returns null, that null is
            // cached for the life of this view model.
            this.smartNetClient = new Lazy<SmartNetClient?>(this.GetSmartNetClientContext);
            this.settingsGovernor = SettingGovernor.Get<ServiceSettings>();

            if (SessionManager.Instance.ActiveSession is null)
            {
                // Runs after the fields above are set, so a missing session fails construction
                // before any settings are read.
                throw new ActiveSessionRequiredException();
            }

            this.DisplayImageKey = "network-icon.png";
            this.DisplayName = ServiceResources.ServiceName_Name_SmartNet;

            var s = this.SettingsGovernor.Current.SmartNet;
            // Editing a clone keeps the governor's current settings untouched until
            // UpdateSmartNetSettings pushes them.
            this.Settings = Utility.CloneFactoryExtensions.Clone(s ?? SmartNetSettings.Default);
        }

        #endregion

        #region Properties

        public string? Address
        {
            get => this.address;
            set
            {
                if (!string.Equals(this.address, value))
                {
                    this.address = value;
                    this.NotifyOfPropertyChange(nameof(this.Address));
                    this.UpdateSettings();
                }
            }
        }

        public string? ConnectionResult
        {
            get => this.connectionResult;
            set
            {
                if (string.Equals(value, this.connectionResult))
                {
                    return;
                }

                this.connectionResult = value;
                this.NotifyOfPropertyChange(nameof(this.ConnectionResult));
            }
        }

        public string? GNSSVRSLicenseResult
        {
            get => this.gnssVRSLicenseResult;
            set
            {
                if (Equals(this.gnssVRSLicenseResult, value))
                {
                    return;
                }

                this.gnssVRSLicenseResult = value;
                this.NotifyOfPropertyChange(nameof(this.GNSSVRSLicenseResult));
            }
        }

        /// <summary>
        /// Compares against the shared ManualServer instance, so only the sentinel itself shows the
        /// address box.
        /// </summary>
        public bool IsAddressVisible => this.selectedServer == ManualServer;

        public bool IsConnecting
        {
            get => this.isConnecting;
            set
            {
                this.isConnecting = value;
                this.NotifyOfPropertyChange(nameof(this.IsConnecting));
            }
        }

        public string? RinexLicenseResult
        {
            get => this.rinexLicenseResult;
            set
            {
                if (Equals(this.rinexLicenseResult, value))
                {
                    return;
                }

                this.rinexLicenseResult = value;
                this.NotifyOfPropertyChange(nameof(this.RinexLicenseResult));
            }
        }

        public SmartNetServerInfo? SelectedServer
        {
            get => this.selectedServer;
            set
            {
                if (Equals(this.selectedServer, value))
                {
                    return;
                }

                this.selectedServer = value;
                this.NotifyOfPropertyChange(nameof(this.SelectedServer));
                // Webpage and IsAddressVisible are both derived from the selection, so they are
                // refreshed with it.
                this.NotifyOfPropertyChange(nameof(this.Webpage));
                this.NotifyOfPropertyChange(nameof(this.IsAddressVisible));
                this.UpdateSettings();
            }
        }

        public BindableCollection<SmartNetServerInfo> Servers => this.servers;

        public string? UserName
        {
            get => this.userName;
            set
            {
                if (string.Equals(this.userName, value))
                {
                    return;
                }
                this.userName = value;
                this.NotifyOfPropertyChange(nameof(this.UserName));
                this.UpdateSettings();
            }
        }

        public string? Webpage
        {
            get
            {
                var selectedServer = this.SelectedServer;

                return selectedServer is null ? null : selectedServer.Webpage_Promotion;
            }
        }

        protected internal ISmartNetSettings? Settings
        {
            get => this.settings;
            set
            {
                if (ReferenceEquals(this.settings, value))
                {
                    return;
                }
                this.settings = value;

                // Copies the stored values straight into the fields, with no change notification
                // and no UpdateSettings call, so loading settings never writes them back.
                this.userName = this.settings!.Username;
                this.savedAddress = this.settings.ServiceUri;
            }
        }

        protected internal ISettingGovernor<ServiceSettings> SettingsGovernor => this.settingsGovernor;

        protected virtual string GnssDataProvider => "GarrolorSmartNetCorrection";

        #endregion
        #region Methods

        public void NavigateToWebpage()
        {
            if (string.IsNullOrEmpty(this.Webpage))
            {
                return;
            }

            try
            {
                _ = Process.Start(this.Webpage);
            }
            catch (Exception ex)
            {
                // Covers any exception from Process.Start opening the URL. The failure is logged
                // and shown to the user rather than rethrown.
                Logger.Error(ex, Properties.Resources.GarrolorContentProgram_FailedToOpenContent_NavigationFailed + this.Webpage);
                _ = TaskDialog.ShowError(string.Format(CultureInfo.CurrentCulture, Properties.Resources.GarrolorContentProgram_FailedToNavigateToUrl, this.Webpage));
            }
        }

        public void TestConnection()
        {
            _ = Task.Factory.StartNew(this.RunConnectionTest).ContinueWithErrorLogging();
        }

        /// <summary>
        /// Blocks on the asynchronous call. It is reached only from LoadServers, which already runs
        /// on a background task.
        /// </summary>
        protected virtual List<SmartNetServerInfo> GetGetSmartNetServers() => SmartNetClient.GetSmartNetServers().Result;

        protected override void OnInitialize()
        {
            base.OnInitialize();

            _ = Task.Factory.StartNew(this.LoadServers).ContinueWithErrorLogging();
        }

        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);

            // The view must expose a PasswordBox property. The dynamic access throws at runtime if
            // it does not.
            this.passwordBox = (PasswordBox)((dynamic)view).PasswordBox;

            if (this.settings!.EncryptedPassword is not null)
            {
                // Fills the box before the handler is attached below, so loading the stored
                // password does not arm the timer or write settings.
                this.passwordBox.Password = this.settings.EncryptedPassword.NaiveDecryptPassword();
            }

            this.passwordBox!.PasswordChanged += this.OnPasswordChanged;
        }

        protected virtual void UpdateSmartNetSettings()
        {
            // The edited settings object itself is stored into a writable copy and pushed, so
            // later edits keep changing the same instance.
            this.settings!.UpdateRequired = true;

            var serviceSettings = this.SettingsGovernor.GetWritableSettings();

            serviceSettings.SmartNet = this.settings;
            this.SettingsGovernor.Update(serviceSettings);
        }

        private SmartNetClient? GetSmartNetClientContext()
        {
            // With an empty provider key there is no lookup, and the view model behaves as if no
            // client exists.
            if (string.IsNullOrEmpty(this.GnssDataProvider))
            {
                return null;
            }

            if (SmartNetConnectionManager.Instance.TryGetSmartNetClientContext(this.GnssDataProvider, out var smartNetClientContext))
            {
                return smartNetClientContext.SmartNetClient;
            }

            return null;
        }

        /// <summary>
        /// Each keystroke pushes the one-shot timer back to 0.5 s. Typing five characters 0.1 s
        /// apart causes a single UpdateSettings call 0.5 s after the last one.
        /// </summary>
        private void OnPasswordChanged(object sender, RoutedEventArgs e) => this.timer.Change(TimeSpan.FromSeconds(0.5), TimeSpan.FromMilliseconds(-1));

        private void UpdateSettings()
        {
            // The manual sentinel is stored with no name. Otherwise the selected server's label is
            // kept, or null when nothing is selected.
            this.settings!.Name = this.selectedServer == ManualServer ? null : this.selectedServer?.Label;
            this.settings.Username = this.userName?.Trim();

            // For example, choosing a listed server with Address "h" stores "h" even if text
            // remains in the manual field, while the sentinel stores whatever was typed.
            if (this.IsAddressVisible)
            {
                this.savedAddress = this.address ?? string.Empty;
            }
            else
            {
                this.savedAddress = this.selectedServer?.Address ?? string.Empty;
            }

            this.settings.ServiceUri = this.savedAddress.Trim();
            // An empty password box clears the stored password instead of saving an empty
            // encrypted value.
            this.settings.EncryptedPassword = !this.passwordBox!.Password.IsNullOrEmpty() ? this.passwordBox.Password.Trim().NaiveEncryptPassword() : null;

            this.UpdateSmartNetSettings();

            var smartNetClient = this.smartNetClient.Value;
            if (smartNetClient is null)
            {
                return;
            }

            // After every settings change the existing client, if one was found, is logged out.
            smartNetClient.Logout();
        }

        /// <summary>
        /// Timer callbacks run on a thread-pool thread, and UpdateSettings reads the password box,
        /// so it is marshalled to the UI thread.
        /// </summary>
        private void OnTimerElapsed(object s) => Execute.OnUIThread(this.UpdateSettings);

        private void RunConnectionTest()
        {
            this.IsConnecting = true;

            // Settings are flushed from the current inputs before testing, so the test uses what
            // is on screen even if the debounce timer has not fired yet.
            Execute.OnUIThread(this.UpdateSettings);

            // Both failure paths clear the licence texts and reset IsConnecting, so a previous
            // success is not left on screen.
            if (this.smartNetClient.Value is null)
            {
                this.RinexLicenseResult = string.Empty;
                this.GNSSVRSLicenseResult = string.Empty;
                this.ConnectionResult = ServiceResources.SmartNetViewModel_TestConnection_Failed;
                this.IsConnecting = false;
                return;
            }

            this.smartNetClient.Value.Logout();

            if (!SmartNetConnectionManager.Instance.TryConnect(this.GnssDataProvider))
            {
                this.RinexLicenseResult = string.Empty;
                this.GNSSVRSLicenseResult = string.Empty;
                this.ConnectionResult = ServiceResources.SmartNetViewModel_TestConnection_Failed;
                this.IsConnecting = false;

                return;
            }

            this.ConnectionResult = ServiceResources.SmartNetViewModel_TestConnection_Success;

            var smartNetUserStatus = this.smartNetClient.Value.GetUserStatus();

            // A null status or result counts as no subscription, so the invalid message is shown
            // rather than an error.
            this.RinexLicenseResult = smartNetUserStatus?.Result?.HasRinexDataSubscription == true ? ServiceResources.SmartNetViewModel_TestConnection_RinexLicenseValid : ServiceResources.SmartNetViewModel_TestConnection_RinexLicenseInvalid;
            this.GNSSVRSLicenseResult = smartNetUserStatus?.Result?.HasVirtualRinexSubscription == true ? ServiceResources.SmartNetViewModel_TestConnection_GNSSVRSLicenseValid : ServiceResources.SmartNetViewModel_TestConnection_GNSSVRSLicenseInvalid;
            this.IsConnecting = false;
        }

        private void LoadServers()
        {
            // The sentinel goes first, so it heads the list even when fetching servers returns
            // null.
            this.Servers.Add(ManualServer);

            var smartNetServers = this.GetGetSmartNetServers();

            if (smartNetServers is not null)
            {
                this.Servers.AddRange(smartNetServers);
            }

            // The stored address picks the server. When nothing matches, for example a stored
            // address that no listed server has, the sentinel is chosen and the address is shown
            // for editing.
            this.selectedServer = this.Servers.FirstOrDefault(s => string.Equals(s.Address, this.savedAddress));

            if (this.selectedServer is null)
            {
                // Fields are set directly, bypassing the setters, so loading does not call
                // UpdateSettings. That method would persist settings and needs an attached
                // password box.
                this.selectedServer = ManualServer;
                this.address = this.savedAddress;
            }

            // Raised by hand because the fields above were assigned without their setters.
            this.NotifyOfPropertyChange(nameof(this.SelectedServer));
            this.NotifyOfPropertyChange(nameof(this.Webpage));
            this.NotifyOfPropertyChange(nameof(this.Address));
            this.NotifyOfPropertyChange(nameof(this.IsAddressVisible));
        }
        #endregion
    }
}
