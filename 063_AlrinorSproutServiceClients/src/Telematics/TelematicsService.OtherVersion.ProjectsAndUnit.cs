/*
 * Fetches a workspace's projects and a single project unit from the telematics server over HTTP.
 * Both methods fill a resource format string with ids in "N" form, send a GET through the shared
 * httpClient, time the exchange with a ServiceTelemetryTracker that posts whether the status code
 * was successful, then deserialize the "value" token of the JSON body. The project listing also
 * follows each "continuationUri" link, appending every further page to the first one.
 */
namespace Alrinor.Sprout.Service.Clients.Telematics
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Net.Http;
    using System.Threading;
    using System.Threading.Tasks;
    using Alrinor.Sprout.Service.Contracts.Telematics;
    using Alrinor.Sprout.Utility;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using RestSharp;

    /// <summary>
    ///  The class handles all requests related to Telematics Server API.
    /// </summary>
    public partial class TelematicsService : ITelematicsService
    {
        /// <summary>
        /// Returns the list of projects.
        /// </summary>
        /// <param name="workspace">The workspace id.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>
        /// The project collection.
        /// </returns>
        async Task<IList<Project>> ITelematicsService.GetProjectsAsync(
            Guid workspace,
            CancellationToken cancellationToken)
        {
            List<Project> result = new List<Project>();
            // An empty workspace id short-circuits with an empty list, so no request or telemetry
            // is produced.
            if (workspace == Guid.Empty)
            {
                return result;
            }

            // The "N" format writes the Guid as 32 hex digits with no hyphens.
            string urlForProjects = string.Format(
                CultureInfo.InvariantCulture, Properties.Resources.GetProjectsApiPostfix, workspace.ToString("N"));
            // The relative URI is resolved by HttpClient against its BaseAddress when the request
            // is sent.
            using var telematicsRequestMessage = new HttpRequestMessage
            {
                RequestUri = new Uri(urlForProjects, UriKind.Relative)
            };
            telematicsRequestMessage.Method = HttpMethod.Get;

            // track the communication between sprout agent and telematics server
            ServiceTelemetryTracker tracker = ServiceTelemetryTracker.StartNew(nameof(ITelematicsService.GetProjectsAsync));
            using var response = await this.httpClient.SendAsync(telematicsRequestMessage, cancellationToken);
            // Telemetry records only the first page's status, and it is posted before the body is
            // read.
            tracker.StopAndPost(payload: response.IsSuccessStatusCode);

            var readasString = await response.Content.ReadAsStringAsync();
            // The "value" array is turned back into JSON text so it can be deserialized as a typed
            // list.
            string contentString = JObject.Parse(readasString).SelectToken("value").ToString();
            string nextLocation = JObject.Parse(readasString).SelectToken("continuationUri").ToString();

            result = JsonConvert.DeserializeObject<List<Project>>(contentString);

            // Each page's continuationUri drives the next request. A blank one ends the loop, so a
            // single-page result makes no further calls.
            while (!string.IsNullOrWhiteSpace(nextLocation))
            {
                using var telematicsRequestMessageForContinuationUrl = new HttpRequestMessage();
                // Unlike the first request, the continuation link is used as an absolute URI; the
                // single-argument Uri constructor rejects relative text.
                telematicsRequestMessageForContinuationUrl.RequestUri = new Uri(nextLocation);
                telematicsRequestMessageForContinuationUrl.Method = HttpMethod.Get;

                using var continuationResponse = await this.httpClient.SendAsync(telematicsRequestMessageForContinuationUrl, cancellationToken);
                var readasString1 = await continuationResponse.Content.ReadAsStringAsync();
                string contentString1 = JObject.Parse(readasString1).SelectToken("value").ToString();

                var responseData1 =
                    JsonConvert.DeserializeObject<List<Project>>(contentString1);

                // Pages are appended in the order fetched, so the list keeps the server's paging
                // order.
                result.AddRange(responseData1);
                nextLocation = JObject.Parse(readasString1).SelectToken("continuationUri").ToString();
            }

            return result;
        }

        /// <summary>
        /// Gets the unit of the project.
        /// </summary>
        /// <param name="projectId">The project id.</param>
        /// <param name="unitId">The unit id.</param>
        /// <param name="cancellationToken">The cancellationToken.</param>
        /// <returns>The unit.</returns>
        async Task<Unit> ITelematicsService.GetUnitAsync(Guid projectId, Guid unitId, CancellationToken cancellationToken)
        {
            Unit result = null;
            using var telematicsRequestMessage = new HttpRequestMessage();
            var urlForProjects = string.Format(
                CultureInfo.InvariantCulture,
                Properties.Resources.GetUnitApiPostfix,
                projectId.ToString("N"),
                unitId.ToString("N"));

            telematicsRequestMessage.RequestUri = new Uri(urlForProjects, UriKind.Relative);
            telematicsRequestMessage.Method = HttpMethod.Get;

            using ServiceTelemetryTracker tracker = ServiceTelemetryTracker.StartNew(nameof(ITelematicsService.GetUnitAsync));
            // The request carries both ids in "N" form in the path built above.
            var response = await this.httpClient.SendAsync(telematicsRequestMessage, cancellationToken);
            tracker.StopAndPost(payload: response.IsSuccessStatusCode);

            // Cancellation is checked after the request completes, so a cancelled call can still
            // have been sent and tracked.
            cancellationToken.ThrowIfCancellationRequested();

            var readasString = await response.Content.ReadAsStringAsync();
            // Here "value" holds one object rather than an array, so it deserializes directly to a
            // Unit.
            string unit = JObject.Parse(readasString).SelectToken("value").ToString();

            var responseData = JsonConvert.DeserializeObject<Unit>(unit);

            result = responseData;

            return result;
        }
    }
}
