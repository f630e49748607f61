/*
 * Sets up the web front end's dependency container and its HTTP request pipeline.
 * ConfigureServices first runs the fallback-services delegate given to the constructor. It then
 * adds HTTPS, SBC, WCF, bundling, localization, authentication (cookie, mobile and OpenID Connect
 * schemes), MVC, authorization, session and MiniProfiler services, and some of these depend on
 * what the delegate already registered. Configure builds the middleware chain, where order
 * matters: exception handling is outermost, static files come before session and authentication,
 * request localization comes after session, and MVC with conventional routes is last.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Security.Claims;
using System.Threading.Tasks;
using Castle.DynamicProxy;
using Alrinor.Spider.BusinessCenter.Frontend.Areas.Admin;
using Alrinor.Spider.BusinessCenter.Frontend.Areas.Mobile;
using Alrinor.Spider.BusinessCenter.Frontend.Areas.User;
using Alrinor.Spider.BusinessCenter.Frontend.Controllers;
using Alrinor.Spider.BusinessCenter.Frontend.Filters;
using Alrinor.Spider.BusinessCenter.Frontend.Middlewares;
using Alrinor.Spider.BusinessCenter.Frontend.Models;
using Alrinor.Spider.BusinessCenter.Frontend.Services;
using Alrinor.Spider.BusinessCenter.Frontend.Utils;
using Alrinor.Spider.BusinessCenter.Http;
using Alrinor.Spider.BusinessCenter.Utils;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Microsoft.AspNetCore.Authentication.Cookies;
using Microsoft.AspNetCore.Authentication.OpenIdConnect;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Extensions;
using Microsoft.AspNetCore.HttpsPolicy;
using Microsoft.AspNetCore.Localization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ApplicationParts;
using Microsoft.AspNetCore.Mvc.Controllers;
using Microsoft.AspNetCore.Mvc.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Routing;
using Microsoft.AspNetCore.StaticFiles;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using StackExchange.Profiling;
using UAParser;

namespace Alrinor.Spider.BusinessCenter.Frontend
{
    /// <summary>
    ///     Class to reflect the initial configuration of the application
    /// </summary>
    internal class FrontendStartup
    {
        /// <summary>
        /// Delegate supplied by the caller that registers services before any of this class's own
        /// registrations.
        /// </summary>
        private readonly Action<IServiceCollection> _configureFallbackServices;

        public FrontendStartup(Action<IServiceCollection> configureFallbackServices)
        {
            _configureFallbackServices = configureFallbackServices;
        }

        /// <summary>
        ///     This method gets called by the runtime. Use this method to add services to the container.
        /// </summary>
        /// <param name="services"></param>
        public void ConfigureServices(IServiceCollection services)
        {
            // Must run first, because the WCF section below only registers its own
            // IUAMAdminServiceContract when this delegate has not already registered one.
            _configureFallbackServices(services);

            #region HTTPS configuration

            if (SSLConfiguration.Instance.IsSslEnabled)
            {
                // Redirects use 308 so clients keep the HTTP method and body, and they point at
                // the standard HTTPS port 443 instead of detecting one.
                services.AddHttpsRedirection(options =>
                {
                    options.RedirectStatusCode = StatusCodes.Status308PermanentRedirect;
                    options.HttpsPort = 443;
                });
            }            

            #endregion HTTPS configuration

            //Proxy generator
            services.AddHttpContextAccessor();
            // One shared Castle ProxyGenerator, so generated proxy types are cached and reused
            // across the application.
            services.AddSingleton<ProxyGenerator>();
            services.AddSingleton<IActionContextAccessor, ActionContextAccessor>();

            #region SBC configuration

            services.AddSingleton<ISbcApplicationSettings, SbcApplicationSettings>();
            services.AddSingleton<ISbcSession, SbcSession>();
            services.AddSingleton<IStringLocalizerFactory, SbcStringLocalizerFactory>();
            services.AddSingleton<IValidationAttributeAdapterProvider, SbcValidationAttributeAdapter>();

            #endregion SBC configuration

            #region Local WCF configuration

            //check whether local WCF services are enabled
            if (services.All(s => s.ServiceType != typeof(IUAMAdminServiceContract)))
            {
                // Only reached when no earlier registration provides IUAMAdminServiceContract; the
                // contract is then built once per request scope by the factory's
                // CreateApiRepository.
                services.AddSingleton<IApiRepositoryFactory, WcfApiRepositoryFactory>();
                services.AddScoped<IUAMAdminServiceContract>(sp => sp.GetRequiredService<IApiRepositoryFactory>().CreateApiRepository());
            }

            #endregion Local WCF configuration

            #region Bundling

            services.AddSingleton<IBundleProvider, ClassicalBundleProvider>();

            #endregion Bundling

            #region Scripts renderer

            services.AddSingleton<ScriptsRenderer>();

            #endregion

            #region Styles renderer

            services.AddSingleton<StylesRenderer>();

            #endregion

            #region Browser detection

            // Compiled regexes cost more to build once but match faster, which suits a single
            // parser shared by all requests.
            services.AddSingleton(Parser.GetDefault(new ParserOptions(){UseCompiledRegex = true}));

            #endregion

            #region Localization configuration

            // Registers a scoped, non-generic IStringLocalizer bound to the current request's
            // culture. It reads IRequestCultureFeature, which UseRequestLocalization sets, so it
            // can only be resolved inside a request that has passed that middleware. The thread
            // culture is later forced to invariant, so this feature is where the request culture
            // is kept.
            services.AddScoped(sp =>
            {
                var accessor = sp.GetRequiredService<IHttpContextAccessor>();
                var requestCultureFeature = accessor.HttpContext.Features.Get<IRequestCultureFeature>();
                return sp.GetRequiredService<IStringLocalizerFactory>().Create(null)
                    .WithCulture(requestCultureFeature.RequestCulture.Culture);
            });
            
            #endregion Localization configuration

            #region Authentication configuration

            // Cookies is the default scheme, and the Mobile scheme is only used where it is named,
            // as in the default authorization policy below.
            services.AddAuthentication("Cookies")
                    .AddCookie(options =>
                    {
                        options.LoginPath = "/Account/Index";
                        options.LogoutPath = "/Account/LogOff";
                        // With EventsType set, the cookie handler takes its events object from the
                        // request's services, which is why SbcCookieAuthenticationEvents is
                        // registered as scoped further down.
                        options.EventsType = typeof(SbcCookieAuthenticationEvents);
                        options.ReturnUrlParameter = "returnUrl";
                    })
                    .AddMobileAuthentication("Mobile", options =>
                    {
                        // Resolves the UAM service from the request scope on every call and wraps
                        // its synchronous result in a completed task.
                        options.SbcUserDetails = (context, sessionToken) =>
                        {
                            var authenticationService = context.HttpContext.RequestServices.GetRequiredService<IUAMAdminServiceContract>();
                            var loginResult = authenticationService.GetSbcUserBySessionToken(sessionToken);
                            
                            return Task.FromResult(loginResult);
                        };
                        
                        options.SystemPanelInfo = (context, sessionToken, isHttps) =>
                        {
                            var throttledService = context.HttpContext.RequestServices.GetRequiredService<IUAMAdminServiceContract>();
                            var sysPanelInfo = throttledService.GetSystemPanelInfo(sessionToken, isHttps);

                            return Task.FromResult(sysPanelInfo);
                        };

                        // A null user yields a null claim list, not an empty one.
                        options.Claims = (context, userDetails) =>
                        {
                            if(userDetails == null)
                                return Task.FromResult<List<Claim>>(null);
                            
                            return Task.FromResult(AuthFacade.GetClaims(userDetails, false, AuthenticationMethod.Mobile));
                        };
                    })
                    .AddOpenIdConnect("OpenIdConnect", options =>
                    {
                        options.ClientId = "http://nowhere";
                        options.Authority = "http://nowhere";
                        // Allows the scheme's metadata to be fetched over plain HTTP.
                        options.RequireHttpsMetadata = false;
                    });
            services.AddSingleton<OpenIdConnectPostConfigureOptions>();
            services.AddScoped<SbcCookieAuthenticationEvents>();

            #endregion Authentication configuration

            #region MVC configuration

            // Script requests can send the antiforgery token in the RequestVerificationToken
            // header. X-Frame-Options is not set here, because Configure sets it on responses
            // itself.
            services.AddAntiforgery(options =>
            {
                options.HeaderName = "RequestVerificationToken";
                options.SuppressXFrameOptionsHeader = true;
            });

            services.AddMvc(options =>
                {
                    // Endpoint routing is off because Configure uses the route table of UseMvc.
                    options.EnableEndpointRouting = false;
                    // Inserted at index 0 so it is asked before the built-in binders.
                    options.ModelBinderProviders.Insert(0, new DoubleModelBinderProvider());
                    options.AddCustomArrayModelBinder();

                    // Global filters run for every MVC action in the order added, and the
                    // antiforgery attribute checks tokens on unsafe methods such as POST.
                    options.Filters.Add(new LicenseValidationFilter());
                    options.Filters.Add(new MenuPrequisitesFilter());
                    options.Filters.Add(new CookiePolicyFilter());
                    options.Filters.Add(new AutoValidateAntiforgeryTokenAttribute());
                })
                .SetCompatibilityVersion(CompatibilityVersion.Version_2_2)
                .AddSessionStateTempDataProvider()
                .AddDataAnnotationsLocalization(o =>
                {
                    o.DataAnnotationLocalizerProvider = (type, factory) => factory.Create(type);
                })
                .AddNewtonsoftJson(options =>
                {
                    // DefaultContractResolver keeps property names as declared, instead of the
                    // camel case that AddNewtonsoftJson uses by default.
                    options.SerializerSettings.ContractResolver = new DefaultContractResolver();
                })
                .ConfigureApplicationPartManager(apm =>
                {
                    // All default controller feature providers are removed before the SBC one is
                    // added, so only the SBC provider decides which types count as controllers.
                    var providerToRemove = apm.FeatureProviders.OfType<ControllerFeatureProvider>();
                    // Materialized first, because removing from FeatureProviders while the OfType
                    // query is still reading it would throw.
                    foreach (var provider in providerToRemove.ToArray())
                    {
                        apm.FeatureProviders.Remove(provider);
                    }

                    apm.FeatureProviders.Add(new SbcControllerFeatureProvider(typeof(SbcControllerBase))); //Controller only discovery
                })
                .AddApplicationPart(Assembly.GetAssembly(typeof(SbcControllerBase)));

            #endregion MVC configuration
            
            #region Authorization configuration

            services.AddAuthorization(options =>
            {
                // The default policy accepts an authenticated user from either the Cookies or the
                // Mobile scheme, so a plain [Authorize] works for both web and mobile clients.
                var defaultAuthorizationPolicyBuilder = new AuthorizationPolicyBuilder("Cookies", "Mobile");
                defaultAuthorizationPolicyBuilder = defaultAuthorizationPolicyBuilder.RequireAuthenticatedUser();
                options.DefaultPolicy = defaultAuthorizationPolicyBuilder.Build();
            });

            #endregion Authorization configuration
       
            #region Session configuration

            services.AddSession();
            services.Configure<RequestLocalizationOptions>(options =>
            {
                options.DefaultRequestCulture = new RequestCulture("en");
                options.SupportedCultures = new List<CultureInfo> { new CultureInfo("en") };
                options.SupportedUICultures = options.SupportedCultures;
                // Providers are tried in this order and the first one that yields a culture wins,
                // so a culture held in the session beats the cookie, and the cookie beats the
                // Accept-Language header.
                options.RequestCultureProviders = new List<IRequestCultureProvider>
                {
                    new SbcSessionRequestCultureProvider(),
                    new CookieRequestCultureProvider(),
                    new AcceptLanguageHeaderRequestCultureProvider(),
                    new SbcDefaultRequestCultureProvider()
                };
            });

            #endregion Session configuration

            #region MiniProfiler configuration

            services.AddMiniProfiler(options =>
            {
                // GetService together with the null checks means profiling stays off when no
                // settings service is registered.
                options.ShouldProfile = (req) => req.HttpContext.RequestServices.GetService<ISbcApplicationSettings>()?.IsProfilingEnabled ?? false;

                options.PopupRenderPosition = RenderPosition.BottomLeft;
                options.PopupShowTimeWithChildren = true;
            });

            #endregion
        }
        
        /// <summary>
        ///     This method gets called by the runtime. Use this method to configure the HTTP request pipeline.
        /// </summary>
        /// <param name="app">Instance of the <see cref="IApplicationBuilder" /></param>
        public void Configure(IApplicationBuilder app)
        {
            #region Exception configuration

            // Registered first so it wraps everything, including the standard exception handler
            // below, which re-executes /Home/Error.
            app.UseMiddleware<SbcFallbackExceptionHandlerMiddleware>();
            app.UseExceptionHandler("/Home/Error");

            #endregion Exception configuration

            #region HTTPs configuration

            if (SSLConfiguration.Instance.IsSslEnabled)
            {
                // Only when SSL is enabled, matching the redirection options registered in
                // ConfigureServices.
                app.UseHsts();
                app.UseHttpsRedirection();
            }            

            #endregion HTTPs configuration

            #region Static files configuration

            // Static files are served before session, authentication and MVC, so they need no
            // login. The .less mapping is needed because files with unknown extensions are not
            // served by default.
            app.UseStaticFiles(new StaticFileOptions
            {
                ContentTypeProvider = new FileExtensionContentTypeProvider
                {
                    Mappings =
                        { [".less"] = "text/less" }
                },
                OnPrepareResponse = ctx => {
                    // Set here because the static file middleware ends the pipeline for matched
                    // files, so the header middleware below never runs for them.
                    ctx.Context.Response.Headers["X-Frame-Options"] = "SAMEORIGIN";
                    ctx.Context.Response.Headers["X-Content-Type-Options"] = "nosniff";
                }
            });

            #endregion Static files configuration

            app.UseMiddleware<SecureCookiesMiddleware>();

            app.Use(async (context, next) => 
            {
                // OnStarting runs just before the headers are sent, so these two headers are added
                // to every later response. The context is passed as state rather than captured.
                context.Response.OnStarting((state) =>
                {
                    if (state is HttpContext httpContext)
                    {
                       httpContext.Response.Headers["X-Frame-Options"] = "SAMEORIGIN";
                       httpContext.Response.Headers["X-Content-Type-Options"] = "nosniff";
                    }

                    return Task.CompletedTask;
                }, context);

                await next();
            });

            #region SBC configuration

            app.UseBundleMiddleware();
            // Error status codes with empty bodies are re-run through /Home/Error; for example, a
            // 404 becomes a request to /Home/Error?code=404.
            app.UseStatusCodePagesWithReExecute("/Home/Error", "?code={0}");
            app.UseInitApplicationMiddleware();
            app.UseLocalMapServerMiddleware();

            #endregion SBC configuration

            #region Session configuration

            // Session comes before request localization because the first culture provider reads
            // the session.
            app.UseSession();
            app.UseRequestLocalization();

            #endregion Session configuration

            app.Use(async (context, next) =>
            {
                // Runs after localization, so thread cultures become invariant and number and date
                // formatting is the same for every request, while the chosen culture stays in
                // IRequestCultureFeature.
                CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
                CultureInfo.CurrentUICulture = CultureInfo.InvariantCulture;

                await next();
            });

            #region Authentication configuration

            app.UseAuthentication();
            // Placed after authentication so the session setup can see the signed-in user.
            app.UseInitSessionMiddleware();

            #endregion Authentication configuration

            #region MiniProfiler configuration

            // The setting is checked on each request, and the UseWhen branch rejoins the main
            // pipeline afterwards.
            app.UseWhen(x => x.RequestServices.GetRequiredService<ISbcApplicationSettings>().IsProfilingEnabled,
                builder => 
                {
                    //*Only set up miniprofiler if it's explicitly enabled 
                    builder.UseMiniProfiler();
                });

            #endregion MiniProfiler configuration

            #region MVC configuration

                            // Routes are matched in the order added, so the area routes and the
                            // fixed named paths come before the generic areas and default
                            // templates that would otherwise catch them.
                            app.UseMvc(routes =>
                            {
                                Areas.Admin.RouteConfig.RegisterRoutes(routes);
                                Areas.Mobile.RouteConfig.RegisterRoutes(routes);
                                Areas.User.RouteConfig.RegisterRoutes(routes);
                                routes.MapRoute(
                                    "SEO_Detail",
                                    "spider-business-center",
                                    new { controller = "Account", action = "Index", area = "" });
                                routes.MapRoute(
                                    "CookiePolicy",
                                    "CookiePolicy",
                                    new { controller = "Home", action = "Cookies" });
                                routes.MapRoute(
                                    "SiteMapPublic",
                                    "SiteMap/SiteMapPublic",
                                    new { controller = "SiteMap", action = "SiteMapPublic", area = "Admin" });
                                routes.MapRoute(
                                    name: "areas",
                                    template: "{area:exists}/{controller=Home}/{action=Index}/{id?}");
                                routes.MapRoute(
                                    name: "default",
                                    template: "{controller=Home}/{action=Index}/{id?}");
                            });
            #endregion MVC configuration
        }
    }
}
