namespace Alrinor.Sprout.Service.Clients.GnssInternetDownload
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Net;
    using System.Net.Security;
    using System.Security.Cryptography.X509Certificates;
    using System.ServiceModel;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Service.Contracts.GnssInternetDownload;
    using Alrinor.Sprout.Service.Contracts.GnssInternetDownload.Models;

    using NLog;

    using ReferenceStation = Alrinor.Sprout.Service.Contracts.GnssInternetDownload.Models.ReferenceStation;

    /// <summary>
    /// Reference station repository service implementation
    /// </summary>
    public sealed class GNSSReferenceStationRepository : IGNSSReferenceStationRepository
    {
        /// <summary>
        /// Logger object for this class.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The reference station repository service client.
        /// </summary>
        private readonly IGNSSReferenceStationRepositoryService service;

        /// <summary>
        /// Initializes a new instance of the <see cref="GNSSReferenceStationRepository"/> class.
        /// </summary>
        /// <param name="serviceEndpoint">
        /// The service endpoint.
        /// </param>
        /// <exception cref="ArgumentException">
        /// Thrown if the <paramref name="serviceEndpoint"/> is null or empty.
        /// </exception>
        [ExcludeFromCodeCoverage]
        public GNSSReferenceStationRepository(string serviceEndpoint)
        {
            // The callback is process-wide on ServicePointManager, so every construction adds
            // another delegate that stays registered for all HTTPS connections in the process.
            ServicePointManager.ServerCertificateValidationCallback =
            (ServicePointManager.ServerCertificateValidationCallback + (this.ValidateCertificate));
            // The argument check runs after the callback is registered, so an invalid endpoint
            // still leaves the handler attached.
            if (string.IsNullOrEmpty(serviceEndpoint))
            {
                throw new ArgumentException("serviceEndpoint is not valid");
            }

            var binding = new BasicHttpBinding();
            // The three size limits are kept equal, since with buffered transfer WCF expects
            // MaxBufferSize to match MaxReceivedMessageSize.
            binding.MaxBufferPoolSize = 2000000000;
            binding.MaxReceivedMessageSize = 2000000000;
            binding.MaxBufferSize = 2000000000;
            // Transport mode means the endpoint must be an https address, with no client
            // credentials sent.
            binding.Security.Mode = BasicHttpSecurityMode.Transport;
            binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;
            var address = new EndpointAddress(serviceEndpoint);

            var channelFactory = new ChannelFactory<IGNSSReferenceStationRepositoryService>(binding, address);
            // The channel factory is not kept or closed, so the channel is the only reference to
            // it.
            this.service = channelFactory.CreateChannel();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GNSSReferenceStationRepository"/> class.
        /// </summary>
        /// <param name="service">
        /// The reference station repository service.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// Thrown if <paramref name="service"/> is null.
        /// </exception>
        internal GNSSReferenceStationRepository(IGNSSReferenceStationRepositoryService service)
        {
            // This constructor skips the certificate callback and binding setup and uses the
            // supplied service directly.
            if (service == null)
            {
                throw new ArgumentNullException("service");
            }

            this.service = service;
        }

        /// <summary>
        /// Returns a reference station close to the given position.
        /// </summary>
        /// <param name="position">
        /// The reference <see cref="IPosition"/>.
        /// </param>
        /// <param name="radius">
        /// The radius in meters around <paramref name="position"/> within which reference 
        /// stations are to be returned. 
        /// </param>
        /// <param name="dataProviders">the names of the data providers to get stations from</param>
        /// <returns>
        /// The close by <see cref="IGNSSReferenceStation"/>s around the <paramref name="position"/>. 
        /// Returns an empty collection if there is no <see cref="IGNSSReferenceStation"/> close by.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// Thrown if <paramref name="position"/> is null.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// Thrown if <paramref name="position"/> is not in WGS84 or <paramref name="radius"/> is invalid.
        /// </exception>
        public IEnumerable<IGNSSReferenceStation> GetNearestStations(IPosition position, double radius, IEnumerable<string> dataProviders = null)
        {
            if (position == null)
            {
                throw new ArgumentNullException("position");
            }

            if (!position.IsWGS84())
            {
                throw new ArgumentException("position");
            }

            if (double.IsNaN(radius) || radius < 0)
            {
                throw new ArgumentException("radius is not valid");
            }

            var stations = new List<GNSSReferenceStation>();
            // The input is copied so that the conversion does not change the caller's position.
            var positionInEllipsoidal = new Position(position);
            // A cartesian position is converted; the exception is thrown when that conversion fails.
            if (positionInEllipsoidal.IsWGS84Cartesian() && !positionInEllipsoidal.ConvertWGS84CartesianToEllipsoidal())
            {
                throw new InvalidOperationException("position could not be converted to ellipsoidal");
            }

            try
            {
                // The service takes longitude before latitude: Y maps to longitude and X to
                // latitude after the ellipsoidal conversion.
                var referenceStations =
                    this.service.GetNearestStations(
                        positionInEllipsoidal.Y.ToLongitude(AngularUnit.Radians),
                        positionInEllipsoidal.X.ToLatitude(AngularUnit.Radians),
                        radius,
                        dataProviders?.ToArray());

                stations.AddRange(referenceStations.Select(referenceStation => Conversion.ToGNSSReferenceStation(referenceStation)));
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }

            // The result is never null, even when the call fails.
            return stations;
        }

        /// <summary>
        /// Returns all of the reference stations available in the repository.
        /// </summary>
        /// <param name="dataProviders">The names of the data providers to get stations from; Use null for providers from all sources.</param>
        /// <returns>The <see cref="IGNSSReferenceStation"/>s available in the repository.</returns>
        public IEnumerable<IGNSSReferenceStation> GetStations(IEnumerable<string> dataProviders = null)
        {
            var stations = new List<GNSSReferenceStation>();
            try
            {
                List<ReferenceStation> referenceStations =
                    this.service.GetStations(dataProviders?.ToArray());
                stations.AddRange(
                    referenceStations.Select(referenceStation => Conversion.ToGNSSReferenceStation(referenceStation)));
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }

            return stations;
        }

        /// <summary>
        /// Validates the certificate.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="certificate">The certificate.</param>
        /// <param name="chain">The chain.</param>
        /// <param name="sslpolicyerrors">The SSL policy errors.</param>
        /// <returns>True if the certificate passed validation without errors.</returns>
        private bool ValidateCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslpolicyerrors)
        {
            // A chained callback returns the result of the last delegate, so with several
            // registrations this handler's answer overrides earlier ones.
            return sslpolicyerrors == SslPolicyErrors.None;
        }
    }
}
