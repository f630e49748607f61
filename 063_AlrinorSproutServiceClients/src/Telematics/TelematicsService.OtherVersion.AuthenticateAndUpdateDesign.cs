/*
 * Adds two calls to the telematics service over the shared httpClient. The first posts a username
 * and password as JSON and reports whether the reply carries a non-empty authorizationToken. The
 * second PUTs a serialized design to that design's URL with an integration header, and records
 * telemetry around the send. Each call builds its own request message and disposes it in a finally
 * block, so the message is released whether the send succeeds or throws.
 */
namespace Alrinor.Sprout.Service.Clients.Telematics
{
    using System;
    using System.Globalization;
    using System.Net.Http;
    using Alrinor.Sprout.Service.Contracts.Telematics;
    using Alrinor.Sprout.Telemetry;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System.Text;
    using System.Net.Http.Headers;
    using System.Threading.Tasks;
    using System.Threading;

    public partial class TelematicsService : ITelematicsService
    {
        public async Task<bool> AuthenticateAsync(string username, string password)
        {
            HttpRequestMessage message = null;
            try
            {
                message = new HttpRequestMessage()
                {
                    RequestUri = new Uri("/api/auth/authentication/ad/access/token", UriKind.Relative)
                };

                message.Method = HttpMethod.Post;
                dynamic json = new JObject();
                json.username = username;
                json.password = password;
                message.Content = new StringContent(json.ToString(), Encoding.UTF8, "application/json");
                message.Headers.Authorization = new AuthenticationHeaderValue("Basic", "CLIENT_CREDENTIALS_PLACEHOLDER");
                using (var response = await this.httpClient.SendAsync(message))
                {
                    var resultStr = await response.Content.ReadAsStringAsync();
                    // Parses the reply body as a JSON object. A missing or empty
                    // authorizationToken gives false, while a body that is not a JSON object makes
                    // Parse throw instead of returning false.
                    return !string.IsNullOrEmpty(JObject.Parse(resultStr).SelectToken("authorizationToken")?.ToString());
                }
            }
            finally
            {
                if (message != null)
                {
                    message.Dispose();
                }
            }
        }

        public async Task UpdateExistingProjectTelematicsDesignAsync(Design design, CancellationToken cancellationToken)
        {
            ServiceTelemetryTracker telemetry = null;
            HttpRequestMessage message = null;
            try
            {
                var url = string.Format(CultureInfo.InvariantCulture, "/api/designs/{0}", design.Id.ToString("N"));

                message = new HttpRequestMessage();
                message.RequestUri = new Uri(url, UriKind.Relative);
                message.Method = HttpMethod.Put;
                var json = JsonConvert.SerializeObject(design, this.settings);

                message.Content = new StringContent(json, Encoding.UTF8, "application/json");
                // design.Project and its CloudCorrelation must be non-null here, or building the
                // header throws before any request is sent.
                message.Headers.Add(TelematicsHeaders.CurrentIntegration, this.GetIntegrationHeader(design.Project.CloudCorrelation.ExternalIdentifier));

                // Telemetry starts only after the request is built, so it times just the send; if
                // SendAsync throws, StopAndPost is never reached.
                telemetry = ServiceTelemetryTracker.StartNew(Telemetry.TelemetrySourceCompononents.TelematicsServiceClient, "UpdateExistingProjectTelematicsDesign");
                var response = await this.httpClient.SendAsync(message, cancellationToken);
                telemetry.StopAndPost(response);
            }
            finally
            {
                if (message != null)
                {
                    message.Dispose();
                }
            }
        }
    }
}
