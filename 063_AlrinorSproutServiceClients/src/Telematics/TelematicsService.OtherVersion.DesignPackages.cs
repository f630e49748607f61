namespace Alrinor.Sprout.Service.Clients.Telematics
{
  using System;
  using System.Net;
  using System.Net.Http;
  using System.Net.Http.Headers;
  using System.Threading;
  using System.Threading.Tasks;
  using Alrinor.Sprout.Telemetry;
  using Alrinor.Sprout.Service.Contracts;
  using Alrinor.Sprout.Service.Contracts.Telematics;
  using Newtonsoft.Json;
  using System.Globalization;
  using System.IO;

  /// <summary>
  /// Implementation of OTA service interface
  /// </summary>
  public partial class TelematicsService : ITelematicsService
  {
    /// <summary>
    /// Deletes a single design by designId
    /// </summary>
    /// <param name="designId">id of the design to delete</param>
    /// <param name="projectId">project id to which the designs belong</param>
    /// <param name="cancellationToken">cancellation token if the request should be cancelled</param>
    public async Task GetDesignPackageAsync(Guid designId, Guid projectId, CancellationToken cancellationToken)
    {
      // The "D" format gives the hyphenated 36-character form, and the invariant culture keeps the
      // path independent of the machine's locale.
      string relativeServicesProvidedUrl = string.Format(CultureInfo.InvariantCulture, "/api/designs/2.0/designs/details/{0}", designId.ToString("D"));

      var httpRequestMessage = new System.Net.Http.HttpRequestMessage();

      // A relative URI only works because SendAsync resolves it against the BaseAddress of
      // httpClient.
      httpRequestMessage.RequestUri = new Uri(relativeServicesProvidedUrl, UriKind.Relative);
      httpRequestMessage.Method = HttpMethod.Delete;

      // The request, including its authorization header, is disposed once the call returns or
      // throws.
      using (httpRequestMessage)
      {
        httpRequestMessage.Headers.Authorization = GetIntegrationHeader(projectId);

        ServiceTelemetryTracker telemetry = ServiceTelemetryTracker.StartNew("Cloud/OTA", "GetSingleDesign");

        var httpResponseMessage = await this.httpClient.SendAsync(httpRequestMessage, cancellationToken);
        // Success is logged only for a 2xx status; if SendAsync throws or is cancelled, no
        // telemetry is posted.
        telemetry.StopAndPost(httpResponseMessage.IsSuccessStatusCode);
      }
    }

    /// <summary>
    /// Downloads the package of a single design
    /// </summary>
    /// <param name="design">design details</param>
    /// <param name="projectId">project id to which the designs belong</param>
    /// <param name="cancellationToken">cancellation token if the request should be cancelled</param>
    /// <param name="fullPath">design full file path where the customer wants to save the design package</param>
    public async Task DownloadDesignPackageAsync(Design design, Guid projectId, CancellationToken cancellationToken, string fullPath)
    {
        var httpRequestMessage = new HttpRequestMessage();
        // An absolute ResourceUri is sent as is; a relative one resolves against the client's
        // BaseAddress.
        httpRequestMessage.RequestUri = design.ResourceUri;
        httpRequestMessage.Method = HttpMethod.Get;

        using (httpRequestMessage)
        {
            httpRequestMessage.Headers.Authorization = GetIntegrationHeader(projectId);

            ServiceTelemetryTracker telemetry = ServiceTelemetryTracker.StartNew("Cloud/OTA", "DownloadSingleDesign");

            var httpResponseMessage = await this.httpClient.SendAsync(httpRequestMessage, cancellationToken);
            telemetry.StopAndPost(httpResponseMessage.IsSuccessStatusCode);
            httpResponseMessage.EnsureSuccessStatusCode();

            // FileMode.Create overwrites any existing file, and FileShare.None blocks other access
            // until the copy finishes.
            using (var fileStream = new FileStream(fullPath, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                // The cancellation token is not passed here, so it cannot stop the copy once it
                // has started.
                await httpResponseMessage.Content.CopyToAsync(fileStream);
            }
        }
    }
  }
}
