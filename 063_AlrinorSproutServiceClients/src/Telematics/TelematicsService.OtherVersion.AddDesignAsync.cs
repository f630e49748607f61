/*
 * Registers a new design for a project, then uploads the file's bytes to the storage address that
 * the registration returns. The first POST sends the path and permissions as JSON to the project's
 * designs path, and its reply is parsed as a Design that must carry a ResourceUri. The second POST
 * sends the raw file to that URI. Both requests use the same project integration header.
 */
namespace Alrinor.Sprout.Service.Clients.Telematics
{

  using System;
  using System.Collections.Generic;
  using System.Globalization;
  using System.IO;
  using System.Net.Http;
  using System.Net.Http.Headers;
  using System.Text;
  using System.Threading.Tasks;
  using Alrinor.Sprout.Service.Contracts.Telematics;
  using Alrinor.Sprout.Telemetry;
  using Alrinor.Sprout.Telemetry.Contracts;
  using Newtonsoft.Json;

  public partial class TelematicsService : ITelematicsService
  {
    public async Task<Design> AddDesignAsync(
      string filePath,
      IEnumerable<Guid> permissions,
      Guid projectId,
      System.Threading.CancellationToken cancellationToken)
    {
      Design design = (Design) null;
      NewDesignDTO newDesignDto = new NewDesignDTO(filePath, permissions);
      // The route is relative, for example a project Guid followed by "/designs".
      string str = string.Format((IFormatProvider) CultureInfo.InvariantCulture, "{0}/designs", (object) projectId.ToString());
      // The timing covers both requests. It is posted only after the upload.
      ServiceTelemetryTracker telemetryTracker = ServiceTelemetryTracker.StartNew("Telematics", "AddDesignAsync");
      using (HttpRequestMessage request = new HttpRequestMessage())
      {
        request.RequestUri = new Uri(str, UriKind.Relative);
        request.Method = HttpMethod.Post;
        request.Headers.Authorization = this.GetIntegrationHeader(projectId);
        request.Content = (HttpContent) new StringContent(JsonConvert.SerializeObject((object) newDesignDto, this.settings), Encoding.UTF8, "application/json");
        // The registration status code is checked before the body is read as a Design.
        using (HttpResponseMessage r = await this.httpClient.SendAsync(request, cancellationToken))
        {
          r.EnsureSuccessStatusCode();
          string result = await r.Content.ReadAsStringAsync();
          design = JsonConvert.DeserializeObject<Design>(result);
          if (design == null || design.ResourceUri == null)
            throw new HttpRequestException("Design registration returned no storage address.");
        }
      }
      using (HttpRequestMessage request = new HttpRequestMessage())
      {
        // ResourceUri cannot be null here, because the check above throws first.
        request.RequestUri = design.ResourceUri;
        request.Method = HttpMethod.Post;
        request.Headers.Authorization = this.GetIntegrationHeader(projectId);
        // The whole file is read into memory. A read failure throws after the design is already
        // registered.
        request.Content = (HttpContent) new ByteArrayContent(File.ReadAllBytes(filePath));
        HttpResponseMessage response = await this.httpClient.SendAsync(request, cancellationToken);
        // Only the upload's status is reported. A failed upload does not throw, so the design is
        // still returned.
        telemetryTracker.StopAndPost(response.IsSuccessStatusCode);
      }
      return design;
    }
  }
}
