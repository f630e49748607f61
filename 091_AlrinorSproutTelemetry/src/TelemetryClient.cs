/*
 * Sends application telemetry to Application Insights behind the ITelemetryClient interface, and
 * only when analytics have been accepted. Instance lazily runs the private constructor, which
 * reads the analytics choice and, if accepted, builds and configures a client on the shared active
 * configuration. When the choice is missing or rejected, appInsightsClient stays null and every
 * tracking and flush call quietly does nothing. Each constructor that gets a client also registers
 * a device-id initializer and hooks process-wide crash events, which record the exception as a
 * crash and then flush.
 */
namespace Alrinor.Sprout.Telemetry
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Linq;
    using System.Reflection;
    using System.Security;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows;
    using global::Alrinor.Sprout.Extensions;
    using global::Alrinor.Sprout.Telemetry.Contracts;
    using global::Alrinor.Sprout.Telemetry.Contracts.Configuration;
    using global::Alrinor.Sprout.Utility;
    using Microsoft.ApplicationInsights;
    using Microsoft.ApplicationInsights.DataContracts;
    using Microsoft.ApplicationInsights.Extensibility;
    using Microsoft.ApplicationInsights.Extensibility.Implementation;
    using Microsoft.ApplicationInsights.Extensibility.Implementation.Tracing;
    using Microsoft.ApplicationInsights.WindowsServer;
    using Microsoft.ApplicationInsights.WindowsServer.TelemetryChannel;
    using NLog;
    using AppInsightsConfiguration = Microsoft.ApplicationInsights.Extensibility.TelemetryConfiguration;
    using TelemetryConfiguration = global::Alrinor.Sprout.Telemetry.Contracts.Configuration.TelemetryConfiguration;

    #endregion

    public sealed partial class TelemetryClient : ITelemetryClient
    {
        #region Constructors and Destructors

        public TelemetryClient(Microsoft.ApplicationInsights.TelemetryClient client)
        {
            // The injected client is used as given; unlike the private path, no context fields are
            // set here, but the initializer and crash handlers are still installed.
            if (client == null)
            {
                throw new ArgumentNullException(nameof(client));
            }

            appInsightsClient = client;

            AddInitializers();

            TaskScheduler.UnobservedTaskException += OnUnobservedException;
            AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;
        }

        [ExcludeFromCodeCoverage]
        private TelemetryClient()
        {
            // Convert.ToString turns a missing (null) registry value into an empty string, so
            // "never asked" and "rejected" both fall into the disabled branch below.
            var analyticsAccepted = Convert.ToString(RegistryUtils.GetValue(RegistryValueNames.AnalyticsAcceptedValueName, InfinityRegistryKey, 0), CultureInfo.InvariantCulture);

            if (string.IsNullOrEmpty(analyticsAccepted) || string.Equals(analyticsAccepted, AnalyticsRejectedValue))
            {
                Logger.Info(Resources.TelemetryDisabled);
                // Returning here leaves appInsightsClient null and skips the crash-event
                // subscriptions, so no telemetry of any kind is sent for the process.
                return;
            }

            appInsightsClient = CreateAppInsightsClient();

            AddInitializers();

            TaskScheduler.UnobservedTaskException += OnUnobservedException;
            AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;
        }

        #endregion

        #region ITelemetryClient Members

        /// <summary>
        ///   Gets the instance.
        /// </summary>
        /// <value>
        ///   The instance.
        /// </value>
        [ExcludeFromCodeCoverage]
        public static ITelemetryClient Instance
        {
            // Lazy's default mode runs the private constructor once, on first access, even if
            // several threads read Instance at the same time.
            get
            {
                return InstanceField.Value;
            }
        }

        public void AddContextProperty(string key, string value, bool encrypt)
        {
            // Reads the field once into a local, and does nothing when telemetry is disabled.
            var telemetryClient = appInsightsClient;
            if (telemetryClient != null)
            {
                var properties = telemetryClient.Context?.GlobalProperties;
                if (properties != null)
                {
                    // The indexer sets or overwrites the key, so setting the same key again
                    // replaces the earlier value; when encrypt is true, the value is stored
                    // encrypted with the telemetry key, and every later item carries it.
                    properties[key] = encrypt ? value.Encrypt(SecureExtension.TelemetrySecureKey) : value;
                }
            }
        }

        public void TrackRequest(string request, DateTimeOffset startTime, TimeSpan elapsedTime, string reasonPhrase, bool isSuccessStatusCode)
        {
            // A null client makes this a no-op, like every other tracking call.
            appInsightsClient?.TrackRequest(request, startTime, elapsedTime, reasonPhrase, isSuccessStatusCode);
        }
        #endregion

        #region Explicit Interface Methods

        void ITelemetryClient.Flush(int allowTimeForFlushing)
        {
            Flush(allowTimeForFlushing);
        }

        void ITelemetryClient.TrackException(Exception exception, IDictionary<string, string> properties, IDictionary<string, double> metrics)
        {
            // The ExceptionTelemetry is built even when telemetry is disabled and is then dropped
            // by the null-conditional call at the end.
            var exceptionTelemetry = new ExceptionTelemetry(exception);

            if (properties != null && properties.Any())
            {
                foreach (var property in properties)
                {
                    exceptionTelemetry.Properties.Add(property);
                }
            }

            if (metrics != null && metrics.Any())
            {
                foreach (var metric in metrics)
                {
                    exceptionTelemetry.Metrics.Add(metric);
                }
            }

            appInsightsClient?.TrackException(exceptionTelemetry);
        }

        void ITelemetryClient.TrackFeature(string featureCategory, string featureName, IDictionary<string, string> properties, IDictionary<string, double> metrics)
        {
            // Features are reported as page views named after the feature, with the category
            // carried as a custom property.
            var pageView = new PageViewTelemetry(featureName);

            if (!string.IsNullOrEmpty(featureCategory))
            {
                // The category goes in first, so a caller property under the same key makes
                // IDictionary.Add throw an ArgumentException.
                pageView.Properties.Add(CustomPropertyFeatureCategoryKey, featureCategory);
            }

            if (properties != null && properties.Any())
            {
                foreach (var property in properties)
                {
                    pageView.Properties.Add(property.Key, property.Value);
                }
            }

            if (metrics != null && metrics.Any())
            {
                foreach (var metric in metrics)
                {
                    pageView.Metrics.Add(metric.Key, metric.Value);
                }
            }

            appInsightsClient?.TrackPageView(pageView);
        }

        void ITelemetryClient.TrackMetric(string metricsName, double value, IDictionary<string, string> properties)
        {
            var telemetry = new MetricTelemetry(metricsName, value);

            if (properties != null && properties.Any())
            {
                foreach (var property in properties)
                {
                    telemetry.Properties.Add(property.Key, property.Value);
                }
            }

            // The raw properties dictionary is passed straight to the SDK overload.
            appInsightsClient?.TrackMetric(metricsName, value, properties);
        }

        #endregion

        #region Methods

        /// <summary>
        ///   Adds the initializers.
        /// </summary>
        private static void AddInitializers()
        {
            // Adds to the process-wide active configuration, so the initializer affects every
            // client built on that configuration.
            AppInsightsConfiguration.Active.TelemetryInitializers.Add(new DeviceIdTelemetryInitializer());

            Logger.Info(Resources.TelemetryMachineId, SystemUtils.TelemetryMachineId.SecureHash());
        }


        /// <summary>
        ///   Creates the application insights client.
        /// </summary>
        /// <returns>
        ///   the client
        /// </returns>
        [ExcludeFromCodeCoverage]
        private static Microsoft.ApplicationInsights.TelemetryClient CreateAppInsightsClient()
        {
            // If the entry assembly is null (for example under some hosts), the version is
            // formatted from null and userAgent begins with a space.
            var version = string.Format(Resources.ApplicationVersion, Assembly.GetEntryAssembly()?.GetName()?.Version);

            var userAgent = Assembly.GetEntryAssembly()?.GetName()?.Name + " " + version;

            var telemetryConfiguration = TelemetryConfiguration.ActiveConfiguration;

            var telemetryChannel = new ServerTelemetryChannel();
            // The channel is initialized against the active configuration before it is assigned,
            // so it is ready when the client below starts sending.
            telemetryChannel.Initialize(AppInsightsConfiguration.Active);

            AppInsightsConfiguration.Active.TelemetryChannel = telemetryChannel;

            AppInsightsConfiguration.Active.InstrumentationKey = telemetryConfiguration.InstrumentationKey.Value;

            var diagnosticsTelemetryModule = TelemetryModules.Instance.Modules.OfType<DiagnosticsTelemetryModule>().FirstOrDefault();

            if (diagnosticsTelemetryModule != null)
            {
                // Turns off the periodic heartbeat items, so only events this class tracks are
                // sent.
                diagnosticsTelemetryModule.IsHeartbeatEnabled = false;
            }

            var telemetryClient = new Microsoft.ApplicationInsights.TelemetryClient(AppInsightsConfiguration.Active);

            // Set session data:
            var session = telemetryClient.Context.Session;

            // A new GUID per client, so each process run is its own session.
            session.Id = Guid.NewGuid().ToString();

            telemetryClient.Context.Device.OperatingSystem = SystemUtils.OsFriendlyName;

            telemetryClient.Context.User.UserAgent = userAgent;

            // Only a hash of the Windows user name is sent, never the name itself.
            telemetryClient.Context.User.Id = Environment.UserName.SecureHash();

            telemetryClient.Context.Component.Version = version;

            telemetryClient.Context.Device.ScreenResolution = string.Format(Resources.TelemetryScreenResolution, SystemParameters.PrimaryScreenWidth, SystemParameters.PrimaryScreenHeight);

            // Copying the session id into global properties makes it show up as a custom property
            // on every item, in addition to the standard session context field.
            telemetryClient.Context.GlobalProperties[CustomProperties.General.SessionId] = telemetryClient.Context.Session.Id;

            return telemetryClient;
        }

        private void Flush(int allowTimeForFlushing)
        {
            // Errors are logged and swallowed because this runs inside crash handlers, where a
            // second exception would hide the first.
            try
            {
                if (appInsightsClient == null)
                {
                    return;
                }

                // With a wait of 0 the method returns right after Flush; Thread.Sleep treats -1 as
                // an infinite wait and throws on other negatives, which the catch below logs.
                appInsightsClient.Flush();
                // Give the client some time to flush.
                Thread.Sleep(allowTimeForFlushing);
            }
            catch (Exception exception)
            {
                Logger.Error(exception);
            }
        }

        [ExcludeFromCodeCoverage]
        private void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Dictionary<string, string> properties = null;

            // With the invariant culture, true.ToString gives "True", so crash items carry the
            // crash key set to "True".
            var crashProperties = new Dictionary<string, string> { { CustomPropertyCrashKey, true.ToString(CultureInfo.InvariantCulture) } };

            properties = crashProperties;

            ((ITelemetryClient)this).TrackException(e.ExceptionObject as Exception, properties, null);

            // Flushing synchronously here gives queued items, including this crash report, a
            // chance to be sent before the handler returns.
            Flush(TelemetryConfiguration.AllowTimeForFlushing);
        }

        [ExcludeFromCodeCoverage]
        private void OnUnobservedException(object sender, UnobservedTaskExceptionEventArgs e)
        {
            Dictionary<string, string> properties = null;

            // Unobserved task faults use their own key, so they can be told apart from
            // whole-process crashes.
            var crashProperties = new Dictionary<string, string> { { CustomPropertyTaskCrashKey, true.ToString(CultureInfo.InvariantCulture) } };

            properties = crashProperties;

            ((ITelemetryClient)this).TrackException(e.Exception.Flatten(), properties, null);

            Flush(TelemetryConfiguration.AllowTimeForFlushing);
        }

        #endregion

        #region Classes

        /// <summary>
        /// Wraps the SDK's device initializer so standard device fields are still filled in and
        /// then replaces the device id with a hashed machine id.
        /// </summary>
        private sealed class DeviceIdTelemetryInitializer : ITelemetryInitializer
        {
            #region Fields

            private readonly object deviceTelemetryInitializer;

            #endregion

            #region Constructors and Destructors

            public DeviceIdTelemetryInitializer()
            {
                deviceTelemetryInitializer = new DeviceTelemetryInitializer();
            }

            #endregion

            #region Explicit Interface Methods

            public void Initialize(Microsoft.ApplicationInsights.Channel.ITelemetry telemetry)
            {
                if (telemetry == null)
                {
                    throw new ArgumentNullException(nameof(telemetry));
                }

                var dti = (DeviceTelemetryInitializer)deviceTelemetryInitializer;
                // The wrapped initializer runs first; setting Device.Id afterwards means the
                // hashed machine id is the value that is kept.
                dti.Initialize(telemetry);

                // The machine id is hashed before it is attached, matching the hashed value logged
                // when the initializer is added.
                telemetry.Context.Device.Id = SystemUtils.TelemetryMachineId.SecureHash();
            }

            #endregion
        }

        #endregion

        #region static

        private static readonly string InfinityRegistryKey = RegistryValueNames.AnalyticsAcceptedValueName;

        /// <summary>
        ///   The instance
        /// </summary>
        private static readonly Lazy<TelemetryClient> InstanceField = new Lazy<TelemetryClient>(() => new TelemetryClient());

        /// <summary>
        /// This is null when analytics were not accepted; because it is readonly, that state lasts
        /// for the life of the instance.
        /// </summary>
        private readonly Microsoft.ApplicationInsights.TelemetryClient appInsightsClient;

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        #endregion
    }
}
