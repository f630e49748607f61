/*
 * Wraps a REST service for GNSS reference-station data. Login runs a three-step handshake: it
 * fetches an API token, signs it with the private key of a certificate embedded in the assembly,
 * registers the client, and then posts the user's credentials. On success it stores the session
 * token and installs an authenticator that adds both tokens as headers to every later request on
 * the shared rest client. The instance methods check IsLoggedIn before sending anything, so Login
 * must succeed first and Logout blocks further calls. The client can list sites, find the nearest
 * sites, list and download archive files, and create virtual RINEX files, polling until processing
 * ends.
 */
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Service.Clients.Properties;
using Alrinor.Sprout.Service.Contracts;
using Alrinor.Sprout.Telemetry;
using NLog;
using RestSharp;
using RestSharp.Authenticators;
using RestSharp.Serialization.Json;
using RestSharp.Extensions;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;

namespace Alrinor.Sprout.Service.Clients.SmartNet
{
    /// <summary>
    /// Class <see cref="SmartNetClient"/> accesses the SmartNet service to search for the nearest GNSS sites.
    /// </summary>
    public sealed partial class SmartNetClient
    {
        #region Constants

        /// <summary>
        /// Header that carries the client token. Login reads it from the registration response and
        /// sends it with the login request, and SmartNetAuthenticator adds it to every
        /// authenticated request.
        /// </summary>
        internal const string XposApiTokenHeader = "X-SDC-Client";
        /// <summary>
        /// Header that carries the session token. Login reads it from the user-login response, and
        /// SmartNetAuthenticator then adds it to every request.
        /// </summary>
        internal const string XposSessionTokenHeader = "X-SDC-Auth";

        /// <summary>
        /// These relative endpoints resolve against restClient.BaseUrl, which Login sets to the
        /// caller's base URI.
        /// </summary>
        internal static readonly Uri LoginEndPoint = new Uri("login", UriKind.Relative);
        internal static readonly Uri RinexZuluAllEndPoint = new Uri("rinexZulu/all", UriKind.Relative);
        internal static readonly Uri SitesEndPoint = new Uri("sites", UriKind.Relative);
        internal static readonly Uri SitesNearestEndPoint = new Uri("sites/nearest", UriKind.Relative);
        /// <summary>
        /// Absolute base used only by the static server-list lookup, which makes its own RestClient
        /// and does not depend on Login.
        /// </summary>
        internal static readonly Uri SmartNetCentralBaseUri = new Uri("https://smartnet-central.example/SdcApi/");

        internal static readonly Uri TokenEndPoint = new Uri("token", UriKind.Relative);

        internal static readonly Uri VRinexByIdEndPoint = new Uri("/v2/vrinex/FindById", UriKind.Relative);
        internal static readonly Uri VRinexEndPoint = new Uri("/v2/vrinex", UriKind.Relative);
        /// <summary>
        /// The {id} placeholder is filled by the UrlSegment parameter added in
        /// DownloadVRinexFileResultById.
        /// </summary>
        internal static readonly Uri VRinexResultEndPoint = new Uri("/v2/vrinex/RINEX/{id}", UriKind.Relative);
        
        private static readonly Uri DiagnosticsStatusEndPoint = new Uri("diagnostics/status", UriKind.Relative);

        private static readonly Uri DownloadByFileIdEndPoint = new Uri("download", UriKind.Relative);

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private static readonly Uri SmartNetOnPremiseServerListUri = new Uri("SmartNetCentral/TSSurveyOnPremiseSDCServerEntries", UriKind.Relative);

        private static readonly Uri SmartNetServerListUri = new Uri("SmartNetCentral/TSSurveySDCServerEntries", UriKind.Relative);

        private static readonly Uri UserStatusEndPoint = new Uri("userstatus", UriKind.Relative);

        /// <summary>
        /// Delay before each status request in WaitForProcessingSuccessStatus, so the server is
        /// polled at most about once per second.
        /// </summary>
        private static readonly TimeSpan PollingInterval = TimeSpan.FromSeconds(1);

        #endregion

        #region Attributes

        /// <summary>
        /// A single deserializer is shared by synchronous calls and by the async response callbacks
        /// of this instance.
        /// </summary>
        private readonly JsonDeserializer deserializer;

        /// <summary>
        /// Provider name passed to ToGnssReferenceStation for each site that GetSites and
        /// GetNearestSites return.
        /// </summary>
        private readonly string gnssDataProvider;

        /// <summary>
        /// Sent as the X-SoftwarePackageIdentifier header when the client registers during Login.
        /// </summary>
        private readonly string productVersion;

        /// <summary>
        /// Injected client whose BaseUrl and Authenticator Login overwrites, so every instance
        /// method works against whatever state the last Login left on it.
        /// </summary>
        private readonly IRestClient restClient;

        /// <summary>
        /// Cached subscription status. GetUserStatus fills it, HasVRinexSubscription reads it, and
        /// Logout clears it.
        /// </summary>
        private SmartNetUserStatus lastUserStatus;

        /// <summary>
        /// Assigned only at the very end of a successful Login and cleared by Login's reset and by
        /// Logout. A non-empty value is the sole test behind IsLoggedIn.
        /// </summary>
        private string sessionToken;

        #endregion

