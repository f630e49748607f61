/*
 * Fetches one project over HTTP with a per-project authorization header and deserializes its JSON
 * body, and lists a project's designs through a string-keyed overload.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Sprout.Service.Contracts.Telematics;
using Design = Alrinor.Sprout.Service.Contracts.Telematics.Design;

namespace Alrinor.Sprout.Service.Clients.Telematics
{
    public partial class TelematicsService : ITelematicsService
    {
        public async Task<Project> GetAsync(Guid projectId, CancellationToken cancellationToken)
        {
            var client = this;
            // The "D" format gives the hyphenated 8-4-4-4-12 form, and the invariant culture keeps
            // the path the same under any locale.
            var uri = string.Format(CultureInfo.InvariantCulture, "api/v1/projects/{0}", projectId.ToString("D"));
            using (var message = new HttpRequestMessage())
            {
                message.RequestUri = new Uri(uri, UriKind.Relative);
                message.Method = HttpMethod.Get;
                // The header is chosen by the same id as the path.
                message.Headers.Authorization = client.GetIntegrationHeader(projectId);

                // setting up service telemetry tracker
                ServiceTelemetryTracker.StartNew("TelematicsService", "GetAsync");

                using (var response = await client.httpClient.SendAsync(message, cancellationToken))
                {
                    // The token reaches only the send; reading the body ignores it.
                    var stringContent = await response.Content.ReadAsStringAsync();

                    var project = JsonConvert.DeserializeObject<Project>(stringContent);
                    return project;
                }
            }
        }

        public async Task<IList<Design>> GetDataListAsync(Guid projectId, int designStateFilter, CancellationToken cancellationToken)
        {
            // Passes "designs" as the resource name to the shared overload.
            var result = await GetDataListAsync("designs", projectId, designStateFilter, cancellationToken);
            return result;
        }
    }
}
