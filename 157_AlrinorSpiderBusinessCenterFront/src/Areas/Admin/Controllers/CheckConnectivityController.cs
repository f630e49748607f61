/*
 * Runs on-demand connectivity probes for the admin area and returns each outcome as JSON. Some
 * checks defer to ApiRepository with the caller's SessionToken. Others open their own HTTP or raw
 * TCP connections to the target. The probes that reach the proxy host first resolve it from the
 * stored "FrontendUrl" setting through GetProxyHostNameInfos. Nearly every probe catches all
 * exceptions and turns them into a negative result, so a failing target yields false or Invalid
 * rather than an error response.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Frontend.Models;
using Alrinor.Spider.BusinessCenter.Utils;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using Alrinor.Spider.BusinessCenter.Core.GlobalUtils;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Alrinor.Spider.BusinessCenter.Frontend.Filters;
using Alrinor.Spider.BusinessCenter.Frontend.Utils;


namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.Admin.Controllers
{
    [Authorize]
    public sealed class CheckConnectivityController : SbcAdminControllerBase
    {
        /// <summary>
        /// Checks if the reporting hostname provided is actually an SBC, by querying an specific endpoint
        /// </summary>
        [HttpPost]
        public ActionResult CheckSpiderConnectionLogServer([FromBody] CheckConnectivityViewModel model)
        {
            var hostName = model.Hostname;

            // Three outcomes: a blank hostname gives NotUsed, a true answer from the repository
            // gives Ok, and a false answer or any exception gives Invalid.
            CheckConnectivityResult result;
            if (string.IsNullOrWhiteSpace(hostName))
            {
                result = CheckConnectivityResult.NotUsed;
            }
            else
            {
                try
                {
                    result = ApiRepository.CheckReportingApi(hostName, SessionToken)  ? CheckConnectivityResult.Ok : CheckConnectivityResult.Invalid;
                }
                catch
                {
                    result = CheckConnectivityResult.Invalid;
                }
            }

            return Json(result);
        }

        [HttpPost]
        [CheckSessionToken]
        [DoNotValidateLicense]
        [IgnoreAntiforgeryToken]
        public JsonResult GetSystemInfo()
        {
            // The panel info is pushed into Application.UpdateClmStatus before the response is
            // built, so the stored CLM status changes on every call as well as being returned.
            var clmInfo = ApiRepository.GetSystemPanelInfo(SessionToken, Request.IsHttps);
            Application.UpdateClmStatus(clmInfo.ClmInfo);
            // liveViewDetails becomes null when the backend sends none. SubscriptionsStatus is
            // read without a null check, so its absence throws out of this action.
            return Json(new
            {
                liveViewDetails = clmInfo.LiveViewDetails != null
                    ? new LiveViewSiteStatusInfoViewModel
                    {
                        FixedSiteLowerboundThreshold = clmInfo.LiveViewDetails.FixedSitesLowerboundThreshold,
                        FixedSiteUpperboundThreshold = clmInfo.LiveViewDetails.FixedSitesUpperboundThreshold,
                        FixedSitePercentage = clmInfo.LiveViewDetails.FixedSitePercentage
                    }
                    : null,
                subscriptions = new
                {
                    inconsistentCount = clmInfo.SubscriptionsStatus.InconsistentCount
                },
                regions = new
                {
                    activeRegionsStatus = clmInfo.SubscriptionsStatus.RegionStatus,
                    inactiveRegionsStatus = clmInfo.SubscriptionsStatus.RegionCount,
                },
                clm = clmInfo.ClmInfo,
                externalServerConnectionstatus = clmInfo.ExternalConnectionStatus
            });
        }

        [HttpPost]
        public async Task<ActionResult> CheckMobileDeviceApi()
        {
            bool isAvailable;
            try
            {
                // Resolving the host is inside the try, but GetProxyHostNameInfos already falls
                // back to the request host instead of throwing.
                var (proxyHostname, isHttps) = GetProxyHostNameInfos();
                isAvailable = await CheckMobileEndpointIsOpen(proxyHostname, isHttps);
            }
            catch
            {
                isAvailable = false;
            }

            return Json(isAvailable);
        }


        [HttpPost]
        public async Task<ActionResult> CheckSbcHttpApi()
        {
            CheckConnectivityResult isAvailable;
            try
            {
                var (proxyHostname, isHttps) = GetProxyHostNameInfos();
                isAvailable = await CheckSbcApiEndpointIsOpen(proxyHostname, isHttps);
            }
            catch
            {
                isAvailable = CheckConnectivityResult.Invalid;
            }

            return Json(isAvailable);
        }

        [HttpPost]
        public ActionResult CheckBackendApi()
        {
            bool isAvailable;
            try
            {
                isAvailable = ApiRepository.CheckBackendApi(SessionToken);
            }
            catch
            {
                isAvailable = false;
            }

            return Json(isAvailable);
        }


        [HttpPost]
        [Authorize(Roles = "MasterAdmin, SupportViewer, DistributionChannelAdministrator, DealerAdministrator, Operator")]
        public async Task<ActionResult> CheckNtripCaster([FromBody] CheckConnectivityViewModel model)
        {
            // No try here: CheckNtripConnectivity catches its own failures and returns NotUsed or
            // Invalid.
            var isAvailable = await CheckNtripConnectivity(model.Hostname, model.Port);

            return Json(isAvailable);
        }

        [HttpPost]
        [Authorize(Roles = "MasterAdmin, SupportViewer, Operator")]
        public async Task<ActionResult> CheckFrontendUrl([FromBody] CheckConnectivityViewModel model)
        {
            bool isAvailable;
            try
            {
                // CheckFrontendUrlIsAccessible already maps exceptions to false, so this catch
                // only covers a model that cannot be read.
                isAvailable = await CheckFrontendUrlIsAccessible(model.Hostname);
            }
            catch
            {
                isAvailable = false;
            }

            return Json(isAvailable);
        }

        [HttpPost]
        [Authorize(Roles = "MasterAdmin, SupportViewer, Operator")]
        public async Task<ActionResult> CheckSso([FromBody] CheckSsoConnectivityViewModel model)
        {
            // Append a trailing slash in order to have HttpClient to use the last url part as a directory instead of a file.
            if (!model.AuthorityUrl.EndsWith("/", StringComparison.OrdinalIgnoreCase))
            {
                model.AuthorityUrl += "/";
            }

            try
            {
                using (var client = new HttpClient())
                {

                    var response = await client.GetAsync(model.AuthorityUrl + ".well-known/openid-configuration");
                    // Any 2xx answer for the OpenID discovery document counts as available; the
                    // body is not inspected.
                    var isAvailable = response.IsSuccessStatusCode;
                    return Json(isAvailable);
                }
            }
            catch
            {
                return Json(false);
            }
        }

        /// <summary>
        /// Probes the frontend status page under the given base URL. Any 2xx gives true. Any other
        /// status, or any exception such as a malformed URL or an unreachable host, gives false.
        /// </summary>
        internal async Task<bool> CheckFrontendUrlIsAccessible(string url)
        {
            try
            {
                using (var client = new HttpClient())
                {
                    var response = await client.GetAsync(url + "/Account/SBCStatus");
                    var isAvailable = response.IsSuccessStatusCode;
                    return isAvailable;
                }
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Bounds only the wait for the TCP connect. The request write and the status-line read
        /// below have no timeout of their own.
        /// </summary>
        private static readonly TimeSpan NtripConnectivityCheckTimeout = TimeSpan.FromSeconds(5);

        private static async Task<CheckConnectivityResult> CheckNtripConnectivity(string hostName, int? portNo)
        {
            // Both a host and a port are needed; a missing port gives NotUsed even when a host is
            // set.
            if (string.IsNullOrWhiteSpace(hostName) || !portNo.HasValue)
            {
                return CheckConnectivityResult.NotUsed;
            }

            try
            {
                using (var tcpClient = new TcpClient())
                {
                    var connectTask = tcpClient.ConnectAsync(hostName, portNo.Value);
                    // If the connect has not finished within the timeout, GetStream on the
                    // unconnected client throws, and the catch turns that into Invalid.
                    connectTask.Wait(NtripConnectivityCheckTimeout);
                    using (var ns = tcpClient.GetStream())
                    using (var sw = new StreamWriter(ns, Encoding.ASCII))
                    {
                        // Sends a minimal HTTP-style GET for the root. An NTRIP caster answers it
                        // with its source table, whose first line is the status checked below.
                        await sw.WriteLineAsync("GET / HTTP/1.1");
                        await sw.WriteLineAsync(string.Format(CultureInfo.InvariantCulture, "Host: {0}:{1}", hostName, portNo));
                        await sw.WriteLineAsync("User-Agent: connection_tester_sbc");
                        await sw.WriteLineAsync();

                        await sw.FlushAsync();

                        using (var sr = new StreamReader(ns, Encoding.ASCII))
                        {
                            // Only the first line is compared, case-insensitively. A plain web
                            // server answering "HTTP/1.1 200 OK" or a closed connection returning
                            // null gives Invalid.
                            var line = await sr.ReadLineAsync();
                            return "SOURCETABLE 200 OK".Equals(line, StringComparison.OrdinalIgnoreCase) ? CheckConnectivityResult.Ok : CheckConnectivityResult.Invalid;
                        }
                    }
                }
            }
            catch
            {
                return CheckConnectivityResult.Invalid;
            }
        }

        internal static async Task<bool> CheckMobileEndpointIsOpen(string proxyHostname, bool isHttpsConfigured)
        {
            try
            {
                // HTTPS is chosen if either the global SSL setting or the frontend scheme asks for
                // it. Only the first URL is used; an empty list throws and yields false.
                var baseUrl = WcfSettings.GetMobileEndpointUrls(proxyHostname, SSLConfiguration.Instance.IsSslEnabled || isHttpsConfigured)[0];
                using (var client = GetClient())
                {
                    // The credentials are made up, so a live login endpoint must reject them. A
                    // 401 therefore proves the endpoint is reachable and handling logins, while
                    // any other status, including success, gives false.
                    var content = new ByteArrayContent(Encoding.UTF8.GetBytes("{ 'login' : 'not_existing_user', 'password': 'fooBar', 'lang': 'en' }"));
                    content.Headers.Add("Content-Type", "application/json");
                    // Avoids a double slash: "/login" is appended only when the base URL lacks a
                    // trailing slash.
                    var response = await client.PostAsync(baseUrl + (baseUrl.EndsWith("/", StringComparison.OrdinalIgnoreCase) ? "login" : "/login"), content);
                    return HttpStatusCode.Unauthorized == response.StatusCode;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Same probe as the mobile check, but on the SBC HTTP API and with a three-way result. A
        /// blank proxy host gives NotUsed, and only a 401 gives Ok.
        /// </summary>
        private static async Task<CheckConnectivityResult> CheckSbcApiEndpointIsOpen(string proxyHostname, bool isHttpsConfigured)
        {
            if (string.IsNullOrWhiteSpace(proxyHostname))
            {
                return CheckConnectivityResult.NotUsed;
            }

            try
            {
                var baseUrl = WcfSettings.GetSbcHttpApiUrls(proxyHostname, SSLConfiguration.Instance.IsSslEnabled || isHttpsConfigured)[0];
                using (var client = GetClient())
                {
                    var content = new ByteArrayContent(Encoding.UTF8.GetBytes("{ 'userName' : 'not_existing_user', 'password': 'fooBar' }"));
                    content.Headers.Add("Content-Type", "application/json");
                    // Unlike the mobile probe, "/login" is always appended, so a base URL ending
                    // in "/" gets a double slash.
                    var response = await client.PostAsync(baseUrl + "/login", content);
                    return HttpStatusCode.Unauthorized == response.StatusCode ? CheckConnectivityResult.Ok : CheckConnectivityResult.Invalid;
                }
            }
            catch
            {
                return CheckConnectivityResult.Invalid;
            }
        }

        #pragma warning disable S4830 // False positive, since the callback always says everything is the same, even if it is not the case.
        private static HttpClient GetClient() => new HttpClient(
            new HttpClientHandler { ClientCertificateOptions = ClientCertificateOption.Manual, ServerCertificateCustomValidationCallback = (a, b, c, d) => true });
        #pragma warning restore S4830

        /// <summary>
        /// Connect from CLM; provide external server connection status info.
        /// </summary>
        [HttpPost]
        public ActionResult CheckExternalSourcesConnection()
        {
            var result = ApiRepository.GetExternalServerConnectionStatus(SessionToken, updateSettings: false);
            return Json(result);
        }

        /// <summary>
        /// Blank-host marker for the XPOS check, returned as an object with a notUsed flag instead
        /// of the numeric result the other checks send.
        /// </summary>
        private JsonResult GetNotUsedMarker()
        {
            return Json(new { notUsed = true });
        }


        [HttpPost]
        public ActionResult CheckPrivateXposHostname([FromBody] CheckConnectivityViewModel model)
        {
            var hostName = model.Hostname;

            if (string.IsNullOrWhiteSpace(hostName))
            {
                return GetNotUsedMarker();
            }

            XposConnectivityResult result;
            try
            {
                result = ApiRepository.CheckXposConnection(SessionToken, hostName);
            }
            catch
            {
                // A repository failure is reported as an InternalError status. The connected
                // hostname and connection id stay at their defaults in the JSON.
                result = new XposConnectivityResult { Status = XposConnectivityResultStatus.InternalError };
            }

            return Json(new
            {
                status = result.StatusNumeric,
                hostname = result.ConnectedHostname,
                connectionId = result.ConnectionId
            });
        }

        /// <summary>
        /// Returns the DNS host and whether the scheme is https from the stored "FrontendUrl". For
        /// example, a value with scheme https and host h gives (h, true). A missing or unparsable
        /// value falls back to the current request's host with isHttps false.
        /// </summary>
        private (string hostname, bool isHttps) GetProxyHostNameInfos()
        {
            try
            {
                var sbcUrl = ApiRepository.GetConfiguration("FrontendUrl");
                var sbcUri = new Uri(sbcUrl);
                return (new Uri(sbcUrl).DnsSafeHost, sbcUri.Scheme == "https");
            }
            catch
            {
                // cannot fail: this is being used by the API and it should never throw if at least one IP (localhost) exists.
                return (HttpContext.Request.Host.Host ?? "localhost", false);
            }
        }

        /// <summary>
        /// Zero is kept as the default value, so an unassigned result is never mistaken for Ok. The
        /// other three values are what the probes above return.
        /// </summary>
        public enum CheckConnectivityResult : byte
        {
            InvalidEnumValue = 0,
            Ok = 1,
            Invalid = 2,
            NotUsed = 3
        }
    }
}
