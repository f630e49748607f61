/*
 * Keeps one SmartNet client per SmartNet provider name and logs it in on demand. A caller names a
 * provider and gets back either a cached client context or a new one. If that client is not
 * already logged in, the provider's stored settings are read and an endpoint is found by probing a
 * fixed sequence of candidate addresses against the server's status call. The login is then
 * attempted, and its outcome is recorded on the context. The context dictionary lives in the
 * single lazily created instance, so every caller of Instance sees the same clients and login
 * state.
 */
namespace Alrinor.Sprout.Windows.Components {
    using System;
    using System.Collections.Generic;
    using NLog;
    using RestSharp;
    using System.Configuration;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Dom;
    using System.Reflection;

    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Service.Clients.SmartNet;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Dom.Persistence.Settings;

    public sealed class SmartNetConnectionManager {
        #region Fields

        /// <summary>
        /// Lazy&lt;T&gt; with its default mode builds the manager once, on the first read of
        /// Instance, even when threads race to read it.
        /// </summary>
        private static readonly Lazy<SmartNetConnectionManager> InstanceField = new Lazy<SmartNetConnectionManager>(() => new SmartNetConnectionManager());

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Only names in this set ever get a client context, and the lookup ignores case.
        /// </summary>
        private static readonly HashSet<string> SmartNetClientNames = new HashSet<string>(new[] { Alrinor.Sprout.Dom.Gnss.GNSSDataProvider.SmartNet, Alrinor.Sprout.Dom.Gnss.GNSSDataProvider.SmartNetOnPremise }, StringComparer.InvariantCultureIgnoreCase);

        /// <summary>
        /// Keyed by the provider name as the caller spelled it, with the default case-sensitive
        /// comparer, so two spellings differing only in case get separate contexts.
        /// </summary>
        private readonly Dictionary<string, SmartNetClientContext> smartNetClients;
        #endregion Fields

        #region Public Members
        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>
        /// The instance.
        /// </value>
        public static SmartNetConnectionManager Instance {
            get { return InstanceField.Value; }
        }



        /// <summary>
        /// Tries the connect.
        /// </summary>
        /// <returns></returns>
        /// <summary>
        /// Tells whether the provider is one of the SmartNet providers this manager serves.
        /// </summary>
        public bool CheckIsSmartNet(string gnssDataProvider) {
            return gnssDataProvider != null && SmartNetClientNames.Contains(gnssDataProvider);
        }

