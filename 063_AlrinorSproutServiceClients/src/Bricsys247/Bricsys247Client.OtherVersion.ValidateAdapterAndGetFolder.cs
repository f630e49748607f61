/*
 * Calls the remote service through the shared restClient. ValidateAdapter checks credentials
 * against the profile endpoint, CheckConnection probes the status endpoint, and GetFolder hands a
 * single folderId to GetFolders. Each call is timed with ServiceTelemetryTracker. A successful
 * validation stores the response cookies in restClient.CookieContainer, so later requests from
 * this client send them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Service.Contracts.Bricsys247;
using Alrinor.Sprout.Telemetry.Contracts;
using Alrinor.Sprout.Utility;
using RestSharp;
using System.Net;

namespace Alrinor.Sprout.Service.Clients.Bricsys247
{
    internal sealed partial class Bricsys247Client : IBricsys247Client
    {
        public async Task<bool> ValidateAdapter(string user, string password)
        {
            var validationRequest = new RestRequest(new Uri(@"/a360/v2/profile", UriKind.Relative), Method.GET);
            validationRequest.AddParameter("user", user);
            validationRequest.AddParameter("password", password);
            var telemetryTracker = ServiceTelemetryTracker.StartNew(nameof(Bricsys247Client), nameof(ValidateAdapter));
            var response = await restClient.ExecuteGetTaskAsync(validationRequest);
            // Only an exact 200 OK counts as success; any other status, even another 2xx code, is
            // posted as a failure.
            telemetryTracker.StopAndPost(response.StatusCode == HttpStatusCode.OK);

            if (response.StatusCode != HttpStatusCode.OK)
            {
                return false;
            }

            // The container is created only when missing, so an existing one keeps its cookies and
            // has these added.
            if (restClient.CookieContainer == null)
            {
                restClient.CookieContainer = new CookieContainer();
            }

            foreach (var cookie in response.Cookies.WhereNotNull())
            {
                // Only the name, value, path and domain are copied, so other attributes such as
                // expiry are lost.
                restClient.CookieContainer.Add(new Cookie(cookie.Name, cookie.Value, cookie.Path, cookie.Domain));
            }

            return true;
        }

        public async Task<bool> CheckConnection()
        {
            var checkRequest = new RestRequest(new Uri(@"/a360/v2/status", UriKind.Relative), Method.GET);
            var telemetryTracker = ServiceTelemetryTracker.StartNew(nameof(Bricsys247Client), nameof(CheckConnection));
            var response = await restClient.ExecuteGetTaskAsync(checkRequest);
            telemetryTracker.StopAndPost(response.StatusCode == HttpStatusCode.OK);

            return response.StatusCode == HttpStatusCode.OK;
        }

        public async Task<List<Asset>> GetFolder(string folderId, CancellationToken cancellationToken)
        {
            var telemetryTracker = ServiceTelemetryTracker.StartNew(nameof(Bricsys247Client), nameof(GetFolder));
            var result = await GetFolders(new[]
            {
                new Parameter
                {
                    Name = "folderId",
                    Value = folderId,
                    Type = ParameterType.GetOrPost
                }
            }, cancellationToken);
            // A null result counts as failure, but an empty list counts as success.
            telemetryTracker.StopAndPost(result != null);

            return result;
        }
    }
}
