/*
 * Creates a telematics project and links it to a caller's project through two POST requests,
 * returning an id from the link response. The first request sends a randomly named project to
 * "projects" and reads the new project's id from the response. The second request posts that id
 * together with the caller's projectId to "project-links". One telemetry tracker times both
 * requests.
 */
using Alrinor.Sprout.Service.Clients.Architecture.V4;
using Alrinor.Sprout.Service.Contracts.Telematics;
using Alrinor.Sprout.Service.Telemetry;
using Newtonsoft.Json.Linq;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Alrinor.Sprout.Service.Clients.Telematics
{
    public partial class TelematicsService : ITelematicsService
    {
        public async Task<string> CreateTelematicsProject(CancellationToken cancellationToken, Guid projectId)
        {
            // The tracker is started before either request, so the time posted at StopAndPost
            // covers both round trips.
            var telemetryTracker = ServiceTelemetryTracker.StartNew("Create telematics project", nameof(CreateTelematicsProject));

            Guid telematicsProjectId;
            using (var message = new HttpRequestMessage())
            {
                message.RequestUri = new Uri("projects", UriKind.Relative);
                message.Method = HttpMethod.Post;
                // Each message copies the client's default Authorization header, so both calls use
                // the same credentials.
                message.Headers.Authorization = httpClient.DefaultRequestHeaders.Authorization;

                dynamic jObject = new JObject();
                // A new GUID is used as the name on every call, so repeated calls send different
                // project names.
                jObject.name = Guid.NewGuid().ToString();
                message.Content = new StringContent(jObject.ToString(), Encoding.UTF8, "application/json");

                var responseMessage = await httpClient.SendAsync(message, cancellationToken);
                var responseString = await responseMessage.Content.ReadAsStringAsync();

                // The top-level "id" of the response becomes the id field of the link request
                // body.
                telematicsProjectId = JObject.Parse(responseString).SelectToken("id").ToObject<Guid>();
            }

            string projectId_s;
            using (var message = new HttpRequestMessage())
            {
                message.RequestUri = new Uri("project-links", UriKind.Relative);
                message.Method = HttpMethod.Post;
                message.Headers.Authorization = httpClient.DefaultRequestHeaders.Authorization;

                dynamic jObject = new JObject();
                // The "D" format writes 32 hex digits in hyphenated groups of 8-4-4-4-12.
                jObject.projectId = projectId.ToString("D");
                jObject.id = telematicsProjectId.ToString("D");
                message.Content = new StringContent(jObject.ToString(), Encoding.UTF8, "application/json");

                var responseMessage = await httpClient.SendAsync(message, cancellationToken);

                // The success flag comes only from the link response's status code.
                telemetryTracker.StopAndPost(responseMessage.IsSuccessStatusCode);

                var responseString = await responseMessage.Content.ReadAsStringAsync();

                var responseJObject = JObject.Parse(responseString);
                // The JSONPath "$.data.id" reads the id nested under the response's data object
                // and returns it as text.
                projectId_s = responseJObject.SelectToken("$.data.id").ToString();
            }

            return projectId_s;
        }
    }
}