        #region Constructors & Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SmartNetClient"/> class.
        /// </summary>
        public SmartNetClient(string productVersion, IRestClient restClient, string gnssDataProvider = "SmartNet")
        {
            // Arguments are stored without validation, so a null restClient only fails when a
            // method first uses it.
            this.productVersion = productVersion;
            this.restClient = restClient;
            this.gnssDataProvider = gnssDataProvider;

            deserializer = new JsonDeserializer();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets a value indicating whether the user is logged in.
        /// </summary>
        public bool IsLoggedIn => !string.IsNullOrEmpty(sessionToken);

        #endregion

        #region Public Methods

        /// <summary>
        /// Gets the list of available SmartNet servers.
        /// </summary>
        /// <returns>The result with the list of available SmartNet servers.</returns>
        [ExcludeFromCodeCoverage]
        public static ServiceResult<List<SmartNetServerInfo>> GetSmartNetServers()
        {
            return GetSmartNetServers(SmartNetServerListUri);
        }

        /// <summary>
        /// Gets the list of available On-Premise SmartNet servers.
        /// </summary>
        /// <returns>The result with the list of available SmartNet servers.</returns>
        [ExcludeFromCodeCoverage]
        public static ServiceResult<List<SmartNetServerInfo>> GetSmartNetOnPremiseServers()
        {
            return GetSmartNetServers(SmartNetOnPremiseServerListUri);
        }

        /// <summary>
        /// Downloads specified file from server Zulu archive in an asynchronous operation.
        /// </summary>
        /// <param name="fileInfo">The file to download.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>File content</returns>
        public Task<ServiceResult<byte[]>> DownloadByFileAsync(ISmartNetFileInfo fileInfo, CancellationToken cancellationToken)
        {
            // Stays null when fileInfo is neither of the two supported concrete types, which
            // triggers the exception below.
            Task<ServiceResult<byte[]>> task = null;

            var tracker = ServiceTelemetryTracker.StartNew("SmartNet", "DownloadFile");

            if (fileInfo is SmartNetFileDetails d)
            {
                // The returned task is only started here, not awaited, so this method returns
                // before the download finishes.
                task = DownloadZuluByFileIdAsync(d.FileId, cancellationToken);
            }

            if (fileInfo is SmartNetVRinexResult r)
            {
                task = DownloadVRinexFileResultById(r.ID, cancellationToken);
            }

            // A null fileInfo matches neither pattern and also lands here, raising
            // InvalidOperationException rather than ArgumentNullException.
            if (task == null)
            {
                tracker.StopAndPost(false);
                throw new InvalidOperationException("Parameter is not from type SmartNetFileDetails or SmartNetVRinexResult");
            }

            // Telemetry records success as soon as a download task exists; the outcome of the
            // download itself is not reported here.
            tracker.StopAndPost(true);

            return task;
        }

        /// <summary>
        /// Gets the nearest sites.
        /// </summary>
        /// <param name="latitude">The value of the decimal latitude in degrees.</param>
        /// <param name="longitude">The value of the decimal longitude in degrees.</param>
        /// <param name="radiusOfInterest">The radius of interest in meter.</param>
        /// <returns>The result of a list of available sites sorted by the nearest.</returns>
        public ServiceResult<List<Alrinor.Sprout.Dom.Gnss.GNSSReferenceStation>> GetNearestSites(Latitude latitude, Longitude longitude, double radiusOfInterest)
        {
            // Without a session no request is sent, and the result carries the authentication
            // message for 401.
            if (!IsLoggedIn)
            {
                return new ServiceResult<List<Alrinor.Sprout.Dom.Gnss.GNSSReferenceStation>>(null, GetRinexErrorMessage(HttpStatusCode.Unauthorized));
            }

            try
            {
                var request = new RestRequest(SitesNearestEndPoint, Method.GET);
                // For a GET request RestSharp sends these values as query-string parameters, using
                // the decimal-degree values of the angle types.
                request.AddParameter("latitude", latitude.DecimalDegrees);
                request.AddParameter("longitude", longitude.DecimalDegrees);
                request.AddParameter("radiusOfInterest", radiusOfInterest);

                var tracker = ServiceTelemetryTracker.StartNew("SmartNet", "GetNearestSites");

                IRestResponse restResponse = restClient.Execute(request);

                // Only HTTP 200 counts as success in telemetry; transport failures that yield
                // status 0 count as failures as well.
                tracker.StopAndPost(restResponse.StatusCode == HttpStatusCode.OK);

                if (restResponse.StatusCode != HttpStatusCode.OK)
                {
                    return new ServiceResult<List<Alrinor.Sprout.Dom.Gnss.GNSSReferenceStation>>(null, GetRinexErrorMessage(restResponse.StatusCode));
                }

                // Deserializes the JSON response body into SmartNetSite items, then maps each one
                // to the domain station type with the configured provider name.
                var smartNetSites = deserializer.Deserialize<List<SmartNetSite>>(restResponse);

                return new ServiceResult<List<Alrinor.Sprout.Dom.Gnss.GNSSReferenceStation>>(smartNetSites.Select(s => s.ToGnssReferenceStation(gnssDataProvider)).ToList());
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                // Exceptions yield null data with the error flag set but no message, unlike
                // GetSites, which also supplies the general message.
                return new ServiceResult<List<Alrinor.Sprout.Dom.Gnss.GNSSReferenceStation>>(null, true);
            }
        }

        /// <summary>
        /// Get available Zulu archive records from the server.
        /// </summary>
        /// <param name="siteId">The id of the site.</param>
        /// <param name="startTime">The start time.</param>
        /// <param name="endTime">The end time.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>Return a list of rinex files.</returns>
        public Task<ServiceResult<IList<ISmartNetFileInfo>>> GetRinexFilesForSiteIdAsync(int siteId, DateTime startTime, DateTime endTime, CancellationToken cancellationToken)
        {
            // Delegates with a one-element array, so all session checks, URL building and
            // filtering are shared with the multi-site overload.
            return GetRinexFilesForSiteIdsAsync(new[] { siteId }, startTime, endTime, cancellationToken);
        }

        /// <summary>
        /// Get available Zulu archive records from multiple sites from the server.
        /// </summary>
        /// <param name="siteIds">The ids of the site.</param>
        /// <param name="startTime">The start time.</param>
        /// <param name="endTime">The end time.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>Return a list of rinex files.</returns>
        public Task<ServiceResult<IList<ISmartNetFileInfo>>> GetRinexFilesForSiteIdsAsync(IEnumerable<int> siteIds, DateTime startTime, DateTime endTime, CancellationToken cancellationToken)
        {
            if (!IsLoggedIn)
            {
                // Task.FromResult keeps the signature asynchronous, so callers await the same way
                // whether or not a request was sent.
                return Task.FromResult(new ServiceResult<IList<ISmartNetFileInfo>>(null, GetRinexErrorMessage(HttpStatusCode.Unauthorized)));
            }

            try
            {
                // Bridges RestSharp's callback-based ExecuteAsync to a Task: the callback
                // completes this source exactly once, either with an error or with the file list.
                var cts = new TaskCompletionSource<ServiceResult<IList<ISmartNetFileInfo>>>();

                // Both times are embedded as path segments in the round-trip "O" format, which
                // includes fractional seconds and, for Utc or Local kinds, a zone suffix.
                string url = $"{RinexZuluAllEndPoint}/{startTime.ToString("O")}/{endTime.ToString("O")}";

                var request = new RestRequest(url, Method.POST);
                // The site ids are enumerated once here and posted as a JSON array body.
                request.AddJsonBody(siteIds.ToArray());

                var tracker = ServiceTelemetryTracker.StartNew("SmartNet", "GetZuluArchiveEntries");

                RestRequestAsyncHandle handle = restClient.ExecuteAsync(request, r =>
                {
                    if (r.StatusCode != HttpStatusCode.OK)
                    {
                        // A non-OK status completes the task normally with a message mapped from
                        // the status code, not with an exception.
                        cts.SetResult(new ServiceResult<IList<ISmartNetFileInfo>>(null, GetRinexErrorMessage(r.StatusCode)));
                        tracker.StopAndPost(r.StatusCode == HttpStatusCode.OK);
                        return;
                    }

                    var deserialized = this.deserializer.Deserialize<List<FileDetailResult>>(r);
                    // Each result entry holds several files. They are flattened, only entries with
                    // FileExists are kept, and OfType drops any item that does not implement
                    // ISmartNetFileInfo.
                    List<ISmartNetFileInfo> files = deserialized.SelectMany(s => s.Files).Where(f => f.FileExists).OfType<ISmartNetFileInfo>().ToList();
                    cts.SetResult(new ServiceResult<IList<ISmartNetFileInfo>>(files));
                    tracker.StopAndPost(r.StatusCode == HttpStatusCode.OK);
                });

                // Cancelling the token aborts the in-flight HTTP request through the handle.
                cancellationToken.Register(handle.Abort);

                return cts.Task;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                // Covers only exceptions thrown while building or starting the request; failures
                // inside the callback are not caught here.
                return Task.FromResult(new ServiceResult<IList<ISmartNetFileInfo>>(null, true, Resource.SmartNet_CreateRinex_GeneralErrorMessage));
            }
        }

        /// <summary>
        /// Gets the server status.
        /// </summary>
        /// <param name="baseUri">The SmartNet base URI.</param>
        /// <returns>The result with the server status information.</returns>
        [ExcludeFromCodeCoverage]
        public ServiceResult<SmartNetDiagnosticsStatus> GetServerStatus(Uri baseUri)
        {
            try
            {
                var request = new RestRequest(DiagnosticsStatusEndPoint, Method.GET);
                // Uses a separate client with a 3000 ms timeout against the given base URI, so a
                // status check needs no login and leaves the shared restClient untouched.
                var client = new RestClient(baseUri) { Timeout = 3000 };

                var tracker = ServiceTelemetryTracker.StartNew("SmartNet", "GetServerStatus");

                IRestResponse restResponse = client.Execute(request);
                
                tracker.StopAndPost(restResponse.StatusCode == HttpStatusCode.OK);

                if (restResponse.StatusCode != HttpStatusCode.OK)
                {
                    // A non-OK status returns null data with the error flag set and no message.
                    return new ServiceResult<SmartNetDiagnosticsStatus>(null, true);
                }

                var status = deserializer.Deserialize<SmartNetDiagnosticsStatus>(restResponse);

                return new ServiceResult<SmartNetDiagnosticsStatus>(status);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return new ServiceResult<SmartNetDiagnosticsStatus>(null, true, Resource.SmartNet_CreateRinex_GeneralErrorMessage);
            }
        }

        /// <summary>
        /// Gets the sites.
        /// </summary>
        /// <returns>The result with the sites.</returns>
        public ServiceResult<List<Alrinor.Sprout.Dom.Gnss.GNSSReferenceStation>> GetSites()
        {
            // The session guard, request, telemetry and error mapping follow the same pattern as
            // GetNearestSites, but the request carries no parameters.
            if (!IsLoggedIn)
            {
                return new ServiceResult<List<Alrinor.Sprout.Dom.Gnss.GNSSReferenceStation>>(null, GetRinexErrorMessage(HttpStatusCode.Unauthorized));
            }

            try
            {
                var request = new RestRequest(SitesEndPoint, Method.GET);

                var tracker = ServiceTelemetryTracker.StartNew("SmartNet", "GetSites");

                IRestResponse restResponse = restClient.Execute(request);

                tracker.StopAndPost(restResponse.StatusCode == HttpStatusCode.OK);

                if (restResponse.StatusCode != HttpStatusCode.OK)
                {
                    return new ServiceResult<List<Alrinor.Sprout.Dom.Gnss.GNSSReferenceStation>>(null, GetRinexErrorMessage(restResponse.StatusCode));
                }

                var smartNetSites = this.deserializer.Deserialize<List<SmartNetSite>>(restResponse);

                return new ServiceResult<List<Alrinor.Sprout.Dom.Gnss.GNSSReferenceStation>>(smartNetSites.Select(s => s.ToGnssReferenceStation(gnssDataProvider)).ToList());
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                // Unlike GetNearestSites, an exception here also supplies the general RINEX error
                // message.
                return new ServiceResult<List<Alrinor.Sprout.Dom.Gnss.GNSSReferenceStation>>(null, true, Resource.SmartNet_CreateRinex_GeneralErrorMessage);
            }
        }

        /// <summary>
        /// Downloads the SmartNet user status.
        /// </summary>
        /// <returns>The result with the userstatus reflecting the subscription of the user.</returns>
        public ServiceResult<SmartNetUserStatus> GetUserStatus()
        {
            if (!IsLoggedIn)
            {
                // Unlike the other guards, this one also sets the error flag.
                return new ServiceResult<SmartNetUserStatus>(null, true, GetRinexErrorMessage(HttpStatusCode.Unauthorized));
            }

            try
            {
                var tracker = ServiceTelemetryTracker.StartNew("SmartNet", "GetUserSubscription");
                var request = new RestRequest(UserStatusEndPoint, Method.GET);

                var restResponse = restClient.Execute(request);

                tracker.StopAndPost(restResponse.StatusCode == HttpStatusCode.OK);

                if (restResponse.StatusCode != HttpStatusCode.OK)
                {
                    // A non-OK status is turned into an exception that the catch below logs, so
                    // the caller always receives the general message rather than the
                    // status-specific one.
                    throw new Exception(GetRinexErrorMessage(restResponse.StatusCode));
                }

                // The successful status is cached for HasVRinexSubscription until Logout clears
                // it.
                this.lastUserStatus = this.deserializer.Deserialize<SmartNetUserStatus>(restResponse);

                return new ServiceResult<SmartNetUserStatus>(this.lastUserStatus);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return new ServiceResult<SmartNetUserStatus>(null, true, Resource.SmartNet_CreateRinex_GeneralErrorMessage);
            }
        }

        /// <summary>
        /// Will return true if the customer has loaded subscription to allow virtual rinex file creation.
        /// </summary>
        /// <returns></returns>
        public bool HasVRinexSubscription()
        {
            // Fetches the status only on the first call, or after Logout. The failure results from
            // GetUserStatus are built with null data, so the cache stays empty and the next call
            // sends another request.
            if (lastUserStatus == null)
                this.lastUserStatus = this.GetUserStatus().Result;

            // Reached when no status could be fetched, including when the client is not logged in.
            if (this.lastUserStatus == null)
                return false;

            return lastUserStatus.HasVirtualRinexSubscription;
        }

        /// <summary>
        /// Logins the client using authentication with username and password and certificates accordingly.
        /// </summary>
        /// <param name="baseUri">The base of the uri of the endpoint to which we want to connect.</param>
        /// <param name="userName">The username</param>
        /// <param name="password">The password</param>
        /// <returns>True if the login was successful, otherwise false.</returns>
        public bool Login(Uri baseUri, string userName, string password)
        {
            // Empty strings are rejected too, with ArgumentNullException rather than
            // ArgumentException.
            if (string.IsNullOrEmpty(userName))
            {
                throw new ArgumentNullException(nameof(userName));
            }

            if (string.IsNullOrEmpty(password))
            {
                throw new ArgumentNullException(nameof(password));
            }

            if (baseUri == null)
            {
                throw new ArgumentNullException(nameof(baseUri));
            }

            // The certificate is loaded before any network call, so a certificate that is missing
            // or cannot be read returns false without contacting the server or resetting the
            // current session.
            X509Certificate2 certificate = OpenCertificate();

            if (certificate == null)
            {
                return false;
            }

            // Points the shared client at the new server and removes the old authenticator, so the
            // token request goes out without stale session headers.
            restClient.BaseUrl = baseUri;
            restClient.Authenticator = null;
            // Clears the previous session first, so any failure from here on leaves IsLoggedIn
            // false.
            sessionToken = null;

            ServiceTelemetryTracker telemetry = ServiceTelemetryTracker.StartNew("SmartNet", "Login");

            // Step one of the handshake: an unauthenticated GET that returns a token payload.
            var request = new RestRequest(TokenEndPoint, Method.GET);

            IRestResponse restResponse = restClient.Execute(request);

            if (restResponse.StatusCode != HttpStatusCode.OK)
            {
                telemetry.StopAndPost(false);
                return false;
            }

            // The payload must be base64; Convert.FromBase64String below throws FormatException
            // otherwise, and Login has no catch, so that exception reaches the caller.
            string apiToken = this.deserializer.Deserialize<GetApiTokenPayloadResponseViewModel>(restResponse).Payload;

            if (string.IsNullOrEmpty(apiToken))
            {
                Logger.Error("Retrieving the API token from SmartNet failed");
                telemetry.StopAndPost(false);
                return false;
            }

            byte[] signature;
            // The decoded token bytes are hashed with SHA-1 and signed with the certificate's RSA
            // private key. The cast requires a CryptoServiceProvider-backed key; any other key
            // type throws InvalidCastException out of Login.
            using (var sha1 = new SHA1Managed())
            {
                var hash = sha1.ComputeHash(Convert.FromBase64String(apiToken));
                signature = ((RSACryptoServiceProvider)certificate.PrivateKey).SignHash(hash, CryptoConfig.MapNameToOID("SHA1"));
            }

            // Step two registers the client by posting the token, the signature and the
            // certificate. X509ContentType.Cert exports only the public certificate, without its
            // private key.
            request = new RestRequest(TokenEndPoint, Method.POST);
            request.AddJsonBody(new
            {
                Token = apiToken,
                Signature = Convert.ToBase64String(signature),
                Certificate = Convert.ToBase64String(certificate.Export(X509ContentType.Cert))
            });
            request.AddHeader("X-SoftwarePackageIdentifier", productVersion);

            restResponse = restClient.Execute(request);

            if (restResponse.StatusCode != HttpStatusCode.OK)
            {
                Logger.Error("Registering the client at SmartNet failed with status " + restResponse.StatusCode.ToString());
                telemetry.StopAndPost(false);
                return false;
            }

            // The client token comes from a response header, matched by its exact, case-sensitive
            // name. SingleOrDefault throws if the header occurs more than once.
            string clientToken = restResponse.Headers.SingleOrDefault(h => string.Equals(h.Name, XposApiTokenHeader))?.Value as string;

            if (string.IsNullOrEmpty(clientToken))
            {
                Logger.Error("The client token is missing in the SmartNet response");
                telemetry.StopAndPost(false);
                return false;
            }

            // Step three sends the user's credentials, authorised by the client token from step
            // two.
            request = new RestRequest(LoginEndPoint, Method.POST);
            request.AddJsonBody(new { UserName = userName, Password = password });
            request.AddHeader(XposApiTokenHeader, clientToken);

            restResponse = restClient.Execute(request);

            if (restResponse.StatusCode != HttpStatusCode.OK)
            {
                telemetry.StopAndPost(false);
                return false;
            }

            // The session token is read from its own response header in the same way as the client
            // token.
            string newSessionToken = restResponse.Headers.SingleOrDefault(h => string.Equals(h.Name, XposSessionTokenHeader))?.Value as string;

            if (string.IsNullOrEmpty(newSessionToken))
            {
                telemetry.StopAndPost(false);
                return false;
            }

            // State changes only after every step has passed. From now on, each request on
            // restClient carries both tokens through the authenticator.
            sessionToken = newSessionToken;
            this.restClient.Authenticator = new SmartNetAuthenticator(clientToken, newSessionToken);

            telemetry.StopAndPost(true);

            return true;
        }

        /// <summary>
        /// Logs the user out of SmartNet.
        /// </summary>
        public void Logout()
        {
            // Only local state is cleared. No request is sent, and restClient keeps its
            // authenticator until the next Login replaces it.
            sessionToken = null;
            lastUserStatus = null;
        }

        #endregion

        #region Methods

        [ExcludeFromCodeCoverage]
        private static ServiceResult<List<SmartNetServerInfo>> GetSmartNetServers(object serverListUri)
        {
            try
            {
                // A fresh client against the fixed central base is created on each call,
                // independent of any login state.
                var client = new RestClient(SmartNetCentralBaseUri);
                var request = new RestRequest((Uri)serverListUri, Method.GET);

                var tracker = ServiceTelemetryTracker.StartNew("SmartNet", "GetServerList");

                IRestResponse restResponse = client.Execute(request);

                tracker.StopAndPost(restResponse.StatusCode == HttpStatusCode.OK);

                if (restResponse.StatusCode != HttpStatusCode.OK)
                {
                    return new ServiceResult<List<SmartNetServerInfo>>(null, true);
                }

                var deserializer = new JsonDeserializer();
                var data = deserializer.Deserialize<List<SmartNetServerInfo>>(restResponse);

                return new ServiceResult<List<SmartNetServerInfo>>(data);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return new ServiceResult<List<SmartNetServerInfo>>(null, true);
            }
        }

        /// <summary>
        /// Loads the embedded PFX and returns its first certificate that has a private key, or null
        /// after logging why none is available.
        /// </summary>
        private static X509Certificate2 OpenCertificate()
        {
            try
            {
                var certificates = new X509Certificate2Collection();

                // Reads the whole embedded resource into memory; the resource name must match the
                // assembly's manifest name exactly.
                byte[] rawData = typeof(SmartNetClient).Assembly.GetManifestResourceStream("Alrinor.Sprout.Service.Clients.SmartNet.SmartNetPackageCertificate.pfx").ReadAsBytes();

                // Private key is password encrypted and would be extracted at runtime and imported to X509Certificate2Collection
                var secureStringPassword = new NetworkCredential(string.Empty, "<ENCRYPTED_CERTIFICATE_PASSWORD>".Decrypt("<CERTIFICATE_PASSWORD_KEY>")).SecurePassword;

                try
                {
                    // The password is copied into unmanaged memory only for the duration of the
                    // import. The inner finally zeroes and frees that buffer even if Import
                    // throws.
                    IntPtr unmanagedPassword = IntPtr.Zero;

                    try
                    {
                        unmanagedPassword = Marshal.SecureStringToGlobalAllocUnicode(secureStringPassword);
                        // PersistKeySet keeps the imported private key in the key store, so it
                        // stays available for signing in Login.
                        certificates.Import(rawData, Marshal.PtrToStringUni(unmanagedPassword), X509KeyStorageFlags.PersistKeySet);
                    }
                    finally
                    {
                        Marshal.ZeroFreeGlobalAllocUnicode(unmanagedPassword);
                    }
                }
                finally
                {
                    // The SecureString is disposed whether or not the import succeeded.
                    secureStringPassword?.Dispose();
                }

                if (certificates.Count == 0)
                {
                    Logger.Error("Certificate could not be read");
                    return null;
                }

                // Only a certificate with a private key can sign the API token in Login, so
                // public-only entries in the PFX are skipped.
                X509Certificate2 response = certificates.OfType<X509Certificate2>().FirstOrDefault(c => c.HasPrivateKey);

                if (response == null)
                {
                    Logger.Error("Private key not found");
                    return null;
                }

                return response;
            }
            catch (CryptographicException ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Downloads an archive file by its numeric id. It returns the raw response bytes on HTTP
        /// 200 and a status-mapped error otherwise.
        /// </summary>
        private async Task<ServiceResult<byte[]>> DownloadZuluByFileIdAsync(int fileId, CancellationToken cancellationToken)
        {
            if (!IsLoggedIn)
            {
                return await Task.FromResult(new ServiceResult<byte[]>(null, true, GetRinexErrorMessage(HttpStatusCode.Unauthorized)));
            }

            try
            {
                var cts = new TaskCompletionSource<ServiceResult<byte[]>>();

                var request = new RestRequest(DownloadByFileIdEndPoint, Method.GET);
                // On a GET the id is sent as a query parameter to the download endpoint.
                request.AddParameter("id", fileId);

                RestRequestAsyncHandle handle = restClient.ExecuteAsync(request, r =>
                {
                    if (r.StatusCode != HttpStatusCode.OK)
                    {
                        cts.SetResult(new ServiceResult<byte[]>(null, true, GetRinexErrorMessage(r.StatusCode)));
                        return;
                    }

                    // The raw body bytes are returned unchanged as the file content.
                    cts.SetResult(new ServiceResult<byte[]>(r.RawBytes));
                });

                cancellationToken.Register(handle.Abort);

                return await cts.Task;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return await Task.FromResult(new ServiceResult<byte[]>(null, true, Resource.SmartNet_CreateRinex_GeneralErrorMessage));
            }
        }

        /// <summary>
        /// Create virtual reference station on the server.
        /// </summary>
        /// <param name="gpsStartTime">The GPS StartTime.</param>
        /// <param name="gpsEndTime">The GPS EndTime.</param>
        /// <param name="latitude">The latitude.</param>
        /// <param name="longitude">The longitude.</param>
        /// <param name="height">The height.</param>
        /// <param name="name">The station name.</param>
        /// <param name="observationRate">The observation rate.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>Returns a virtual reference station.</returns>
        public async Task<ServiceResult<ISmartNetFileInfo>> CreateVirtualReferenceStation(GPSTime gpsStartTime, GPSTime gpsEndTime, double latitude, double longitude, double height, string name, int observationRate, CancellationToken cancellationToken)
        {
            // Converts the GPS times to UTC, widens the range outward to whole observation
            // intervals, then posts the request and waits, polling if necessary, until processing
            // ends.
            if (!IsLoggedIn)
            {
                return await Task.FromResult(new ServiceResult<ISmartNetFileInfo>(null, GetVRinexErrorMessage(HttpStatusCode.Unauthorized)));
            }

            // Converts GPS week and time of week to a UTC DateTime. The zero argument is passed
            // through unchanged.
            DateTime startTime = Conversion.GPSTimeToDateTimePrecise(gpsStartTime.GPSWeek, gpsStartTime.TimeOfWeek, 0, DateTimeKind.Utc);

            //If there is an offset -> round time down to time of previous data batch
            long statingTicksOffset = startTime.Ticks % TimeSpan.FromMilliseconds(observationRate).Ticks;
            // Example: with observationRate 1000 the interval is 10,000,000 ticks; a start 0.3 s
            // past a whole second has an offset of 3,000,000 ticks and is moved back to that whole
            // second. An observationRate of 0 makes the modulus zero and throws
            // DivideByZeroException before the try block.
            if (statingTicksOffset != 0)
                startTime = startTime.Subtract(TimeSpan.FromTicks(statingTicksOffset));

            DateTime endTime = Conversion.GPSTimeToDateTimePrecise(gpsEndTime.GPSWeek, gpsEndTime.TimeOfWeek, 0, DateTimeKind.Utc);

            //If there is an offset -> round time up to time of next data batch
            long endTicksOffset = endTime.Ticks % TimeSpan.FromMilliseconds(observationRate).Ticks;
            // Example: with 1000 ms and an end 0.2 s past a second, the offset is 2,000,000 ticks,
            // so 8,000,000 ticks are added to reach the next whole second; an end already on a
            // boundary is left unchanged.
            if (endTicksOffset != 0)
                endTime = endTime.Add(TimeSpan.FromTicks(TimeSpan.FromMilliseconds(observationRate).Ticks - endTicksOffset));

            // The rounded times are formatted once and reused for both the log line and the
            // request body.
            var roundStartString = startTime.ToString("O");
            var roundEndString = endTime.ToString("O");

            Logger.Info(string.Format("Create Virtual RINEX {0}. Start: {1}, End: {2}. ObservationRate: {3}ms.", name, roundStartString, roundEndString, observationRate));

            try
            {
                var fileInfoCache = new TaskCompletionSource<ServiceResult<ISmartNetFileInfo>>();

                var url = VRinexEndPoint;
                var request = new RestRequest(url, Method.POST);
                // The station name fills name, description and markerName; the interval is sent in
                // milliseconds, as received.
                request.AddJsonBody(new
                {
                    start = roundStartString,
                    end = roundEndString,
                    latitude = latitude,
                    longitude = longitude,
                    altitude = height,
                    name = name,
                    description = name,
                    markerName = name,
                    interval = observationRate
                });

                // Logs the resource, method and each request parameter only when debug logging is
                // enabled, so the loop costs nothing otherwise.
                if (Logger.IsDebugEnabled)
                {
                    Logger.Debug(request.Resource + " " + request.Method);

                    foreach (Parameter parameter in request.Parameters)
                    {
                        Logger.Debug(parameter.Name + " = " + parameter.Value);
                    }
                }

                //Start the rinex process
                ServiceTelemetryTracker tracker = ServiceTelemetryTracker.StartNew("SmartNet", "CreateVRinex");

                // Creation counts as successful only on 201 Created, not 200. The callback is
                // async so that it can await polling before completing fileInfoCache.
                RestRequestAsyncHandle handle = restClient.ExecuteAsync(request, async response =>
                {
                    if (response.StatusCode != HttpStatusCode.Created)
                    {
                        tracker.StopAndPost(false);
                        fileInfoCache.SetResult(new ServiceResult<ISmartNetFileInfo>(null, GetVRinexErrorMessage(response.StatusCode)));
                        return;
                    }

                    tracker.StopAndPost(true);

                    SmartNetVRinexResult result = deserializer.Deserialize<SmartNetVRinexResult>(response);

                    // Any status other than finished-success goes to polling, including failure
                    // statuses. Because the poll loop is do-while, those still cause one more
                    // status request before the result is returned.
                    if (result.Status != SmartNetVRinexResult.FinishedSuccess)
                    {
                        //Wait for rinex processing
                        fileInfoCache.SetResult(await WaitForProcessingSuccessStatus(VRinexByIdEndPoint, result.ID, cancellationToken));
                        return;
                    }

                    // A job that is already finished is returned directly, without any polling.
                    fileInfoCache.SetResult(new ServiceResult<ISmartNetFileInfo>(result)); 
                });


                // Cancellation aborts the creation request; the same token is also passed to the
                // polling loop.
                cancellationToken.Register(handle.Abort);

                return await fileInfoCache.Task;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                // This result carries the general virtual RINEX message but no error flag
                // argument, unlike most other catch blocks here.
                return new ServiceResult<ISmartNetFileInfo>(null, Resource.SmartNet_CreateVrinex_GeneralErrorMessage);
            }
        }

        /// <summary>
        /// Maps HTTP 401 to the authentication message and 402 to the quota message; every other
        /// status, including 0 from transport failures, gets the general message.
        /// </summary>
        private static string GetRinexErrorMessage(HttpStatusCode statusCode)
        {
            switch (statusCode)
            {
                case HttpStatusCode.Unauthorized:
                    return Resource.SmartNet_CreateRinex_AuthenticationErrorMessage;

                case HttpStatusCode.PaymentRequired:
                    return Resource.SmartNet_CreateRinex_QuotaExceededErrorMessage;

                default:
                    return Resource.SmartNet_CreateRinex_GeneralErrorMessage;
            }
        }

        /// <summary>
        /// Same mapping as GetRinexErrorMessage but with the virtual RINEX messages, used by the
        /// creation, polling and result-download paths.
        /// </summary>
        private static string GetVRinexErrorMessage(HttpStatusCode statusCode)
        {
            switch (statusCode)
            {
                case HttpStatusCode.Unauthorized:
                    return Resource.SmartNet_CreateVrinex_AuthenticationErrorMessage;

                case HttpStatusCode.PaymentRequired:
                    return Resource.SmartNet_CreateVrinex_QuotaExceededErrorMessage;

                default:
                    return Resource.SmartNet_CreateVrinex_GeneralErrorMessage;
            }
        }

        /// <summary>
        /// Downloads the generated virtual RINEX file for a job id, returning its raw bytes.
        /// </summary>
        private Task<ServiceResult<byte[]>> DownloadVRinexFileResultById(int id, CancellationToken cancellationToken)
        {
            if (!IsLoggedIn)
            {
                return Task.FromResult(new ServiceResult<byte[]>(null, GetVRinexErrorMessage(HttpStatusCode.Unauthorized)));
            }

            try
            {
                var cts = new TaskCompletionSource<ServiceResult<byte[]>>();

                var request = new RestRequest(VRinexResultEndPoint, Method.GET);
                // As a UrlSegment parameter, the id replaces the {id} placeholder in the endpoint
                // path instead of being sent as a query parameter.
                request.AddParameter("id", id, ParameterType.UrlSegment);

                RestRequestAsyncHandle handle = restClient.ExecuteAsync(request, r =>
                {
                    if (r.StatusCode != HttpStatusCode.OK)
                    {
                        // Unlike the other download path, a non-OK status faults the task with an
                        // exception, so an awaiting caller receives a throw instead of an error
                        // result.
                        cts.SetException(new Exception(GetVRinexErrorMessage(r.StatusCode)));
                        return;
                    }

                    cts.SetResult(new ServiceResult<byte[]>(r.RawBytes));
                });

                cancellationToken.Register(handle.Abort);

                return cts.Task;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                // Returns null data with the error flag set and no message.
                return Task.FromResult<ServiceResult<byte[]>>(new ServiceResult<byte[]>(null, true));
            }
        }

        /// <summary>
        /// Turns a job status string into a message: no network data gets its own message, success
        /// and the two in-progress states give null, and any other status gets the general message.
        /// </summary>
        private string GetVRinexErrorMessage(string status)
        {
            if (status == SmartNetVRinexResult.FinishedFailedNoNetworkDataAvailable)
            {
                return Resource.SmartNet_CreateVrinex_NoNetworkDataErrorMessage;
            }

            if (status == SmartNetVRinexResult.FinishedSuccess)
            {
                return null;
            }

            if (status == SmartNetVRinexResult.Processing)
            {
                return null;
            }

            if (status == SmartNetVRinexResult.ReadyForProcessing)
            {
                return null;
            }
            return Resource.SmartNet_CreateVrinex_GeneralErrorMessage;
        }

        /// <summary>
        /// Each iteration waits PollingInterval, then fetches the job by id. It returns early on a
        /// non-OK status or on any exception, including the cancellation that Task.Delay throws,
        /// and loops only while the job is processing or ready for processing. No iteration limit
        /// is applied.
        /// </summary>
        private async Task<ServiceResult<ISmartNetFileInfo>> WaitForProcessingSuccessStatus(Uri endpoint, int id, CancellationToken cancelationToken)
        {
            SmartNetVRinexResult result;
            do
            {
                try
                {
                    await Task.Delay(PollingInterval, cancelationToken);
                    cancelationToken.ThrowIfCancellationRequested();

                    var request = new RestRequest(endpoint, Method.GET);
                    // The id goes as a query parameter to the FindById endpoint.
                    request.AddParameter("id", id);

                    // The synchronous Execute blocks this continuation for the length of each
                    // request.
                    var response = restClient.Execute(request);
                    if (response.StatusCode != HttpStatusCode.OK)
                    {
                        return new ServiceResult<ISmartNetFileInfo>(null, GetVRinexErrorMessage(response.StatusCode));
                    }

                    result = deserializer.Deserialize<SmartNetVRinexResult>(response);
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                    return new ServiceResult<ISmartNetFileInfo>(null, true);
                }
            }
            while (result.Status == SmartNetVRinexResult.Processing || result.Status == SmartNetVRinexResult.ReadyForProcessing);

            // The final job object is returned even for failure statuses, together with the mapped
            // message, which is null on success.
            string errorMessage = GetVRinexErrorMessage(result.Status);
            return new ServiceResult<ISmartNetFileInfo>(result, errorMessage);
        }

        #endregion

        #region Classes

        /// <summary>
        /// Shape of the token response from step one of Login; only Payload is read.
        /// </summary>
        [Serializable]
        private sealed class GetApiTokenPayloadResponseViewModel
        {
            #region Properties

            /// <summary>
            /// Base64-encoded token that Login decodes, hashes and signs.
            /// </summary>
            public string Payload { get; set; }

            #endregion
        }

        [Serializable]
        private sealed partial class SmartNetAuthenticator : IAuthenticator
        {
            #region Attributes

            /// <summary>
            /// Client token from the registration step of Login.
            /// </summary>
            private readonly string clientToken;

            /// <summary>
            /// Session token from the user-login step; the same value is stored in the outer
            /// class's sessionToken.
            /// </summary>
            private readonly string sessionToken;

            #endregion

            #region Public Methods

            /// <summary>
            /// RestSharp calls this before each request on the client it is installed on, adding
            /// both token headers so that later endpoints see an authenticated session.
            /// </summary>
            void IAuthenticator.Authenticate(IRestClient client, IRestRequest request)
            {
                request.AddHeader(XposApiTokenHeader, clientToken);
                request.AddHeader(XposSessionTokenHeader, sessionToken);
            }

            #endregion
        }

        #endregion
    }
}
