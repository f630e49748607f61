/*
 * Holds the infrastructure settings form: URLs and flags read from configuration entries, plus
 * endpoint URLs computed from a host. Construction sets defaults and then applies matching
 * entries. InitializeUrls must run after that, because it derives the host from FrontendUrl.
 * Validate adds model-level errors for a missing frontend URL, a missing NTRIP caster host or
 * port, and a host that contains a slash or colon. The error texts come from the localizer found
 * in the validation context's services.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Frontend.Utils;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models.Settings
{
    public class SystemSettingsInfrastructureViewModel : IValidatableObject
    {
        public string FrontendUrl { get; set; }

        public bool BackendApiEnabled { get; set; }
        public string BackendApiUrl { get; set; }

        public string MobileEndpointUrl { get; set; }

        public string SbcHttpApiUrl { get; set; }

        public bool MobileEndpointEnabled { get; set; }

        public bool SbcHttpApiEnabled { get; set; }

        public string[] XposUrlsTemplates { get; private set; }

        public string NtripCasterHostName { get; set; }

        public int? NtripCasterPort { get; set; }

        public string XposPublicServerUrl { get; set; }
        public string XposPrivateServerUrl { get; set; }
        public bool XposAutoconfiguration { get; set; }

        [RegularExpression("^[^:\\/]*$",
            ErrorMessage = "IDS_CONFIGURATION_VIEW_ERROR_HOSTNAME")]
        public string ReportingHostName { get; set; }

        /// <summary>
        /// Only these two strings get non-null defaults. NtripCasterPort and NtripCasterHostName
        /// stay null until an entry supplies them, and Validate reports them if they are still
        /// missing.
        /// </summary>
        public SystemSettingsInfrastructureViewModel()
        {
            FrontendUrl = "";
            ReportingHostName = "";
        }

        public SystemSettingsInfrastructureViewModel(ConfigurationEntity[] entities)
            : this()
        {
            if (entities == null)
            {
                return;
            }

            InitInfrastructureViewModel(entities);
        }

        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            // GetRequiredService throws if no IStringLocalizer is registered in the context's
            // services. The results carry no member names, so they show as errors for the whole
            // model, not next to a field.
            var lang = validationContext.GetRequiredService<IStringLocalizer>();

            if (String.IsNullOrEmpty(FrontendUrl))
            {
                yield return new ValidationResult(lang.Raw("IDS_CONFIGURATION_VIEW_FRONTEND_URL_NOVALUE_ERROR"));
            }

            if (String.IsNullOrEmpty(NtripCasterHostName))
            {
                yield return new ValidationResult(lang.Raw("IDS_CONFIGURATION_VIEW_NTRIPCASTERHOSTNAME_NOVALUE_ERROR"));
            }

            if (NtripCasterPort == null)
            {
                yield return new ValidationResult(lang.Raw("IDS_CONFIGURATION_VIEW_NTRIPCASTERPORT_NOVALUE_ERROR"));
            }

            if (!String.IsNullOrEmpty(NtripCasterHostName) || NtripCasterPort != null)
            {
                // Not port, IP address
                // Should be anything, but not containing / and :
                if ( !String.IsNullOrEmpty(NtripCasterHostName) && (NtripCasterHostName.IndexOf('/') > -1 || NtripCasterHostName.IndexOf(':') > -1))
                {
                    yield return new ValidationResult(lang.Raw("IDS_CONFIGURATION_VIEW_NTRIPCASTERHOSTNAME_FORMAT_ERROR"));
                }
            }
        }

        private void InitInfrastructureViewModel(ConfigurationEntity[] entities)
        {
            foreach (var entity in entities)
            {
                switch (entity.Key)
                {
                    case "ReportingUrl":
                        {
                            ReportingHostName = entity.Value;
                            break;
                        }

                    case "FrontendUrl":
                        {
                            FrontendUrl = entity.Value;
                            break;
                        }

                    case "BackendApiEnabled":
                        {
                            // bool.Parse throws for null or for any text other than true or false
                            // in any case. A bad value here stops the remaining entries from being
                            // read.
                            BackendApiEnabled = bool.Parse(entity.Value);
                            break;
                        }

                    case "MobileEndpointEnabled":
                        {
                            MobileEndpointEnabled = bool.Parse(entity.Value);
                            break;
                        }

                    case "SbcApiEndpointEnabled":
                        {
                            // Unlike the two flags above, TryParse turns a missing or malformed
                            // value into false instead of throwing.
                            bool.TryParse(entity.Value, out bool v);
                            SbcHttpApiEnabled = v;
                            break;
                        }

                    case "NtripCasterHostPort":
                        {
                            // An empty value, or one for which the parser returns null, leaves
                            // both host and port unset, and Validate then reports both as missing.
                            if (!String.IsNullOrEmpty(entity.Value))
                            {
                                var ntrip = NtripCasterSettingsParser.Parse(entity.Value);
                                if (ntrip != null)
                                {
                                    NtripCasterHostName = ntrip.HostName;
                                    NtripCasterPort = ntrip.PortNo;
                                }
                            }
                            break;
                        }

                    case "XposAutoconfigServerUrl":
                        {
                            // Although the key names a URL, autoconfiguration is turned on only by
                            // the text "true" in any case.
                            XposAutoconfiguration = "true".Equals(entity.Value, StringComparison.OrdinalIgnoreCase);
                            break;
                        }

                    case "XposPublicServerUrl":
                        {
                            XposPublicServerUrl = entity.Value;
                            break;
                        }

                    case "XposPrivateServerUrl":
                        {
                            XposPrivateServerUrl = entity.Value;
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Call this after the entries constructor. The host comes from FrontendUrl when it parses
        /// as an absolute URI, otherwise from the request. The flag passed to the URL builders is
        /// set when SSL is enabled globally or when FrontendUrl uses https.
        /// </summary>
        public void InitializeUrls(HttpContext context, string centralServerHostname, string[] xposPublicUrls)
        {
            string host;
            var isHttps = false;
            try
            {
                // new Uri throws for null, empty or relative text, which sends control to the
                // fallback below; in that case isHttps stays false.
                var determinedUri = new Uri(FrontendUrl);
                isHttps = determinedUri.Scheme == Uri.UriSchemeHttps;
                host = determinedUri.DnsSafeHost;
            }
            catch
            {
                // With no context, or with an empty request host, the host of the
                // proxy-to-frontend endpoint address is used instead.
                host = String.IsNullOrEmpty(context?.Request.Host.Host)
                    ? WcfSettings.ProxyToFrontendEndpointAddress.Host
                    : context.Request.Host.Host;
            }
            // Only the first URL of each returned list is kept, and adt normalizes it.
            MobileEndpointUrl = adt(WcfSettings.GetMobileEndpointUrls(host, Alrinor.Spider.BusinessCenter.Utils.SSLConfiguration.Instance.IsSslEnabled || isHttps)[0]);
            SbcHttpApiUrl = adt(WcfSettings.GetSbcHttpApiUrls(host, Alrinor.Spider.BusinessCenter.Utils.SSLConfiguration.Instance.IsSslEnabled || isHttps)[0]);

            // The backend API URL is derived from the central server host name alone, not from the
            // host found above.
            BackendApiUrl = WcfSettings.GetBackendApiUrl(centralServerHostname);

            var sortedXposPublicUrls = XposExtensions.SortXposUrls(context?.Request, xposPublicUrls);
            XposUrlsTemplates = sortedXposPublicUrls.Select(x => new UriBuilder(x) { Host = "localhost" }.ToString()).ToArray();
        }

        internal static string adt(string url) => new Uri(url).ToString();
    }
}