        /// <summary>
        /// A client that is already logged in is reused without a new login, and its LoginResult is
        /// set to true. Otherwise the provider's settings are loaded and a fresh login is
        /// attempted. It returns false for names that are not SmartNet providers.
        /// </summary>
        public bool TryConnect(string gnssDataProvider) {
            SmartNetClientContext smartNetClientContext;
            if (TryGetSmartNetClientContext(gnssDataProvider, out smartNetClientContext)) {
                if (smartNetClientContext.SmartNetClient.IsLoggedIn) {
                    smartNetClientContext.LoginResult = true;
                    return true;
                } else if (TryConnect(smartNetClientContext, GetSmartNetSettings(gnssDataProvider))) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Tries the get smart net client context.
        /// </summary>
        /// <param name="gnssDataProvider">The gnss data provider.</param>
        /// <param name="smartNetClientContext">The smart net client context.</param>
        /// <returns></returns>
        public bool TryGetSmartNetClientContext(string gnssDataProvider, out SmartNetClientContext smartNetClientContext) {
            // The out value is null on every false path except a stored null entry.
            smartNetClientContext = null;
            if (string.IsNullOrEmpty(gnssDataProvider)) {
                return false;
            }
            if (SmartNetClientNames.Contains(gnssDataProvider)) {
                if (smartNetClients.TryGetValue(gnssDataProvider, out smartNetClientContext)) {
                    return smartNetClientContext != null;
                }
                // The client is given this assembly's version as a string, a new RestClient and
                // the provider name. The context is cached at once, before any login, so later
                // calls reuse it whether or not a login ever succeeds.
                smartNetClientContext = new SmartNetClientContext(gnssDataProvider, new SmartNetClient(typeof(SmartNetConnectionManager).Assembly.GetName().Version.ToString(), new RestClient(), gnssDataProvider));
                smartNetClients.Add(gnssDataProvider, smartNetClientContext);
            } else {
                return false;
            }
            return smartNetClientContext != null;
        }
        #endregion


        #region HelperMethods

        /// <summary>
        /// Gets the smart net URI.
        /// </summary>
        /// <param name="baseAddress">The base address.</param>
        /// <returns></returns>
        internal static Uri GetSmartNetUri(string baseAddress, SmartNetClient smartnetClient) {
            // Both locals are read by the local functions when those functions run, so they must
            // be assigned before the first _buildUri call.
            Uri serviceUri = null;
            string versionPath = null;

            // A candidate counts as reachable only when the server status call returns without
            // errors.
            bool checkServerStatus(Uri baseUri) {
                var status = smartnetClient.GetServerStatus(baseUri);
                return status.HasErrors == false;
            }

            Uri _buildUri(string scheme, int port, string subPath) {
                // An address not given as http is never tried over plain http, where the login would send the password.
                if (scheme == Uri.UriSchemeHttp && serviceUri.Scheme != Uri.UriSchemeHttp) {
                    return null;
                }
                var _builder = new UriBuilder(serviceUri);
                _builder.Scheme = scheme;
                _builder.Port = port;
                // The sub-path is appended to whatever path the configured address already has, so
                // a base address without a trailing slash runs straight into the sub-path.
                _builder.Path += subPath;
                if (string.IsNullOrEmpty(versionPath) == false) {
                    // versionning
                    _builder.Path = _builder.Path + "VERSION_SEPARATOR" + versionPath;
                }
                if (checkServerStatus(_builder.Uri)) {
                    return _builder.Uri;
                }
                else {
                    return null;
                }
            }

            if (string.IsNullOrEmpty(baseAddress)) {
                return null;
            }

            // This is null when the key is absent from the application config, and it then counts
            // the same as an empty value.
            versionPath = ConfigurationManager.AppSettings["Smartnet.UseVersioningPath"];

            try {
                // Addresses that already carry http or https are parsed as written, and any other
                // address is given an https prefix. A malformed address is logged and yields null
                // instead of throwing.
                if (baseAddress.StartsWith("http:", StringComparison.OrdinalIgnoreCase)) {
                    serviceUri = new Uri(baseAddress);
                } else if (baseAddress.StartsWith("https:", StringComparison.OrdinalIgnoreCase)) {
                    serviceUri = new Uri(baseAddress);
                } else {
                    serviceUri = new Uri("https:" + baseAddress);
                }
            }
            catch (Exception ex) {
                Logger.Error(ex);
                return null;
            }

            // Candidates are probed in order, and the first one that passes is returned:
            // api/versions on 443, then on 80, then the default sub-path on 443 and on 80, then
            // the bare address on port 8030 over https and then over http. For an https address,
            // every http candidate returns null without a request.
            Uri result = null;
            var _versionsParam = "api/versions";
            result = _buildUri(Uri.UriSchemeHttps, 443, _versionsParam);
            if (result != null) {
                return result;
            }
            result = _buildUri(Uri.UriSchemeHttp, 80, _versionsParam);
            if (result != null) {
                return result;
            }
            // The default sub-path candidates are tried only when no versioning path is
            // configured.
            if (string.IsNullOrEmpty(versionPath)) {
                // no versionning
                var _defaultParam = "SUBPATH_PLACEHOLDER";
                result = _buildUri(Uri.UriSchemeHttps, 443, _defaultParam);
                if (result != null) {
                    return result;
                }
                result = _buildUri(Uri.UriSchemeHttp, 80, _defaultParam);
                if (result != null) {
                    return result;
                }
            }
            result = _buildUri(Uri.UriSchemeHttps, 8030, string.Empty);
            if (result != null) {
                return result;
            }
            result = _buildUri(Uri.UriSchemeHttp, 8030, string.Empty);
            if (result != null) {
                return result;
            }
            return null;
        }

        /// <summary>
        /// Gets the smartnet settings.
        /// </summary>
        /// <param name="gnssDataProvider">The GNSS data provider.</param>
        /// <returns></returns>
        private static ISmartNetSettings GetSmartNetSettings(object gnssDataProvider) {
            // It maps the two provider names to their settings sections with exact, case-sensitive
            // string comparisons. Any other spelling gets null, which the login step then treats
            // as missing credentials.
            var serviceSettings = SettingGovernor.Get<Alrinor.Sprout.Dom.Persistence.Settings.ServiceSettings>();
            if ((string)gnssDataProvider == "SmartNet") {
                return serviceSettings.Current.SmartNet;
            } else if ((string)gnssDataProvider == "SmartNetOnPremise") {
                return serviceSettings.Current.SmartNetOnPremise;
            }
            return null;
        }

        /// <summary>
        /// Tries to connect to smartnet service.
        /// </summary>
        /// <param name="smartNetClientContext">The smart net client context.</param>
        /// <param name="smartNetSettings">The smart net settings.</param>
        /// <returns></returns>
        private static bool TryConnect(object smartNetClientContext, object smartNetSettings) {
            if (smartNetClientContext == null) {
                return false;
            }

            var context = (SmartNetClientContext)smartNetClientContext;
            var settings = (ISmartNetSettings)smartNetSettings;

            string smartNetUsername = null;
            if (settings != null) {
                smartNetUsername = settings.Username;
            }
            // When settings is null the username stays null, so the check stops before it reads
            // settings.EncryptedPassword.
            if (string.IsNullOrEmpty(smartNetUsername) || settings.EncryptedPassword == null || settings.ServiceUri == null) {
                // LoginResult becomes false rather than staying null, which records that an
                // attempt was made and failed before any network call.
                context.LoginResult = false;
                return false;
            }

            Uri smartNetUri = GetSmartNetUri(settings.ServiceUri, context.SmartNetClient);
            if (smartNetUri == null) {
                Logger.Error("Unknown SmartNet Service", settings.ServiceUri);
                context.LoginResult = false;
                return false;
            }

            // The stored password is decrypted only here, right before the login, and the login
            // outcome is stored on the shared context as well as returned.
            context.LoginResult = context.SmartNetClient.Login(smartNetUri, settings.Username, StringUtils.NaiveDecryptPassword(settings.EncryptedPassword));
            return context.LoginResult.Value;
        }

        #endregion


        #region Overrides

        /// <summary>
        /// Initializes a new instance of the <see cref="SmartNetConnectionManager"/> class.
        /// </summary>
        public SmartNetConnectionManager() {
            this.smartNetClients = new Dictionary<string, SmartNetClientContext>();
        }

        #endregion Overrides

        /// <summary>
        /// SmartNetClientContext Class
        /// </summary>
        #region Types

        public class SmartNetClientContext {

            #region Fields


            private readonly string gnssDataProvider;
            private bool? loginResult;
            private readonly SmartNetClient smartNetClient;

            #endregion Fields

            #region Overrides

            /// <summary>
            /// Initializes a new instance of the <see cref="SmartNetClientContext"/> class.
            /// </summary>
            /// <param name="gnssDataProvider">The gnss data provider.</param>
            /// <param name="smartNetClient">The smart net client.</param>
            /// <exception cref="System.ArgumentException">Data provider is null&#xD;&#xA;or&#xD;&#xA;smart net client is null</exception>
            /// <exception cref="System.ArgumentNullException">smartNetClient</exception>
            public SmartNetClientContext(string gnssDataProvider, SmartNetClient smartNetClient) {
                // A null or empty provider name and a null client are both rejected, so every
                // context has both set for its whole life.
                if (string.IsNullOrEmpty(gnssDataProvider)) {
                    throw new ArgumentException("Empty value");
                }
                if (smartNetClient == null) {
                    throw new ArgumentNullException("smartNetClient");
                }
                this.gnssDataProvider = gnssDataProvider;
                this.smartNetClient = smartNetClient;
            }
            #endregion Overrides

            /// <summary>
            /// Gets the GNSS data provider.
            /// </summary>
            /// <value>
            /// The GNSS data provider.
            /// </value>
            public string GNSSDataProvider {
                get { return this.gnssDataProvider; }
            }
            /// <summary>
            /// Gets or sets the login result.
            /// </summary>
            /// <value>
            /// The login result.
            /// </value>
            public bool? LoginResult {
                get { return this.loginResult; }
                set { this.loginResult = value; }
            }
            /// <summary>
            /// Gets the smart net client.
            /// </summary>
            /// <value>
            /// The smart net client.
            /// </value>
            public SmartNetClient SmartNetClient {
                get { return this.smartNetClient; }
            }
        }

        #endregion Types

    }
}
