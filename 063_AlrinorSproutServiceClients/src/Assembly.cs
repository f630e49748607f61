/*
 * Registers client services into the shared ServiceProvider.Current registry, reading endpoint
 * addresses from ServicesConfiguration.Instance where a client needs one. Initialize is the entry
 * point: it runs five setup methods, each of which looks up an endpoint by service name, builds a
 * client and registers it, logging the exceptions it catches. Some clients fall back to defaults
 * when configuration is missing or fails, while others are registered only when a non-empty
 * address is configured. Three clients held in static fields are then registered with no
 * configuration lookup.
 */
using System;
using System.Net.Http;
using System.Reflection;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Utility.DynamicProxy;
using Alrinor.Sprout.Service.Clients.AssetsProxy;
using Alrinor.Sprout.Service.Contracts.AssetsProxy;
using Alrinor.Sprout.Service.Clients.AutodeskBim360;
using Alrinor.Sprout.Service.Contracts.AutodeskBim360;
using Alrinor.Sprout.Service.Clients.BentleyWSG;
using Alrinor.Sprout.Service.Contracts.BentleyWSG;
using Alrinor.Sprout.Service.Clients.Bricsys247;
using Alrinor.Sprout.Service.Contracts.Bricsys247;
using Alrinor.Sprout.Service.Contracts.Configuration;
using Alrinor.Sprout.Service.Clients.GnssInternetDownload;
using Alrinor.Sprout.Service.Contracts.GnssInternetDownload;
using Alrinor.Sprout.Service.Clients.Localization;
using Alrinor.Sprout.Service.Localization.Contracts;
using Alrinor.Sprout.Service.Clients.Procore;
using Alrinor.Sprout.Service.Contracts.Procore;
using Alrinor.Sprout.Service.Clients.Telematics;
using Alrinor.Sprout.Service.Contracts.Telematics;
using NLog;
using RestSharp;
using System.Linq;

namespace Alrinor.Sprout.Service.Clients
{
    /// <summary>
    /// Class to register client services to the service registry.
    /// </summary>
    public abstract class Assembly
    {
        /// <summary>
        /// This member holds the conditional instance of the AutodeskBim360 client. If it is not configured, we should not resolve it.
        /// </summary>
        static readonly LazyProxy<IAutodeskBim360Client> AutodeskBim360ClientInstanceField =
            new LazyProxy<IAutodeskBim360Client>(() => new AutodeskBim360Client());

        /// <summary>
        /// This member holds the conditional instance of the BentleyWSG client. If it is not configured, we should not resolve it.
        /// </summary>
        static readonly LazyProxy<IBentleyWSGClient> BentleyWSGClientInstanceField =
            new LazyProxy<IBentleyWSGClient>(() => new BentleyWSGClient(new RestClient()));

        /// <summary>
        /// This member holds the conditional instance of the Bricsys247 client. If it is not configured, we should not resolve it.
        /// </summary>
        static readonly LazyProxy<IBricsys247Client> Bricsys247ClientInstanceField =
            new LazyProxy<IBricsys247Client>(() => new Bricsys247Client());

        /// <summary>
        /// The infinity's user agent for server side
        /// </summary>
        private static readonly string InfinityUserAgent = "Infinity 3.0 (Windows x64)";

        /// <summary>
        /// Shared by the setup methods to record the exceptions they catch during registration.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Initilizes the instance of procore client.
        /// </summary>
        static void SetupProcoreClient()
        {
            LazyProxy<IProcoreClient> procoreClient;
            try
            {
                // SingleOrDefault yields null when no entry has this name and throws when more
                // than one does; that exception lands in the catch below.
                ServiceEndpointConfiguration endpoint = ServicesConfiguration.Instance.ServiceEndpoints.OfType<ServiceEndpointConfiguration>().SingleOrDefault(ep => string.Equals(ep.ServiceName, "Procore"));
                // Only a null address falls back to the default; an entry whose address is an
                // empty string passes through unchanged, because ?? does not test for emptiness.
                string baseEndPoint = endpoint?.EndpointAddress ?? ProcoreClient.DefaultBaseEndPoint;
                procoreClient = new LazyProxy<IProcoreClient>(() => new ProcoreClient(new RestClient(baseEndPoint)));
            }
            catch(Exception ex)
            {
                Logger.Error(ex);
                // The fallback uses the parameterless constructor, so the client's own defaults
                // apply instead of a configured address.
                procoreClient = new LazyProxy<IProcoreClient>(() => new ProcoreClient());
            }
            // Registration sits after the try/catch, so a Procore client is registered whichever
            // branch ran.
            ServiceProvider.Current.RegisterExport<IProcoreClient>(procoreClient.Value);
        }

