/*
 * Fetches the designs of one project over HTTP and keeps only those whose state equals a filter
 * value. The first response holds a batch of designs and a link to the next batch, and each link
 * is followed until it comes back empty. Matches from every batch are gathered into one list in
 * the order they arrive.
 */
using Alrinor.Sprout.Service.Contracts.Telematics;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Threading;

using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Service.Clients.Telematics
{
    public partial class TelematicsService : Contracts.Telematics.ITelematicsService
    {
        public async Task<IList<Design>> GetDesigns(Guid projectId, int designStateFilter, string dataUrl, CancellationToken cancellationToken)
        {
            var designs = new List<Design>();

            // An empty project id returns an empty list at once, before any request or telemetry.
            if (projectId == Guid.Empty)
            {
                return designs;
            }

            var telemetryTracker = ServiceTelemetryTracker.StartNew(SmartTelemetryGroupNames.SmartService, D.GetDesigns);
            // dataUrl is a composite format string, and the formatted project id fills its first
            // placeholder; the result is a relative URI that the client's base address resolves.
            var url = string.Format(CultureInfo.InvariantCulture, dataUrl, projectId.ToString(UtilResources.Instance.D));

            using (var request = new HttpRequestMessage { RequestUri = new Uri(url, UriKind.Relative), Method = HttpMethod.Get })
            {
                request.Headers.Authorization = GetIntegrationHeader(projectId);
                using (var response = await httpClient.SendAsync(request, cancellationToken))
                {
                    // Timing stops once the response headers arrive, so reading the body is not
                    // timed.
                    telemetryTracker.StopAndPost(response.IsSuccessStatusCode);

                    var json = await response.Content.ReadAsStringAsync();
                    var jsonResponse = Newtonsoft.Json.Linq.JObject.Parse(json);
                    var extractedJson = jsonResponse[D.Designs].ToString();
                    // Only an exact State match is kept: with filter 2, a design with State 2
                    // stays and one with State 3 is dropped.
                    designs = JsonConvert.DeserializeObject<List<Design>>(extractedJson).Where(x => x.State == designStateFilter).ToList();

                    var downloadUrl = jsonResponse[D.DownloadUrl].ToString();

                    // Later batches are fetched one by one, and each response supplies the next
                    // link.
                    while (!String.IsNullOrEmpty(downloadUrl))
                    {
                        using (var secondRequest = new HttpRequestMessage())
                        {
                            // Unlike the first request, this link is used as an absolute URI.
                            secondRequest.RequestUri = new Uri(downloadUrl);
                            secondRequest.Method = HttpMethod.Get;
                            secondRequest.Headers.Authorization = GetIntegrationHeader(projectId);

                            using (var secondResponse = await httpClient.SendAsync(secondRequest, cancellationToken))
                            {
                                var secondJson = await secondResponse.Content.ReadAsStringAsync();
                                var secondJsonResponse = Newtonsoft.Json.Linq.JObject.Parse(secondJson);
                                var secondExtractedJson = secondJsonResponse[D.Designs].ToString();
                                var extraDesigns = JsonConvert.DeserializeObject<List<Design>>(secondExtractedJson).Where(x => x.State == designStateFilter);
                                designs.AddRange(extraDesigns);

                                downloadUrl = secondJsonResponse[D.DownloadUrl].ToString();
                            }
                        }
                    }
                }
            }
            // Holds the first batch's matches followed by each later batch's matches.
            return designs;
        }
    }
}
