/*
 * Asks a remote update service whether a newer product release exists. A caller builds the
 * detector with an http or https base address and then calls GetLatestUpdateInfoAsync. That call
 * fetches and caches the entitlement ID, sends it in a query with the process bitness, installed
 * version, a hash of the ID, UI language and product hierarchy, and parses the reply as XML. The
 * installed version is resolved once and reused. The outcome of the latest check stays in
 * LastProductUpdateInfo until the next check replaces it.
 */
namespace Alrinor.Sprout.Windows.Components.Update
{
    using Alrinor.Sprout.Branding;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using NLog;
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Reflection;
    using System.Security.Cryptography;
    using System.Text;
    using System.Threading.Tasks;
    using System.Xml;
    using System.Xml.Linq;

    public sealed class DMSProductUpdateDetector : IProductUpdateDetection
    {
        internal const string DescriptionElementName = "DESCRIPTION";
        internal const string DocIdElementName = "DOCID";
        internal const string MaintenanceElementName = "MAINTENANCE";
        internal const string MessageElementName = "MESSAGE";
        internal const string NotesIdElementName = "NOTESID";
        internal const string ReleasedElementName = "RELEASED";
        internal const string StatusElementName = "STATUS";
        internal const string VersionElementName = "VERSION";
        private static readonly NLog.Logger Logger;

        private static readonly string[] SupportedSchemas;

        private readonly Uri baseUri;

        /// <summary>
        /// Null until CurrentInstalledVersion is first read, then reused for every later read.
        /// </summary>
        private System.Version currentInstalledVersion;

        /// <summary>
        /// Stays null while retrieval returns null, so each check asks the licensing code again
        /// until it gets an ID.
        /// </summary>
        private string entitlementId;

        private IProductUpdateInfo lastProductUpdateInfo;

        public DMSProductUpdateDetector(Uri uri)
        {
            if (uri == null)
            {
                throw new ArgumentNullException("uri");
            }

            if (!SupportedSchemas.Contains(uri.Scheme))
            {
                throw new ArgumentException($"The uri '{uri.Scheme}' must be one of: {string.Join(@", ", SupportedSchemas)}");
            }

            this.baseUri = uri;
        }

        public System.Version CurrentInstalledVersion
        {
            get
            {
                if (this.currentInstalledVersion == null)
                {
                    // The assembly version is the fallback, and a non-empty "Version" app setting
                    // replaces it. If that setting cannot be parsed, the constructor throws, but
                    // the field already holds the assembly version, so later reads return that
                    // without parsing again.
                    this.currentInstalledVersion = Assembly.GetExecutingAssembly().GetName().Version;
                    var version = ConfigurationManager.AppSettings[@"Version"];

                    if (!string.IsNullOrEmpty(version))
                    {
                        Logger.Info("Logging from Dms Update 'CurrentInstalledVersion' get  -->  currentInstalledVersion={0},tempVersion2={1})", currentInstalledVersion, version);
                        this.currentInstalledVersion = new System.Version(version);
                    }
                }

                return this.currentInstalledVersion;
            }
        }

        public IProductUpdateInfo LastProductUpdateInfo
        {
            get
            {
                return this.lastProductUpdateInfo;
            }
        }

        public async Task<IProductUpdateInfo> GetLatestUpdateInfoAsync()
        {
            // The busy ticket is disposed when the block exits, whether the check returns or
            // throws.
            using(BusyManager.Instance.GetTicket(this.GetType(),"GetLatestUpdateInfoAsync"))
            {
                var eid = await this.GetEntitlementId();

                var xDocument = await this.CheckForUpdates(eid);

                if (xDocument?.Root == null)
                {
                    throw new XmlException("DMS Update Response was not Recognised: " + xDocument);
                }

                var productUpdateInfo = new ProductUpdateInfo(eid, this.CurrentInstalledVersion, xDocument);

                // A reply without update information resets the cached result to null, so the
                // property and the return value both read null, not a stale earlier result.
                if (productUpdateInfo.HasUpdateInformation)
                {
                    this.lastProductUpdateInfo = productUpdateInfo;
                }
                else
                {
                    Logger.Info("There is no Update Information available");
                    this.lastProductUpdateInfo = null;
                }

                return this.lastProductUpdateInfo;
            }
        }

        /// <summary>
        /// Requires at least 10 characters once dashes are removed, or Substring throws. For
        /// example "12345-67890-AB" gives "1234567890", which becomes "12345" + "today-8233" +
        /// "67890". The result is the 16-byte MD5 as 32 upper-case hex digits with no separators.
        /// </summary>
        internal static string CalcHash(string entitlementId)
        {
            // Build md5 hash from encoded entitlementId
            string textToHash = entitlementId.Replace(@"-", string.Empty).Substring(0, 10);

            // Text to hash: first 5 chars of the entitlement ID +
            // 'today-8233' + chars at the length 5-10 of the entitlement ID
            textToHash = string.Concat(textToHash.Substring(0, 5), @"today-8233", textToHash.Substring(5, 5));
            using (var md5 = MD5.Create())
            {
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(textToHash)))
                    .Replace(@"-", string.Empty);
            }
        }

        private async Task<XDocument> CheckForUpdates(string eid)
        {
            var uri = this.baseUri.Extend(@"Softcheck/DMSUpdateCheck.aspx", new Dictionary<string, string>
            {
                { @"eid", eid },
                { @"os", Environment.Is64BitProcess ?  @"x64" : "x86" },
                { @"version", this.CurrentInstalledVersion.ToString(3) },
                { @"hash", CalcHash(eid) },
                { "cc", CultureInfo.CurrentUICulture.TwoLetterISOLanguageName.ToUpperInvariant() },
                { @"product", Product.ProductHierarchy },
            });

            var request = WebRequest.Create(uri);

            try
            {
                using (var response = await request.GetResponseAsync())
                {
                    // Only the scheme, host and path are logged, so the entitlement ID and hash in
                    // the query stay out of the log.
                    Logger.Info(string.Format(@"Software update check requested from {0}", uri.GetLeftPart(UriPartial.Path)));

                    if (response == null)
                    {
                        throw new NullReferenceException(@"Software update check failed. Response is null");
                    }

                    using (var stream = response.GetResponseStream())
                    {
                        if (stream == null)
                        {
                            throw new WebException(@"Software update check failed. Response stream is null");
                        }

                        using (var reader = new StreamReader(stream))
                        {
                            var response2 = await reader.ReadToEndAsync();
                            Logger.Debug(string.Format(@"Software update check returned: {0}{0}{1}", Environment.NewLine, response2));
                            // A malformed body makes Parse throw XmlException, which passes
                            // straight to the caller because only WebException is caught below.
                            var xDocument = XDocument.Parse(response2);
                            return xDocument;
                        }
                    }
                }
            }
            catch (WebException e)
            {
                // The error is logged and then rethrown with its original stack, so the caller
                // still sees the failure.
                Logger.Warn(string.Format(@"Error checking DMS service {0}: {1}", this.baseUri, e.Message));
                throw;
            }
        }

        private async Task<string> GetEntitlementId()
        {
            if (this.entitlementId != null)
            {
                return this.entitlementId;
            }

            return this.entitlementId = await Product.Licensing.GetEntitlementIdAsync();
        }

        /// <summary>
        /// Runs before any instance is built, so SupportedSchemas is filled before the constructor
        /// checks the scheme.
        /// </summary>
        static DMSProductUpdateDetector()
        {
            Logger = LogManager.GetCurrentClassLogger();
            SupportedSchemas = new[] { "http", "https" };
        }
    }
}
