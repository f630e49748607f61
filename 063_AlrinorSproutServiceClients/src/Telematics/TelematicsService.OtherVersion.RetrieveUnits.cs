/*
 * Fetches telematics units over HTTP, either one unit by id or all units for a project, and
 * deserializes the JSON body with Newtonsoft.Json. Both methods send a relative GET through the
 * shared httpClient, so that client needs a base address. Each call authorizes with
 * GetIntegrationHeader for the project and reports timing and success to a telemetry tracker.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.Serialization.Json;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Sprout.Persistence.Serialization.Fsl;
using Alrinor.Sprout.Service.Contracts;
using Alrinor.Sprout.Service.Contracts.Telematics;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Extensions.Numerics;
using Newtonsoft.Json;

namespace Alrinor.Sprout.Service.Clients.Telematics
{
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Math;

    /// <summary>
    ///     A telematics service implementation for <see cref="ITelematicsService" />.
    /// </summary>
    public partial class TelematicsService : ITelematicsService
    {
        /// <inheritdoc />
        public async Task<Unit> RetrieveUnitByIdAsync(Guid unitId, Guid projectId, CancellationToken cancellationToken)
        {
            // The Guid uses its default hyphenated 36-character form, e.g. "/units/3f2b...-...".
            var path = string.Format(CultureInfo.InvariantCulture, "/units/{0}", unitId.ToString());

            using (var request = new HttpRequestMessage())
            {
                request.RequestUri = new Uri(path, UriKind.Relative);

                request.Method = HttpMethod.Get;

                // projectId is used only for this header, not in the path.
                request.Headers.Authorization = this.GetIntegrationHeader(projectId);

                // The route template, not the filled path, names the operation, so all unit ids
                // report under one name.
                var tracker = ServiceTelemetryTracker.StartNew("GET /units/{unitId}", CategoryType.TelematicsHub);

                using (var response = await this.httpClient.SendAsync(request, cancellationToken).ConfigureAwait(false))
                {
                    // SendAsync buffers the body by default, so the timing includes the download;
                    // success is taken from the status code alone.
                    tracker.StopAndPost(response.IsSuccessStatusCode);
                    var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    var jsonStr = content;
                    // The status code is not checked, so an error body is deserialized as a Unit
                    // too; a body of "null" returns null.
                    return Newtonsoft.Json.JsonConvert.DeserializeObject<Unit>(jsonStr);
                }
            }
        }

        /// <inheritdoc />
        public async Task<IList<Unit>> RetrieveUnitByProjectIdAsync(Guid projectId, CancellationToken cancellationToken)
        {
            // The path has no project segment; the project is selected only by the authorization
            // header.
            var path = "/units";

            using (var request = new HttpRequestMessage())
            {
                request.RequestUri = new Uri(path, UriKind.Relative);

                request.Method = HttpMethod.Get;

                request.Headers.Authorization = this.GetIntegrationHeader(projectId);

                using (var tracker = ServiceTelemetryTracker.StartNew("GET /units", CategoryType.TelematicsHub))
                {
                    using (var response = await this.httpClient.SendAsync(request, cancellationToken).ConfigureAwait(false))
                    {
                        tracker.StopAndPost(response.IsSuccessStatusCode);

                        var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                        var jsonStr = content;
                        // A body of "null" yields null, not an empty list.
                        var list = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Unit>>(jsonStr);
                        return list;
                    }
                }
            }
        }
    }
}
