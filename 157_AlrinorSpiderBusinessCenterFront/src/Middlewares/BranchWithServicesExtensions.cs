/*
 * Runs a separate request pipeline with its own dependency-injection container under one or more
 * paths of the main application. UseBranchWithServices builds a web host that is never started,
 * using a do-nothing server and an empty startup only to get a service provider, server features
 * and an application-builder factory. It then assembles an inner pipeline on that provider and
 * maps each path to it, and each inner request runs in a fresh scope of the inner container.
 * AddBranchWithServices must be called on the outer services first, because each branch registers
 * with a singleton hosted service that starts and stops the inner hosted services, while outer
 * lifetime events are forwarded to the inner lifetime.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Builder;
using System.Reflection;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Options;

namespace Alrinor.Spider.BusinessCenter.Frontend.Middlewares
{
    internal static class BranchWithServicesExtensions
    {

        /// <summary>
        /// Delegates to the multi-path overload, so one branch host and container are created for
        /// this single path.
        /// </summary>
        public static IApplicationBuilder UseBranchWithServices(
            this IApplicationBuilder app,
            PathString path,
            Action<IServiceCollection> servicesConfiguration,
            Action<IApplicationBuilder> appBuilderConfiguration)
        {
            return UseBranchWithServices(app, new []{path}, servicesConfiguration, appBuilderConfiguration);
        }

        public static IApplicationBuilder UseBranchWithServices(
            this IApplicationBuilder app,
            IEnumerable<PathString> paths,
            Action<IServiceCollection> servicesConfiguration,
            Action<IApplicationBuilder> appBuilderConfiguration)
        {
            // servicesConfiguration runs after the DummyServer registration, so it can override
            // that IServer. The outer container's registrations are not copied into this provider
            // by this code.
            var dummyWebHost = new WebHostBuilder()
                .ConfigureServices(s =>
                {
                    s.AddSingleton<IServer, DummyServer>();
                })
                .ConfigureServices(servicesConfiguration)
                .UseStartup<EmptyStartup>()
                .Build(); 

            var dummyProvider = dummyWebHost.Services;
            var dummyFeatures = dummyWebHost.ServerFeatures;

            // A factory from the inner container gives innerApp the inner provider as
            // ApplicationServices, which the startup-filter and hosted-service lookups below rely
            // on.
            var applicationBuilderFactory = dummyProvider.GetRequiredService<IApplicationBuilderFactory>();
           
            var innerApp = applicationBuilderFactory.CreateBuilder(dummyFeatures);
            var factory = dummyProvider.GetRequiredService<IServiceScopeFactory>();
            
            // This is added before any filter or caller middleware, so it is first in the inner
            // pipeline and every later inner middleware resolves from the per-request scope.
            innerApp.Use(async (context, next) =>
            {
                var oldServiceProvider = context.RequestServices;
                var scope = factory.CreateScope();
                try
                {
                    context.RequestServices = scope.ServiceProvider;
                    // The accessor is optional here. If the inner container registers one, it is
                    // pointed at this context.
                    var httpContextAccessor = context.RequestServices.GetService<IHttpContextAccessor>();
                    if (httpContextAccessor != null)
                    {
                        httpContextAccessor.HttpContext = context;
                    }
                    await next();
                }
                finally
                {
                    // This runs even if the inner pipeline throws, so the outer pipeline gets its
                    // own RequestServices back and the inner scope is disposed once per request.
                    context.RequestServices = oldServiceProvider;
                    scope.Dispose();
                }
            });

            var configureInnerApp = appBuilderConfiguration;
            // Each filter wraps the delegate built so far, so the last filter enumerated becomes
            // outermost. appBuilderConfiguration runs innermost.
            foreach (var filter in innerApp.ApplicationServices.GetRequiredService<IEnumerable<IStartupFilter>>())
            {
                configureInnerApp = filter.Configure(configureInnerApp);
            }
            configureInnerApp(innerApp);
            // This is built once, and all mapped paths share this delegate and the inner
            // container.
            var branchDelegate = innerApp.Build();
            foreach (var path in paths)
            {
                // Map moves the matched prefix into PathBase. For example, '/api/items' under
                // '/api' reaches the branch as Path '/items'.
                app.Map(path, builder =>
                {
                    // next is never called, so mapped requests end in the inner pipeline and skip
                    // outer middleware registered after this branch.
                    builder.Use(async (HttpContext context, Func<Task> next) =>
                    {
                        await branchDelegate(context);
                    });
                });
            }
                     
            // This throws if AddBranchWithServices was not called on the outer services.
            var hostedService = app.ApplicationServices
                .GetRequiredService<BranchWithServiceHostedServiceExecutor>();
            // The builder is stored, not the delegate, so the executor can resolve IHostedService
            // instances from its ApplicationServices.
            hostedService.Branches.Add(innerApp);

            // The concrete lifetime of the newer framework's web host is not public, so its
            // NotifyStarted and NotifyStopped are found by name.
            var applicationLifetime = innerApp.ApplicationServices.GetRequiredService<IHostApplicationLifetime>();
            var notifyStarted = applicationLifetime.GetType().GetMethod("NotifyStarted", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            var notifyStopped = applicationLifetime.GetType().GetMethod("NotifyStopped", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

            if (notifyStarted == null || notifyStopped == null)
            {
                throw new InvalidOperationException("Unexpected application lifetime type!");
            }

            var lifetime = app.ApplicationServices.GetRequiredService<IHostApplicationLifetime>();
            // The inner host is never started, so these callbacks are the only thing that raises
            // its lifetime events, mirroring the outer started, stopping and stopped events.
            lifetime.ApplicationStarted.Register(() => notifyStarted.Invoke(applicationLifetime, null));
            lifetime.ApplicationStopping.Register(applicationLifetime.StopApplication);
            lifetime.ApplicationStopped.Register(() => notifyStopped.Invoke(applicationLifetime, null));

            return app;
        }

        public static IServiceCollection AddBranchWithServices(this IServiceCollection serviceCollection)
        {
            // This is a singleton so that the instance branches are added to is the same one the
            // host starts through the transient IHostedService registration.
            serviceCollection.AddSingleton<BranchWithServiceHostedServiceExecutor>();
            serviceCollection.AddTransient<IHostedService>(sp => sp.GetRequiredService<BranchWithServiceHostedServiceExecutor>());
            return serviceCollection;
        }

        private class BranchWithServiceHostedServiceExecutor: IHostedService
        {
            public IList<IApplicationBuilder> Branches { get; } = new List<IApplicationBuilder>();

            /// <summary>
            /// This stays null until the first start or stop call. Branches added after that call
            /// are not included.
            /// </summary>
            private List<IHostedService> _hostedServices;

            public async Task StartAsync(CancellationToken cancellationToken)
            {
                await LoopServicesAsync(async service =>
                {
                    await service.StartAsync(cancellationToken);
                });
            }

            /// <summary>
            /// Services are stopped in the same order they were started.
            /// </summary>
            public async Task StopAsync(CancellationToken cancellationToken)
            {
                await LoopServicesAsync(async service =>
                {
                     await service.StopAsync(cancellationToken);
                });
            }

            /// <summary>
            /// Every hosted service is attempted even if an earlier one throws, and all failures
            /// are rethrown together as one AggregateException. The services are resolved on the
            /// first call and the same instances are reused on later calls.
            /// </summary>
            private async Task LoopServicesAsync(Func<IHostedService, Task> action)
            {
                List<Exception> exceptions = null;
                var hostedServices = _hostedServices ?? (_hostedServices = Branches.SelectMany(b 
                    => b.ApplicationServices.GetRequiredService<IEnumerable<IHostedService>>()).ToList());
                foreach (var hostedService in hostedServices)
                {
                    try
                    {
                        await action(hostedService);
                    }
                    catch (Exception ex)
                    {
                        if (exceptions == null)
                        {
                            exceptions = new List<Exception>();
                        }
                        exceptions.Add(ex);
                    }
                }

                if (exceptions != null)
                {
                    throw new AggregateException(exceptions);
                }
            }
        }

        /// <summary>
        /// This only gives the branch host a startup. The pipeline actually used is built on
        /// innerApp.
        /// </summary>
        private class EmptyStartup
        {
            public void ConfigureServices(IServiceCollection services)
            {
            }

            public void Configure(IApplicationBuilder app)
            {
            }
        }

        /// <summary>
        /// This serves as the branch host's IServer. It never listens, since that host is never
        /// started.
        /// </summary>
        private class DummyServer: IServer
        {
            public IFeatureCollection Features { get; } = new FeatureCollection();

            public void Dispose()
            {

            }

            public Task StartAsync<TContext>(IHttpApplication<TContext> application, CancellationToken cancellationToken)
            {
                return Task.CompletedTask;
            }

            public Task StopAsync(CancellationToken cancellationToken)
            {
                return Task.CompletedTask;
            }
        }

    }

    public static class BundleMiddlewareExtensions
    {
        public static IApplicationBuilder UseBundleMiddleware(this IApplicationBuilder builder)
        {
            return builder.UseMiddleware<BundleMiddleware>();
        }
    }
}