        /// <summary>
        /// This section initializes the telemetry clients
        /// </summary>
        private static void SetupTelematicsClients()
        {
            try
            {
                var endpoint = ServicesConfiguration.Instance.ServiceEndpoints.OfType<ServiceEndpointConfiguration>()
                .SingleOrDefault(ep => string.Equals(ep.ServiceName, "TelematicsClient"));
                // For example, with no "TelematicsClient" entry, endpoint is null and the built-in
                // address is used; with an empty address, new Uri("") below throws
                // UriFormatException and the catch takes over.
                string baseEndpoint = endpoint?.EndpointAddress ?? "https://portal.hxgncontent.com/";

                // TelematicsHttpHandler wraps a plain HttpClientHandler, so every request this
                // client sends passes through it first.
                HttpClient client = new HttpClient(new TelematicsHttpHandler(new HttpClientHandler()));
                client.BaseAddress = new Uri(baseEndpoint);

                ServiceProvider.Current.RegisterExport<ITelematicsService>(new TelematicsService(client));
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                // The fallback client has neither the wrapping handler nor a base address, but the
                // service is still registered.
                ServiceProvider.Current.RegisterExport<ITelematicsService>(new TelematicsService(new HttpClient()));
            }
        }

        /// <summary>
        /// Registers the GNSS repository only when a non-empty "GNSSDownload" address is
        /// configured; otherwise the interface is left unregistered.
        /// </summary>
        static void SetupGNSSDataRepository()
        {
            ServiceEndpointConfiguration endpoint = ServicesConfiguration.Instance.ServiceEndpoints.OfType<ServiceEndpointConfiguration>().SingleOrDefault(ep => string.Equals(ep.ServiceName, "GNSSDownload"));
            string downloadServiceBaseUrl = endpoint?.EndpointAddress;
            // Only construction and registration are inside the try, and the catch logs just the
            // exception message, not the stack trace.
            try
            {
                if (!string.IsNullOrEmpty(downloadServiceBaseUrl))
                    ServiceProvider.Current.RegisterExport<IGNSSDataRepository>(new GNSSDataRepository(downloadServiceBaseUrl));
            }
            catch (Exception ex)
            {
                Logger.Error("Unable to register GNSSDataRepository: " + ex.Message);
            }
        }

        /// <summary>
        /// Follows the GNSS setup pattern, keyed on "LocalizationRepository": nothing is registered
        /// without a non-empty address.
        /// </summary>
        static void SetupLocalizationClient()
        {
            ServiceEndpointConfiguration endpoint = ServicesConfiguration.Instance.ServiceEndpoints.OfType<ServiceEndpointConfiguration>().SingleOrDefault(ep=>ep.ServiceName== "LocalizationRepository");
            string localizationServiceBaseUrl = endpoint?.EndpointAddress;
            try
            {
                // A malformed address makes new Uri throw UriFormatException, which the catch
                // turns into a log entry with no registration; the repository is created with the
                // User role.
                if (!string.IsNullOrEmpty(localizationServiceBaseUrl))
                    ServiceProvider.Current.RegisterExport<ILocalizationDataRepository>(new LocalizationRepository(new Uri(localizationServiceBaseUrl),new HttpClient(),LocalizationRepository.Role.User));
            }
            catch (Exception ex)
            {
                Logger.Error("Unable to register LocalizationRepository: " + ex.Message);
            }
        }

        /// <summary>
        /// Configure the assets proxy client for X3047.
        /// </summary>
        private static void SetupAssetProxyClient()
        {
            var endpoint = ServicesConfiguration.Instance.ServiceEndpoints.OfType<ServiceEndpointConfiguration>().SingleOrDefault(ep => ep.ServiceName == "X3047LanreFenReferenceStationsService");
            string baseEndpoint = endpoint?.EndpointAddress;
            try
            {
                // Returning from inside the try skips registration when no address is configured,
                // and no error is logged in that case.
                if (string.IsNullOrEmpty(baseEndpoint))
                    return;

                // Requests from this RestClient carry the fixed InfinityUserAgent string as their
                // User-Agent header.
                ServiceProvider.Current.RegisterExport<IAssetsProxyService>(new AssetsProxyService(
                    new RestClient(baseEndpoint) { UserAgent = InfinityUserAgent }));
            }
            catch (Exception ex)
            {
                Logger.Error("Unable to register X3047LanreFenReferenceStationsService services: " + ex.Message);
            }
        }

        /// <summary>
        /// Initializes all embedded client interfaces into the service registry.
        /// </summary>
        public static void Initialize()
        {
            // Telematics and Procore always end up registered, using fallbacks when needed, while
            // the GNSS, localization and assets clients are registered only when configured.
            SetupTelematicsClients();
            SetupGNSSDataRepository();
            SetupLocalizationClient();
            SetupAssetProxyClient();
            // Register Procore Client
            SetupProcoreClient();

            // Register the Autodesk client
            ServiceProvider.Current.RegisterExport<IAutodeskBim360Client>(AutodeskBim360ClientInstanceField.Value);
            // These two clients and the one registered above come from static fields and are
            // registered regardless of configuration.
            ServiceProvider.Current.RegisterExport<IBricsys247Client>(Bricsys247ClientInstanceField.Value);
            ServiceProvider.Current.RegisterExport<IBentleyWSGClient>(BentleyWSGClientInstanceField.Value);
        }
    }
}
