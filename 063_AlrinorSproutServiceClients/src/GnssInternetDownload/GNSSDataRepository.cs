namespace Alrinor.Sprout.Service.Clients.GnssInternetDownload
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Net;
  using System.Net.Security;
  using System.Security.Cryptography.X509Certificates;
  using System.ServiceModel;
  using System.Threading;
  using System.Threading.Tasks;
  using Alrinor.Sprout.Dom.Gnss;
  using Alrinor.Sprout.Math.Units;
  using Alrinor.Sprout.Persistence;
  using Alrinor.Sprout.Service.Contracts.GnssInternetDownload;
  using NLog;

  /// <summary>
  /// Represents a service client that can perform GNSS related downloads.
  /// </summary>
  public sealed class GNSSDataRepository : IGNSSDataRepository
  {
    /// <summary>
    /// The nlog object instance for logging
    /// </summary>
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

    /// <summary>
    /// The GNSS download service.
    /// </summary>
    private IGNSSDataRepositoryService service;

    /// <summary>
    /// The factory used to create the service channel, or null when a service was supplied directly.
    /// </summary>
    private readonly ChannelFactory<IGNSSDataRepositoryService> factory;

    /// <summary>
    /// Guards replacement of the service channel.
    /// </summary>
    private readonly object channelLock = new object();

    /// <summary>
    /// Initializes a new instance of the <see cref="GNSSDataRepository"/> class.
    /// </summary>
    /// <param name="serviceEndpoint">service end point.</param>
    /// <exception cref="ArgumentException">If endpoint is null or empty</exception>
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public GNSSDataRepository(string serviceEndpoint)
    {
      if (string.IsNullOrEmpty(serviceEndpoint))
      {
        throw new ArgumentException("Service endpoint can not be null.");
      }

      // This handler is added to a process-wide static event on every construction and is never
      // removed, so each instance stays referenced by ServicePointManager and its check runs for
      // every HTTPS connection in the process, not only this service's.
      ServicePointManager.ServerCertificateValidationCallback += ValidateCertificate;
      BasicHttpBinding binding = new BasicHttpBinding();
      // The buffer limits must agree: with buffered transfer, MaxBufferSize has to equal
      // MaxReceivedMessageSize or WCF rejects the binding when the channel is opened.
      binding.MaxBufferPoolSize = 2000000000;
      binding.MaxReceivedMessageSize = 2000000000;
      binding.MaxBufferSize = 2000000000;
      // Transport mode requires an https endpoint address; with no client credential, the server
      // certificate is the only check on the connection.
      binding.Security.Mode = BasicHttpSecurityMode.Transport;
      binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;
      EndpointAddress address = new EndpointAddress(serviceEndpoint);
      ChannelFactory<IGNSSDataRepositoryService> factory = new ChannelFactory<IGNSSDataRepositoryService>(binding, address);
      // The channel is shared by every call on this instance; a channel that faults is replaced
      // with a new one before the next call.
      this.factory = factory;
      this.service = factory.CreateChannel();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="GNSSDataRepository"/> class.
    /// internal constructor
    /// </summary>
    /// <param name="service">The service.</param>
    /// <exception cref="System.ArgumentNullException">service</exception>
    internal GNSSDataRepository(IGNSSDataRepositoryService service)
    {
      if (null != service)
      {
        this.service = service;
      }
      else
      {
        throw new ArgumentNullException(nameof(service));
      }
    }

    /// <summary>
    /// Gets the ephemeris data urls.
    /// </summary>
    /// <param name="observationStart">The observation start time (in GPS reference timeframe).</param>
    /// <param name="duration">The duration of the observation.</param>
    /// <returns>A list of ephemeris data URLs organized by collection identifier and grouped by epoch.</returns>
    public IDictionary<GPSTime, List<GNSSDownloadItem>> GetEphemerisDataUrls(GPSTime observationStart, TimeSpan duration)
    {
      try
      {
        return this.GetService().GetEphemerisDataUrls(observationStart, duration);
      }
      catch (Exception ex)
      {
        // Only the exception message is logged, not the stack trace or inner exceptions.
        Logger.Error("Error occurred at GetEphemerisDataUrls:" + ex.Message);
      }

      return null;
    }

    /// <summary>
    /// Gets the GNSS message groups.
    /// </summary>
    /// <param name="startTime">The start time.</param>
    /// <param name="duration">The duration.</param>
    /// <returns>Collection of GNSS message groups within the duration, count = (duration / 24hrs + 1)</returns>
    public async Task<List<GNSSMessageGroup>> GetGNSSMessageGroupsAsync(GPSTime startTime, TimeSpan duration)
    {
      try
      {
        List<GNSSMessageGroup> gnssMessageGroups = null;
        // Each element is one serialized message group; elements that deserialize to null are
        // dropped, so the result can hold fewer groups than the service sent.
        List<byte[]> data = await this.GetService().GetGNSSMessageGroupsAsync(startTime, duration);
        // The list is created after the call succeeds, so a null payload yields an empty list
        // while a failed call yields null.
        gnssMessageGroups = new List<GNSSMessageGroup>();

        if (data != null)
        {
          foreach (byte[] byteArray in data)
          {
            GNSSMessageGroup gnssMessageGroup = BinaryConverter.FromByteArray<GNSSMessageGroup>(byteArray);
            if (gnssMessageGroup != null)
            {
              gnssMessageGroups.Add(gnssMessageGroup);
            }
          }
        }

        return gnssMessageGroups;
      }
      catch (Exception ex)
      {
        Logger.Error("Error occurred at GetGNSSMessageGroupsAsync:" + ex.Message);
      }

      return null;
    }

    /// <summary>
    /// Gets the GNSS message groups.
    /// </summary>
    /// <param name="startTime">The start time.</param>
    /// <param name="duration">The duration.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>Collection of GNSS message groups within the duration, count = (duration / 24hrs + 1)</returns>
    public async Task<List<GNSSMessageGroup>> GetGNSSMessageGroupsAsync(GPSTime startTime, TimeSpan duration, CancellationToken cancellationToken)
    {
      try
      {
        List<GNSSMessageGroup> gnssMessageGroups = null;
        GPSTime currentStartTime = startTime;
        // The end bound is inclusive, so a zero duration still makes one request and a two-day
        // span makes three, one per day starting at startTime.
        GPSTime observationEndDate = startTime + duration;
        gnssMessageGroups = new List<GNSSMessageGroup>();

        while (currentStartTime <= observationEndDate)
        {
          // Cancellation is checked only between days, so a request already in flight runs to
          // completion; the resulting OperationCanceledException is caught below, logged, and
          // turned into a null result.
          cancellationToken.ThrowIfCancellationRequested();
          // Each day is fetched with a zero duration through the overload above, which logs its
          // own errors and returns null instead of throwing; a failed day is therefore skipped and
          // the other days are still returned.
          List<GNSSMessageGroup> gnssMessageGroupsPerDay = await this.GetGNSSMessageGroupsAsync(currentStartTime, TimeSpan.Zero);

          if (gnssMessageGroupsPerDay != null)
          {
            gnssMessageGroups.AddRange(gnssMessageGroupsPerDay);
          }

          currentStartTime += TimeSpan.FromDays(1);
        }

        return gnssMessageGroups;
      }
      catch (Exception ex)
      {
        Logger.Error("Error occurred at GetGNSSMessageGroupsAsync:" + ex.Message);
      }

      return null;
    }

    /// <summary>
    /// Gets the navigation data urls.
    /// </summary>
    /// <param name="observationStart">The observation start time (in GPS reference timeframe).</param>
    /// <param name="duration">The duration of the observation.</param>
    /// <returns>A list of uris.</returns>
    public IEnumerable<Uri> GetNavigationDataUrls(GPSTime observationStart, TimeSpan duration)
    {
      try
      {
        return this.GetService().GetNavigationDataUrls(observationStart, duration);
      }
      catch (Exception ex)
      {
        Logger.Error("Error occurred at GetNavigationDataUrls:" + ex.Message);
      }

      return null;
    }

    /// <summary>
    /// Gets the observations data urls.
    /// </summary>
    /// <param name="stations">The stations.</param>
    /// <param name="observationStart">The observation start time (in GPS reference timeframe).</param>
    /// <param name="duration">The observation duration.</param>
    /// <returns>A list of uris.</returns>
    public IEnumerable<Uri> GetObservationsDataUrls(IEnumerable<IGNSSReferenceStation> stations, GPSTime observationStart, TimeSpan duration)
    {
      try
      {
        // Each station becomes a StationId_DataProvider key, e.g. a station with ID "AB12" from
        // provider "P" becomes "AB12_P". A null stations argument throws inside the try and yields
        // null.
        return this.GetService().GetObservationsDataUrls(stations.Select(s => s.StationId + "_" + s.DataProvider).ToList(), observationStart, duration);
      }
      catch (Exception ex)
      {
        Logger.Error("Error occurred at GetObservationsDataUrls:" + ex.Message);
      }

      return null;
    }

    /// <summary>
    /// Gets the precise ephemeris data urls.
    /// </summary>
    /// <param name="observationStart">The observation start time (in GPS reference timeframe).</param>
    /// <param name="duration">The duration of the observation.</param>
    /// <param name="dataProvider">The optional name of the data provider.</param>
    /// <returns>A list of uris.</returns>
    public IEnumerable<Uri> GetPreciseEphemerisDataUrls(GPSTime observationStart, TimeSpan duration, string dataProvider = null)
    {
      try
      {
        // The dataProvider argument is not passed on; the service is always called with true.
        return this.GetService().GetPreciseEphemerisDataUrls(observationStart, duration, true);
      }
      catch (Exception ex)
      {
        Logger.Error("Error occurred at GetPreciseEphemerisDataUrls:" + ex.Message);
      }

      return null;
    }

    /// <summary>
    /// Gets the service channel, replacing a faulted one first.
    /// </summary>
    /// <returns>The service channel.</returns>
    private IGNSSDataRepositoryService GetService()
    {
      lock (this.channelLock)
      {
        ICommunicationObject channel = this.service as ICommunicationObject;
        if (this.factory != null && channel != null && channel.State == CommunicationState.Faulted)
        {
          channel.Abort();
          this.service = this.factory.CreateChannel();
        }

        return this.service;
      }
    }

    /// <summary>
    /// Validates the certificate.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="certificate">The certificate.</param>
    /// <param name="chain">The chain.</param>
    /// <param name="sslpolicyerrors">The sslpolicyerrors.</param>
    /// <returns>Certificate validation status.</returns>
    private bool ValidateCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslpolicyerrors)
    {
      // A certificate is accepted only when the platform reports no policy errors.
      return sslpolicyerrors == SslPolicyErrors.None;
    }
  }
}
