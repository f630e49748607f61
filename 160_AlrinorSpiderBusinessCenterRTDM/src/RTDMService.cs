/*
 * Hosts the RTDM service as an ASP.NET Core web host on HTTP.sys, listening on the control and
 * data channel URL prefixes. Those prefixes are built once from the WCF settings and the SSL flag.
 * WebSocket requests are routed to the control or data channel middleware by port and path base.
 * ConfigureServices registers the components as singletons and also exposes each one as
 * IRTDMProcessComponent, next to the hosted services and event processors. Start builds and starts
 * the host, Stop halts it synchronously, and Dispose stops it and then shuts down the unmanaged
 * dispatcher's completion port.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Alrinor.Spider.BusinessCenter.RTDM.ControlChannel;
using Alrinor.Spider.BusinessCenter.RTDM.DataChannel;
using Alrinor.Spider.BusinessCenter.RTDM.Impl;
using Alrinor.Spider.BusinessCenter.Utils;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Alrinor.Spider.DataDispatcher.Abstractions;
using Alrinor.Spider.DataDispatcher.Unmanaged;
using Microsoft.AspNetCore;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Server.HttpSys;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using NLog.Extensions.Logging;
using NLog.Web;

namespace Alrinor.Spider.BusinessCenter.RTDM
{
    [Serializable]
    public class RTDMStartupException : Exception
    {
        public RTDMStartupException() { }
        public RTDMStartupException(string message) : base(message) { }
        public RTDMStartupException(string message, Exception inner) : base(message, inner) { }

        protected RTDMStartupException(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
    }

    public class RTDMService: IDisposable
    {
        private static readonly NLog.Logger Log = NLog.LogManager.GetCurrentClassLogger();
        private readonly IConfiguration _configuration;
        private IWebHost _rtdmHost;

        /// <summary>
        /// Built once, when the type is first used, with "+" as host, so the prefixes keep the SSL
        /// setting read at that moment for the life of the process.
        /// </summary>
        private static readonly IList<UrlPrefix> ControlChannelPrefixes =
            WcfSettings.GetRtdmControlChannelUrls("+", SSLConfiguration.Instance.IsSslEnabled)
                .Select(UrlPrefix.Create)
                .ToList();

        private static readonly IList<UrlPrefix> DataChannelPrefixes =
            WcfSettings.GetRtdmDataChannelUrls("+", SSLConfiguration.Instance.IsSslEnabled)
                .Select(UrlPrefix.Create)
                .ToList();

        public RTDMService(IConfiguration configuration)
        {
            _configuration = configuration;
        }

        public void RegisterUAMAdminService(IUAMAdminServiceContract service)
        {
            // Does nothing before Start, because the host, and with it the proxy connection,
            // exists only after Start.
            _rtdmHost?.Services.GetRequiredService<ISbcProxyConnection>().RegisterUAMAdminService(service);
        }

        public void Dispose()
        {
            Stop();
            // Called only after Stop has returned and the host has shut down.
            UnmanagedDataDispatcherFactory.ShutdownIOCompletionPort();
        }

        
        public static void Configure(IApplicationBuilder applicationBuilder)
        {
            applicationBuilder.UseWebSockets();
            // The control channel branch is tested first, so a request matching both prefix sets
            // goes to the control channel middleware.
            applicationBuilder.MapWhen(IsControlChannel, app =>
            {
                app.UseMiddleware<RTDMControlChannelMiddleware>();
            });

            applicationBuilder.MapWhen(IsDataChannel, app =>
            {
                app.UseMiddleware<RTDMDataChannelMiddleware>();
            });
        }

        public static bool IsDataChannel(HttpContext context)
        {
            return DataChannelPrefixes.Any(p => MatchesPrefix(context, p));
        }

        public static bool IsControlChannel(HttpContext context)
        {
            return ControlChannelPrefixes.Any(p => MatchesPrefix(context, p));
        }

        private static bool MatchesPrefix(HttpContext context, UrlPrefix urlPrefix)
        {
            //Only matches on first path segment and port. Does not input in scheme
            var port = context.Request.Host.Port ?? (context.Request.IsHttps? 443 : 80);
            return urlPrefix.PortValue == port &&
                   new PathString(urlPrefix.Path).StartsWithSegments(context.Request.PathBase);
        }

        public static void ConfigureServices(IServiceCollection services)
        {
            // The hosts are registered only by their concrete type and still count as process
            // components through the cast in the single-type overload.
            AddRtdmComponent<RTDMControlChannelHost>(services);
            AddRtdmComponent<RTDMDataChannelHost>(services);

            services.AddSingleton<IDataDispatcherFactory, UnmanagedDataDispatcherFactory>();
            services.AddHostedService<DataDispatcherHostedService>();
            services.AddHostedService<StartAllComponentsHostedService>();
            
            AddRtdmComponent<IRTDMDataSource, RTDMDataDispatcherDataSource>(services);
            AddRtdmComponent<IRTDMClientRepository, RTDMClientRepository>(services);
            AddRtdmComponent<ISbcProxyConnection, SbcProxyConnection>(services);
            AddRtdmComponent<IRTDMLicenseProvider, ClmLicenseObserver>(services);
            services.AddSingleton<IRTDMDataAvailabilityProvider, RTDMDataAvailabilityProvider>();

            AddRtdmComponent<IRTDMRoverStatusCache, RTDMRoverStatusCache>(services);
            AddRtdmComponent<IRTDMSiteSatStatusCache, RTDMSiteSatStatusCache>(services);

            // Several implementations share this interface; resolving
            // IEnumerable<IRTDMEventProcessor> returns all four in this order.
            services.AddSingleton<IRTDMEventProcessor, RTDMAuthenticationEventProcessor>();
            services.AddSingleton<IRTDMEventProcessor, RTDMRoverEventProcessor>();
            services.AddSingleton<IRTDMEventProcessor, RTDMSiteEventProcessor>();
            services.AddSingleton<IRTDMEventProcessor, RTDMLoggingEventProcessor>();

            services.AddSingleton<IRTDMChannelEventSerializer, RTDMChannelEventSerializer>();

            AddRtdmComponent<ILoggingEventEntityCache, LoggingEventEntityCache>(services);
        }

        private static void AddRtdmComponent<TService, TImpl>(IServiceCollection services) where TImpl : class, TService
            where TService : class, IRTDMProcessComponent
        {
            // One singleton per service; the transient registration only forwards to it, so every
            // IRTDMProcessComponent resolution returns the existing instances, not new ones.
            services.AddSingleton<TService, TImpl>();
            services.AddTransient<IRTDMProcessComponent>(sp => sp.GetRequiredService<TService>());
        }

        private static void AddRtdmComponent<TImpl>(IServiceCollection services) where TImpl : class
        {
            services.AddSingleton<TImpl>();
            // The cast is checked only at resolution, so a TImpl that does not implement
            // IRTDMProcessComponent fails when the components are resolved, not when it is
            // registered.
            services.AddTransient<IRTDMProcessComponent>(sp => (IRTDMProcessComponent)sp.GetRequiredService<TImpl>());
        }

        public void Start()
        {
            Log.Info("Live View Service Starting.");

            _rtdmHost = WebHost
                .CreateDefaultBuilder()
                .UseConfiguration(_configuration)
                .ConfigureLogging(logging =>
                {
                    logging.ClearProviders();
                    // Providers are cleared and the minimum level lowered to Trace, so every level
                    // reaches NLog, which is added next.
                    logging.SetMinimumLevel(LogLevel.Trace);
                })
                
                .UseNLog()
                .Configure(Configure)
                .ConfigureServices(services =>
                {
                    // Makes the service's configuration available to components that take
                    // IConfiguration, such as ClmLicenseObserver.
                    services.AddSingleton(_configuration);
                    ConfigureServices(services);
                })
                .UseHttpSys(opts =>
                {
                    foreach (var prefix in DataChannelPrefixes)
                    {
                        // HTTP.sys listens on both prefix sets; Configure decides which channel
                        // gets each request.
                        opts.UrlPrefixes.Add(prefix);
                    }
                    foreach (var prefix in ControlChannelPrefixes)
                    {
                        opts.UrlPrefixes.Add(prefix);
                    }
                })
                .Build();

            // Returns once the server is listening; a startup failure is thrown from here.
            _rtdmHost.Start();
            Log.Info("Live View Service started successfully.");
        }

        public void Stop()
        {
            if (_rtdmHost != null)
            {
                // Blocks the caller until the host has stopped; before Start this method only
                // logs.
                AsyncHelpers.RunSync(() => _rtdmHost.StopAsync());
            }
            Log.Info("Live View Service stopped.");
        }
    }
}
