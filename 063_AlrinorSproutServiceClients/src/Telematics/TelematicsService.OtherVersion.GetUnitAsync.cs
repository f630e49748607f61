/*
 * Collects every unit of a project from the telematics service by following paged responses. The
 * first request goes to a relative project path, and each response's data array is deserialized
 * into units and gathered into one list. Each response's next link, while not blank, is requested
 * in turn. Every request carries an authorization header built for the project by
 * GetIntegrationHeader, and telemetry covers only the first request.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Sprout.Service.Clients.Security;
using Alrinor.Sprout.Service.Contracts.ServiceRelay.ProxyTokens;
using Alrinor.Sprout.Service.Contracts.Globalization;
using Alrinor.Sprout.Service.Contracts.Telemetry.V2.Tracking;
using Alrinor.Sprout.Service.Contracts.Telematics;
using Alrinor.Sprout.Service.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Extensions;
using NLog;
using Alrinor.Sprout.Service.Contracts.Models;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace Alrinor.Sprout.Service.Clients.Telematics
{
    public partial class TelematicsService : ITelematicsService
    {
        public async Task<IList<Unit>> GetUnitAsync(Guid projectId, CancellationToken cancellationToken = default(CancellationToken))
        {
            var unitsResult = new List<Unit>();
            // An empty project id returns an empty list without sending any request.
            if (projectId == Guid.Empty)
                return unitsResult;
            // For example, with ServiceVersion "v1" this yields "api/v1/project/{guid in D
            // format}/list/unit", a path without a leading slash.
            string stringNextLink = string.Format(CultureInfo.InvariantCulture, "api/" + ServiceVersion + "/project/{0}", projectId.ToString("D")) + "/list/unit";

            using (var request = new HttpRequestMessage())
            {
                // A relative URI here is resolved against the HttpClient's base address.
                request.RequestUri = new Uri(stringNextLink, UriKind.Relative);
                request.Method = HttpMethod.Get;
                request.Headers.Authorization = GetIntegrationHeader(projectId);
                // The tracker is stopped as soon as the first response arrives, so it measures
                // that single call and records only whether its status code indicated success.
                ServiceTelemetryTracker tracker = ServiceTelemetryTracker.StartNew("Telematics", "GetUnitAsync");
                using (var httpResponse = await this.httpClient.SendAsync(request, cancellationToken))
                {
                    tracker.StopAndPost(httpResponse.IsSuccessStatusCode);
                    string stringContentRequest = await httpResponse.Content.ReadAsStringAsync();
                    // The body is parsed as a JSON object, and the token under JsonKeys.Data is
                    // turned back into text so it can be deserialized as a list of Unit.
                    string serializedDeviceConfiguration = JObject.Parse(stringContentRequest).SelectToken(JsonKeys.Data).ToString();
                    // This replaces the empty list created above, so the first page's units start
                    // the result.
                    unitsResult = JsonConvert.DeserializeObject<List<Unit>>(serializedDeviceConfiguration);
                    // The body is parsed a second time to read the link to the following page.
                    stringNextLink = JObject.Parse(stringContentRequest).SelectToken(JsonKeys.Next).ToString();

                    // Paging stops once the next token reads as empty or whitespace.
                    while (!string.IsNullOrWhiteSpace(stringNextLink))
                    {
                        // Later pages use the next link as an absolute URI, unlike the relative
                        // first request.
                        using (var requestMessage = new HttpRequestMessage() { RequestUri = new Uri(stringNextLink) })
                        {
                            requestMessage.Method = HttpMethod.Get;
                            requestMessage.Headers.Authorization = GetIntegrationHeader(projectId);
                            using (var r = await this.httpClient.SendAsync(requestMessage, cancellationToken))
                            {
                                string contentString = await r.Content.ReadAsStringAsync();
                                var serializedDevices = JObject.Parse(contentString).SelectToken(JsonKeys.Data).ToString();
                                var units = JsonConvert.DeserializeObject<List<Unit>>(serializedDevices);
                                // Units are appended in the order the pages arrive, after those of
                                // the first page.
                                unitsResult.AddRange(units);
                                stringNextLink = JObject.Parse(contentString).SelectToken(JsonKeys.Next).ToString();
                            }
                        }
                    }
                }
            }

            return unitsResult;
        }
    }
}
