/*
 * Wraps a stored network credential as bindable user name and password properties for a backstage
 * service entry. Each setter writes the new value into the credential. It then puts the credential
 * into writable service settings, commits them through the settings governor and raises a full
 * property refresh. Connect reads the same credential, asks an exported client to log on, and
 * turns the outcome into a localized connection status string.
 */
using System;
using System.Security;



using Caliburn.Micro;

using Alrinor.Sprout.Core.Modularity;
using ServiceProvider = Alrinor.Sprout.Core.Modularity.ServiceProvider;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Service.Contracts.Bricsys247;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Backstage.Services.ViewModels
{
    public sealed class Bricsys247ServiceViewModel : ServiceItem
    {
        #region variables

        /// <summary>
        /// Holds the user and password; when null, the property getters return null and the setters
        /// do nothing.
        /// </summary>
        private readonly INetworkCredentialInfo networkCredentialInfo;

        private readonly ISettingGovernor<ServiceSettings> settingsGovernor;

        private string connectionResult;
        public string ConnectionResult
        {
            get{ return this.connectionResult; }
            private set
            {
                // Only stores the text; change notification is raised separately in
                // RefreshConnectionStatus.
                if (value != connectionResult)
                { 
                    this.connectionResult = value;
                }
            }
        }

        #endregion

        #region ServiceItem

        public bool HasPassword
        {
            // False both when no credential is available and when the password has zero length.
            get { return Password != null && Password.Length > 0; }
        }

        public SecureString Password
        {
            get 
            {
                if (this.networkCredentialInfo == null)
                    return null;

                var retval = this.networkCredentialInfo.GetNetworkCredential();

                if (retval == null)
                    return null;
                
                return retval.SecurePassword;                
            }
            set
            {
                if (null == networkCredentialInfo)
                {
                    return;
                }

                // Compares references only, so a different SecureString instance holding the same
                // characters still triggers a save.
                if (ReferenceEquals(value, Password))
                {
                    return;
                }

                networkCredentialInfo.SetPassword(value);

                this.SaveAndNotify();
            }
        }

        public string UserName
        {
            get
            {
                if (null != networkCredentialInfo)
                {
                    return networkCredentialInfo.User;
                }

                return null;
            }

            set
            {
                if (null == this.networkCredentialInfo)
                {
                    return;
                }

                // An unchanged name skips the settings write and the refresh.
                if (string.Equals(this.networkCredentialInfo.User, value))
                {
                    return;
                }

                this.networkCredentialInfo.User = value;

                this.SaveAndNotify();
            }
        }

        #endregion

        #region Connect - Connect to  BricsysNow 24/7

        public async void Connect()
        {
            bool service_available=false;
            // An empty user or password skips the logon and leaves service_available false, so the
            // status reads not connected.
            if (string.IsNullOrEmpty(this.networkCredentialInfo.User) || string.IsNullOrEmpty(this.networkCredentialInfo.GetNetworkCredential().Password)) { }
            else
            {            
                var client = ServiceProvider.Current.GetExport<IBricsys247Client>().Value;
                // When the export yields no client, the flag stays false.
                if (client != null)
                {
                    service_available= await client.TryLogon(networkCredentialInfo.User, networkCredentialInfo.GetNetworkCredential().Password);
                    RefreshConnectionStatus(service_available);
                }
            }
            // Runs on every path that reaches it, so a skipped logon also sets a status.
            RefreshConnectionStatus(service_available);
        }
        #endregion

        #region Utilities
        private void RefreshConnectionStatus(bool isServiceAvailable)
        {
            // The status text comes from the localized resources.
            ConnectionResult = isServiceAvailable ? Properties.Resources.Bricsys247_ConnectionResult_Connected : Properties.Resources.Bricsys247_ConnectionResult_NotConnected;                
            // Raised explicitly because the private setter does not notify.
            this.NotifyOfPropertyChange(() => this.ConnectionResult);
        }
        private void SaveAndNotify()
        {
            var serviceSettings = this.settingsGovernor.GetWritableSettings();
            // Assigns the credential object itself into the settings before Update commits them.
            serviceSettings.Bricsys247 = this.networkCredentialInfo;

            this.settingsGovernor.Update(serviceSettings);

            // Notifies every bound property, so HasPassword, UserName and Password re-read the
            // credential.
            this.Refresh();
        }
        #endregion
    }
}
