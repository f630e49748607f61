/*
 * Sets up the frontend host as a root service collection plus path branches, each with its own
 * service collection. The constructor applies ports, unhandled-exception handling and logging from
 * configuration and reads the all-in-one flag. ConfigureServices registers the root services and
 * takes a snapshot of them. Configure then mounts the optional all-in-one branches and finally the
 * frontend branch. ConfigureFallbackServices gives every branch that snapshot, so
 * ConfigureServices must run before any branch is built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.AllInOne.Startup;
using Alrinor.Spider.BusinessCenter.Core.GlobalUtils;
using Alrinor.Spider.BusinessCenter.Core;
using Alrinor.Spider.BusinessCenter.Frontend.Middlewares;
using Alrinor.Spider.BusinessCenter.Frontend.Models;
using Alrinor.Spider.BusinessCenter.Http;
using Alrinor.Spider.BusinessCenter.Utils;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.FeatureManagement;
using Path = System.IO.Path;

namespace Alrinor.Spider.BusinessCenter.Frontend
{
    public class Startup
    {
        private readonly IConfiguration _configuration;
        private readonly bool _allInOne;
        /// <summary>
        /// Copy of the root registrations taken at the end of ConfigureServices. It stays null
        /// until then, and root registrations added later do not appear in it.
        /// </summary>
        private IList<ServiceDescriptor> _fallbackServices;

        /// <summary>
        /// Root descriptors for these types replace anything a branch registered, so every branch
        /// sees the root hosting environment, lifetime, configuration and feature snapshot.
        /// </summary>
        private static readonly HashSet<Type> OverwrittenFallbackServices = new HashSet<Type>
        {
            typeof(IHostingEnvironment),
            typeof(IApplicationLifetime),
            typeof(IConfiguration),
            typeof(IFeatureManagerSnapshot)
        };

        // Fallback services that should not be registered
        private static readonly HashSet<Type> IgnoredFallbackServices = new HashSet<Type>
        {
            typeof(Microsoft.Extensions.Hosting.IHostedService),
            typeof(Microsoft.AspNetCore.Authentication.IAuthenticationService),
            typeof(Microsoft.AspNetCore.Authentication.IClaimsTransformation),
            typeof(Microsoft.AspNetCore.Authentication.IAuthenticationHandlerProvider),
            typeof(Microsoft.AspNetCore.Authentication.IAuthenticationSchemeProvider),
            // The root host registers routing too (newer framework); each branch keeps its own
            // resolver, and the attribute-route builder that uses it, which know the route
            // constraints its MVC adds (the REST API's apiVersion).
            typeof(Microsoft.AspNetCore.Routing.IInlineConstraintResolver),
            typeof(Microsoft.AspNetCore.Routing.Tree.TreeRouteBuilder)
        };

        public Startup(IConfiguration configuration)
        {
            _configuration = configuration;
            ServicePorts.Configure(GlobalConfiguration.GetSbcPortsConfig(_configuration));
            UnhandledExceptions.Configure(_configuration);
            NLogHelper.SetupLogging("SBCFrontend", _configuration);
            _allInOne = GlobalConfiguration.IsAllInOneInstance(configuration);
        }

        public void ConfigureServices(IServiceCollection services)
        {
            services.AddMemoryCache();
            services.AddDistributedMemoryCache();
            Services.InMemorySpiderServer.AddIfEnabled(services, _configuration);
            services.AddBranchWithServices();
            services.AddFeatureManagement(_configuration.GetSection("FeatureManagement"));

            services.AddMonitoringService(opts =>
            {
                opts.IsEnabled = GlobalConfiguration.IsMonitoringEnabled(_configuration);
                opts.BaseName = "SBCFrontend";
                opts.TelnetPort = 9834;
            });

            // Runs before the snapshot below, so the all-in-one registrations are also offered to
            // the branches.
            if (_allInOne) AllInOneStartup.ConfigureServices(services, _configuration);

            _fallbackServices = services.ToList();
        }

        private void ConfigureFallbackServices(IServiceProvider fallbackServiceProvider, IServiceCollection services)
        {
            // Each root descriptor takes the first case that matches: skipped if ignored, copied
            // if an open generic, replacing if overwritten, otherwise forwarded to the root
            // provider.
            foreach (var service in _fallbackServices)
                if (IgnoredFallbackServices.Contains(service.ServiceType))
                {
                    // Skip service
                }
                else if (service.ServiceType.IsGenericTypeDefinition && (service.ImplementationType == null || service.ImplementationType.IsGenericTypeDefinition)) // Ex: ILogger<Program>
                {
                    // An open generic such as ILogger<> cannot be forwarded as one instance, so
                    // the descriptor is copied and the branch builds its own closed types. TryAdd
                    // keeps any registration the branch already has for the type.
                    services.TryAdd(service);
                }
                else if (OverwrittenFallbackServices.Contains(service.ServiceType))
                {
                    // Overwrite service registration by removing previous and adding again
                    services.RemoveAll(service.ServiceType);
                    // Calling RemoveAll before Add leaves only the root descriptor for this type
                    // in the branch.
                    services.Add(service);
                }
                else
                {
                    // Each resolution in the branch asks the root provider, so objects the root
                    // holds as singletons are shared, not rebuilt. TryAdd lets a branch's own
                    // registration win, and only the first of several root descriptors for one
                    // type is added.
                    services.TryAdd(ServiceDescriptor.Transient(service.ServiceType, sp => fallbackServiceProvider.GetService(service.ServiceType)));
                }
        }

        public void Configure(IApplicationBuilder app)
        {
            var env = app.ApplicationServices.GetRequiredService<IHostingEnvironment>();
            LocalizationHelper.AdditionalDirectories.Add(Path.Combine(env.ContentRootPath, "Localization"));

            if (_allInOne)
            {
                RTDMViewModelExtensions.GetRTDMControlChannelEndpoint = (request, _) => AllInOneStartup.GetRtdmControlChannelUrl(request);
                RTDMViewModelExtensions.GetRTDMDataChannelEndpoint = (request, _) => AllInOneStartup.GetRtdmDataChannelUrl(request);

                // Each all-in-one branch gets the root services through the same fallback step as
                // the frontend branch.
                AllInOneStartup.Configure((path, configureServices, configure) => app.UseBranchWithServices(path, configureServices, configure), services => ConfigureFallbackServices(app.ApplicationServices, services));
            }

            // The frontend branch at the empty path is terminal (it takes every path), so it is
            // mounted after the all-in-one branches.
            var frontendStartup = new FrontendStartup(services => ConfigureFallbackServices(app.ApplicationServices, services));
            app.UseBranchWithServices(string.Empty, frontendStartup.ConfigureServices, frontendStartup.Configure);
        }
    }
}
