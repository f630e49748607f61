using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Session;
using NLog;
using System;
using System.Net;

namespace Alrinor.Sprout.Service.Clients
{
    /// <summary>
    /// Extension to the built-in proxy functionality
    /// This only avoids using the system wide configurations from machine.config and relies on an external settings.
    /// </summary>
    public class AlrinorProxy : IWebProxy, IWeakEventListener<ISettingsChangedEventArgs<UserSettings>>, IWeakEventListener<SessionActivatedEventArgs>
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private IProxySettings settings;

        /// <summary>
        /// Gets or sets the credentials that will be used to authenticate the sender with the Internet resource that this request is sending data to.
        /// </summary>
        public ICredentials Credentials
        {
            get
            {
                if (settings != null)
                {
                    // Explicit proxy credentials are returned only when a proxy is in use and a
                    // user name is set; otherwise fall through to the system or no credentials.
                    if (settings.UseProxy && !string.IsNullOrWhiteSpace((settings.ProxyCredentials as INetworkCredentialInfo)?.User))
                    {
                        return settings.ProxyCredentials.GetNetworkCredential();
                    }

                    // With the system proxy, the current process credentials are sent; with
                    // neither mode on, no credentials are supplied.
                    return settings.UseSystemProxy
                        ? CredentialCache.DefaultCredentials : null;
                }

                return null;
            }

            // Setter is ignored: credentials always come from the settings, so anything assigned
            // by a caller is dropped.
            set { }
        }

        /// <summary>
        /// Returns a <see cref="Uri"/> object that specifies the proxy server that the request should communicate with.
        /// </summary>
        /// <param name="destination">A System.Uri object that specifies the address of the Internet resource that the request is sending data to.</param>
        public Uri GetProxy(Uri destination)
        {
            if (settings?.UseProxy == true || settings?.UseSystemProxy == true)
            {
                // The system proxy takes precedence when both flags are set.
                if (settings.UseSystemProxy)
                {
                    return WebRequest.GetSystemWebProxy().GetProxy(destination);
                }

                if (Uri.TryCreate($"http://{settings.ProxyHostName}:{settings.ProxyPort}", UriKind.Absolute, out Uri proxy))
                {
                    return proxy;
                }

                Logger.Debug($"Create proxy: {settings.ProxyHostName}:{settings.ProxyPort}");
            }

            // Returning null sends the request directly.
            return null;
        }

        /// <summary>
        /// Indicates that the proxy should not be used for the specified host.
        /// </summary>
        /// <param name="host">The System.Uri of the host to check for proxy use.</param>
        public bool IsBypassed(Uri host)
        {
            if (settings?.UseSystemProxy == true)
            {
                return WebRequest.GetSystemWebProxy().IsBypassed(host);
            }
            // A manually configured proxy has no bypass list, so every host goes through it.
            return false;
        }

        void IWeakEventListener<ISettingsChangedEventArgs<UserSettings>>.Listen(
            object sender,
            ISettingsChangedEventArgs<UserSettings> message)
        {
            // A null settings object or null proxy settings clear the proxy, so requests go
            // direct.
            settings = message.NewSettings?.ProxySettings;
        }

        void IWeakEventListener<SessionActivatedEventArgs>.Listen(object sender, SessionActivatedEventArgs message)
        {
            // On session activation, switch to listening for user settings changes and load the
            // current proxy settings.
            var settingsGovernor = SettingGovernor.Get<UserSettings>();
            settingsGovernor.EventAggregator.Subscribe(this);
            settings = settingsGovernor.Current?.ProxySettings;
            // Unsubscribing from the session means this setup runs once per instance.
            SessionManager.Instance.EventAggregator.Unsubscribe(this);
        }
    }
}
