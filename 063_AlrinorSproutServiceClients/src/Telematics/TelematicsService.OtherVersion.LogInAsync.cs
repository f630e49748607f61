/*
 * Signs a user in by posting the credentials as JSON to the authentication endpoint, then sets the
 * returned token as a bearer header on the shared HTTP client. The LoadUserInfoAsync call and
 * later requests then carry that header, and the user-changed event is raised once loading
 * completes.
 */
using System.Net.Http.Headers;
using Alrinor.Sprout.Service.Contracts.Telematics;
using Alrinor.Sprout.Telemetry;
using Newtonsoft.Json.Linq;
using System;
using System.Net.Http;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;

namespace Alrinor.Sprout.Service.Clients.Telematics
{
    public partial class TelematicsService : ITelematicsService
    {
        public async Task LogInAsync(string username, string password, CancellationToken cancellationToken)
        {
            Logout();

            using (var request = new HttpRequestMessage())
            {
                request.RequestUri = new Uri(@"/api/v2/authentication", UriKind.Relative);
                request.Method = HttpMethod.Post;
                dynamic data = new JObject();
                data.username = username;
                data.password = password;
                request.Content = new StringContent((string)(data.ToString()), System.Text.Encoding.UTF8, "application/json");
                var tracker = ServiceTelemetryTracker.StartNew("http", "POST:/api/v2/authentication");

                var responseTask = httpClient.SendAsync(request, cancellationToken);
                using (var result = await responseTask)
                {
                    // Telemetry stops before parsing, so its success flag reflects only the HTTP
                    // status; the body is still parsed when the status is a failure.
                    tracker.StopAndPost(result.IsSuccessStatusCode);

                    JObject resultJSON = Newtonsoft.Json.Linq.JObject.Parse(await result.Content.ReadAsStringAsync());
                    // If the response has no token property, SelectToken returns null and ToString
                    // throws, so the header and event below are skipped.
                    var token = resultJSON.SelectToken("token").ToString();

                    // get account info
                    httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);

                    await LoadUserInfoAsync(cancellationToken);
                }
            }

            RaiseUserChangedEvent();
        }
    }

}
