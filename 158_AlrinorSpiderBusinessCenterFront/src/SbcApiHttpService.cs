/*
 * Hosts the frontend HTTP API on Kestrel. StartAsync builds a web host whose container comes from
 * ConfigureServices and whose pipeline comes from Configure, and StopAsync stops and disposes that
 * host so it can be started again. Requests pass an endpoint-enabled gate, fallback exception
 * handling, default-version handling and CORS before reaching MVC controllers. Swagger documents
 * are produced for each entry in ApiVersions plus a "vLatest" alias. The static CORS origin set
 * and wildcard flag are shared state: AllowedCorsOrigins writes them, and the CORS policy
 * predicate reads them on every request.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using Alrinor.Spider.BusinessCenter.Core;
using Alrinor.Spider.BusinessCenter.Core.Repositories;
using Alrinor.Spider.BusinessCenter.FrontendApi.Auxilary;
using Alrinor.Spider.BusinessCenter.Http;
using Alrinor.Spider.BusinessCenter.FrontendApi.Documentation;
using Alrinor.Spider.BusinessCenter.FrontendApi.Impl;
using Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Cors.Infrastructure;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ApiExplorer;
using Microsoft.AspNetCore.Mvc.Controllers;
using Microsoft.AspNetCore.Mvc.Formatters;
using Microsoft.AspNetCore.Mvc.Versioning;
using Microsoft.AspNetCore.Server.HttpSys;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Primitives;
using Microsoft.OpenApi.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;
using NLog.Extensions.Logging;
using Swashbuckle.AspNetCore.SwaggerGen;
using Swashbuckle.AspNetCore.SwaggerUI;

namespace Alrinor.Spider.BusinessCenter.FrontendApi
{
	public sealed partial class SbcApiHttpService
	{
		/// <summary>
		/// Name of the Swagger document and UI endpoint that alias the newest API version.
		/// </summary>
		public const string CurrentVersionPrefix = "vLatest";
		private IWebHost _webHost;
		/// <summary>
		/// Static, so every instance shares these, and a later assignment to AllowedCorsOrigins
		/// affects the next CORS check on a running host.
		/// </summary>
		private static bool _isCorsWildCard;
		private static HashSet<string> _corsOriginLookup;
		/// <summary>
		/// Order matters: the first entry (11.0) is the default version for both API versioning and
		/// AssumeDefaultVersionMiddleware.
		/// </summary>
		private static readonly ApiVersion[] ApiVersions = new[]
		{
			new ApiVersion(11, 0),
			new ApiVersion(10, 0),
			new ApiVersion(9, 0)
		};

		/// <summary>
		/// ToString(3) keeps only major.minor.build of the assembly version.
		/// </summary>
		private static readonly string ApiName = $"Spider Business Center {Assembly.GetAssembly(typeof(SbcApiHttpService)).GetName().Version.ToString(3)} Frontend API";

		internal IUAMAdminServiceContract ServiceProxy { get; private set; }

		public IEnumerable<string> AllowedCorsOrigins
		{
			get { return _corsOriginLookup; }
			set
			{
				// A null value keeps the previous origin set and wildcard flag, so StartAsync with
				// null origins reuses earlier settings.
				if (value == null) return;
				// Origins are matched case-insensitively, and a "*" entry turns on the wildcard
				// flag that lets every origin through.
				_corsOriginLookup = new HashSet<string>(value, StringComparer.OrdinalIgnoreCase);
				_isCorsWildCard = _corsOriginLookup.Contains("*");
			}
		}

		public Task StartAsync(string[] baseUrls, string[] allowedCorsOrigins)
		{
			// One host per instance; StopAsync must clear _webHost before another start succeeds.
			if (_webHost != null) throw new InvalidOperationException("Service is already started, please stop before restarting");
			Thread.MemoryBarrier();

			AllowedCorsOrigins = allowedCorsOrigins;

			_webHost = CreateWebHostBuilder(baseUrls).Build();
			// The returned task completes once the server has started listening on the given URLs.
			return _webHost.StartAsync();
		}

		private IWebHostBuilder CreateWebHostBuilder(string[] baseUrls)
		{
			// An empty URL array is rejected before any host is built.
			if (baseUrls.Length < 1) throw new InvalidOperationException("baseUrl should be provided URL");

			var builder = new WebHostBuilder()
				.ConfigureLogging(logging =>
				{
					logging.ClearProviders();
					// Trace is the minimum, so every message is passed on to NLog.
					logging.SetMinimumLevel(LogLevel.Trace);
					logging.AddNLog();
				})
				.Configure(Configure)
				.ConfigureServices(services =>
				{
					// The factory reads ServiceProxy at resolve time, so a proxy registered
					// through RegisterUAMAdminService after StartAsync is still seen; before
					// registration it resolves to null.
					services.AddTransient(_ => ServiceProxy);
					ConfigureServices(services);
				})
				.UseKestrel().UseUrls(baseUrls);
			return builder;
		}

		public static void ConfigureServices(IServiceCollection services)
		{
			// The open generic registration maps any requested Lazy<T> to
			// ContainerUtils.Lazier<T>.
			services
				.AddMemoryCache()
				.AddAutoMapper()
				.AddTransient(typeof(Lazy<>), typeof(ContainerUtils.Lazier<>))
				.AddSingleton<Core.Services.IDateProvider, Core.DateProvider>()
				.AddTransient<ISbcApiRepository, SbcApiRepository>()
				.AddSingleton<ISbcProxyProvider>(CreateProxyProvider);
			// The default-version middleware is given ApiVersions[0], matching the versioning
			// default set below.
			services.AddOptions<AssumeDefaultVersionMiddlewareOptions>().Configure(o => { o.Version = ApiVersions[0]; });
			services.AddSwaggerGen(c =>
			{
				c.AddSecurityDefinition("sessionToken", new OpenApiSecurityScheme
				{
					Description = "API Session Token Authentication",
					Name = "X-SBC-Auth",
					In = ParameterLocation.Header
				});
				
				var xmlPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Alrinor.Spider.BusinessCenter.FrontendApi.xml");
				// The XML documentation file is optional; without it Swagger carries no
				// XML-derived descriptions.
				if (File.Exists(xmlPath))
					c.IncludeXmlComments(xmlPath);
				
				c.TagActionsBy(m =>
				{
					var path = (ControllerActionDescriptor) m.ActionDescriptor;
					// An attribute on the action method wins over one on the controller; with
					// neither, the operation gets a placeholder tag text.
					var group = (SwaggerGroupAttribute) (Attribute.GetCustomAttribute(path.MethodInfo, typeof(SwaggerGroupAttribute)) ??
					                                     Attribute.GetCustomAttribute(path.ControllerTypeInfo.AsType(), typeof(SwaggerGroupAttribute)));
					
					return new[] { group?.GroupName ?? "define using [SwaggerGroup]" };
				});

				c.MapSbcJsonPropertyTypes();
				c.ParameterFilter<SbcArraysWithCollectionFormatMultiParameterFilter>();
				c.OperationFilter<SbcAuthOperationFilter>();
				c.OperationFilter<SbcBadRequestResponseOperationFilter>();
				c.OperationFilter<SbcDuplicateSwaggerParametersOperationFilter>();
				c.OperationFilter<RemoveCancellationTokenParameterFilter>();
				c.OperationFilter<SwaggerHeaderReponseOperationFilter>();
				c.OperationFilter<BodyAsRequiredOperationFilter>();
				c.DocumentFilter<RemoveInvalidTypesDocumentFilter>();

				c.UseInlineDefinitionsForEnums();
				// The default selector is captured before it is replaced, so only SbcApiError is
				// renamed to "HttpError" and other types keep their default ids.
				var defaultSchemaIds = c.SchemaGeneratorOptions.SchemaIdSelector;
				c.CustomSchemaIds(type => type == typeof(SbcApiError) ? "HttpError" : defaultSchemaIds(type));
				// Operation ids use the action name, falling back to the attribute route name.
				c.CustomOperationIds((api => (api.ActionDescriptor as ControllerActionDescriptor)?.ActionName ?? api.ActionDescriptor.AttributeRouteInfo?.Name));
				c.EnableAnnotations();
				c.DescribeAllParametersInCamelCase();
				c.SwaggerDoc(CurrentVersionPrefix, new OpenApiInfo
				{
					Title = $"{ApiName} {CurrentVersionPrefix}",
					Version = CurrentVersionPrefix
				});
				// One extra document per version, named by FormatVersion: "v11.0", "v10.0",
				// "v9.0".
				foreach (var version in GetVersions())
					c.SwaggerDoc(version, new OpenApiInfo
					{
						Title = $"{ApiName} {version}",
						Version = version
					});
			});
			
			services.AddSwaggerGenNewtonsoftSupport();

			EnableVersioning(services, ApiVersions[0]);
			EnableMvc(services);
		}

		public static void Configure(IApplicationBuilder app)
		{
			// Runs first, so when settings disable the endpoint every request, Swagger included,
			// gets 503 with no body; if no ISettingsRepository is registered, all requests pass.
			app.Use(async (context, next) =>
			{
				var settings = context.RequestServices.GetService<ISettingsRepository>();
				if (settings != null && !settings.SbcApiEndpointEnabled)
					context.Response.StatusCode = (int) System.Net.HttpStatusCode.ServiceUnavailable;
				else
					await next();
			});

			// Registered before the version middleware and MVC so that it wraps them.
			app.UseMiddleware<SbcFallbackExceptionHandlerMiddleware>();
			app.UseMiddleware<AssumeDefaultVersionMiddleware>();
			ConfigureMvc(app);
			app.UseSwagger();
			app.UseSwaggerUI(c => ConfigureSwaggerUi(app, c));
		}

		private static string[] GetVersions() => ApiVersions.Select(FormatVersion).ToArray();

		/// <summary>
		/// Missing parts become zero; ApiVersion(11, 0) yields "v11.0", matching the versioned
		/// explorer's 'v'VV group names.
		/// </summary>
		internal static string FormatVersion(ApiVersion version) =>
			$"v{version.MajorVersion ?? 0}.{version.MinorVersion ?? 0}";

		private static void ConfigureMvc(IApplicationBuilder app)
		{
			app.UseCors(AllowOriginsPolicy);
			// Snapshots the Access-Control-* headers that UseCors has already set, then re-adds
			// any that are missing just before the response starts, so a later component clearing
			// the headers does not drop them.
			app.Use(async (httpContext, next) =>
			{
				var corsHeaders = new HeaderDictionary();

				foreach (var pair in httpContext.Response.Headers)
				{
					if (!pair.Key.StartsWith("Access-Control-", StringComparison.OrdinalIgnoreCase))
						continue;
					corsHeaders[pair.Key] = pair.Value;
				}

				httpContext.Response.OnStarting(c =>
				{
					var headers = ((HttpContext) c).Response.Headers;
					// Headers present at send time are left as they are; only missing keys are
					// restored.
					foreach (var pair in corsHeaders.Where(e => !headers.ContainsKey(e.Key)))
						headers.Add(pair.Key, pair.Value);

					return Task.CompletedTask;
				}, httpContext);

				await next();
			});
			// UseMvc needs EnableEndpointRouting = false, which EnableMvc sets.
			app.UseMvc();
		}
		private static void ConfigureSwaggerUi(IApplicationBuilder applicationBuilder, SwaggerUIOptions options)
		{
			var auxAssembly = typeof(SbcApiHttpService).Assembly;
			// A null validator URL turns off the online schema validator in the UI.
			options.ConfigObject.ValidatorUrl = null;
			// Serves embedded Auxilary resources under the UI route prefix (or the root when the
			// prefix is empty), which is where the injected SwaggerUI.css and SwaggerUIAuth.js are
			// loaded from.
			applicationBuilder.UseFileServer(new FileServerOptions
			{
				RequestPath = string.IsNullOrEmpty(options.RoutePrefix) ? string.Empty : "/" + options.RoutePrefix,
				FileProvider =
					new Microsoft.Extensions.FileProviders.EmbeddedFileProvider(auxAssembly,
						"Alrinor.Spider.BusinessCenter.FrontendApi.Auxilary")

			});
			options.SwaggerEndpoint("vLatest/swagger.json", CurrentVersionPrefix);
			foreach (var version in GetVersions())
				options.SwaggerEndpoint($"{version}/swagger.json", version);
			// The introduction HTML is put into a script template in the page head; it is empty
			// when the resource is absent.
			options.HeadContent += "<script type=text/x-template id='introText'>" + LoadIntroPageText(auxAssembly) + "</script>";
			options.InjectStylesheet("SwaggerUI.css", "screen");
			options.InjectJavascript("SwaggerUIAuth.js", "text/javascript");
			// The UI index page is replaced by the embedded swaggerui.html resource.
			options.IndexStream =
				() =>
					auxAssembly.GetManifestResourceStream("Alrinor.Spider.BusinessCenter.FrontendApi.Auxilary.swaggerui.html");
			options.DocumentTitle = ApiName;
		}

		private static string LoadIntroPageText(Assembly auxAssembly)
		{
			const string filename = "Alrinor.Spider.BusinessCenter.FrontendApi.Auxilary.APIIntroduction.html";
			var stream = auxAssembly.GetManifestResourceStream(filename);
			// A missing resource yields an empty intro instead of an exception.
			if (stream == null)
				return string.Empty;

			using (var sr = new StreamReader(stream))
			{
				return sr.ReadToEnd();
			}
		}

		private static void EnableVersioning(IServiceCollection services, ApiVersion defaultVersion)
		{
			services.AddApiVersioning(o =>
			{
				// Requests with no version in the URL segment are treated as the default version.
				o.DefaultApiVersion = defaultVersion;
				o.AssumeDefaultVersionWhenUnspecified = true;
				o.ApiVersionReader = new UrlSegmentApiVersionReader();
			});

			services.AddVersionedApiExplorer(o =>
			{
				// "VV" renders major.minor, so group names such as "v11.0" line up with the
				// Swagger document names, and route version parameters are replaced by the
				// concrete version.
				o.SubstitutionFormat = "VV";
				o.GroupNameFormat = "'v'VV";
				o.SubstituteApiVersionInUrl = true;
				o.AssumeDefaultVersionWhenUnspecified = true;
				o.DefaultApiVersion = defaultVersion;
			});
			services.AddTransient<IApiDescriptionProvider, CustomApiVersionDescriptionProvider>();
		}
		
		private static void EnableMvc(IServiceCollection services)
		{
			var mvc = services.AddMvc(o =>
				{
					o.EnableEndpointRouting = false;
					// Inserted at position 0 so it is consulted before the built-in model binders.
					o.ModelBinderProviders.Insert(0, new LocalDateTimeModelBinder.Provider());
					o.Filters.Add(new ClmStateFilter());
					o.Filters.Add(new SbcExceptionFilter());
					o.Filters.Add(new CreateAndValidateModelActionFilter());
					o.Filters.Add(new SbcAuthFilter());
					o.InputFormatters.Add(new EmptyInputFormatter());
					// Removing this formatter stops null action results from being turned into 204
					// No Content by it.
					o.OutputFormatters.RemoveType<HttpNoContentOutputFormatter>();
				})
				.SetCompatibilityVersion(CompatibilityVersion.Version_2_2)
				.ConfigureApiBehaviorOptions(o =>
				{
					// Automatic client-error results and the automatic 400 for invalid model state
					// are turned off, leaving invalid requests to the filters registered above.
					o.SuppressMapClientErrors = true;
					o.SuppressModelStateInvalidFilter = true;
				});
				
			services.AddCors(o =>
			{
				// Allowed when the wildcard is set or the origin is in the lookup; before any
				// origins are assigned the lookup is null and every origin is refused.
				o.AddPolicy(AllowOriginsPolicy, b => 
					b.SetIsOriginAllowed(origin => _isCorsWildCard || (_corsOriginLookup?.Contains(origin) ?? false))
						.AllowAnyMethod()
						.AllowAnyHeader()
						.WithExposedHeaders(CustomHeaders.CorsExposedHeaders)
						.AllowCredentials());
			});
			// Default controller discovery is replaced by SbcControllerFeatureProvider built
			// around SbcBaseController.
			mvc.ConfigureApplicationPartManager(apm =>
			{
				var controllerFeatureProviders = apm.FeatureProviders
					.OfType<ControllerFeatureProvider>()
					.ToArray();
				foreach (var controllerFeatureProvider in controllerFeatureProviders)
					apm.FeatureProviders.Remove(controllerFeatureProvider);
				apm.FeatureProviders.Add(new SbcControllerFeatureProvider(typeof(SbcBaseController)));

			});
			mvc.AddApplicationPart(Assembly.GetAssembly(typeof(SbcBaseController)));

			mvc.AddNewtonsoftJson(o =>
			{
				var contractResolver = new ModelStateAwareCamelCasePropertyNamesContractResolver();
				// Dictionary keys and names given explicitly through attributes are kept as
				// written, while other property names become camelCase.
				contractResolver.NamingStrategy.ProcessDictionaryKeys = false;
				contractResolver.NamingStrategy.OverrideSpecifiedNames = false;

				// "o" is the round-trip ISO 8601 format; with Local handling, DateTime values are
				// converted to local time during serialization.
				o.SerializerSettings.DateFormatString = "o";
				o.SerializerSettings.DateTimeZoneHandling = DateTimeZoneHandling.Local;
				o.SerializerSettings.ContractResolver = contractResolver;

				o.SerializerSettings.Converters.Add(new StringEnumConverter());
				o.SerializerSettings.Converters.Add(new SbcJsonPropertyConverter());
			});
		}

		public void RegisterUAMAdminService(IUAMAdminServiceContract serviceProxy)
		{
			ServiceProxy = serviceProxy ?? throw new ArgumentNullException(nameof(serviceProxy));
		}

		public async Task StopAsync()
		{
			if (_webHost != null)
			{
				// The host is stopped, then disposed, then cleared, so IsRunning stays true until
				// disposal is done and a new start becomes possible afterwards.
				await _webHost.StopAsync();
				_webHost.Dispose();

				Thread.MemoryBarrier();
				_webHost = null;
			}
		}

		public bool IsRunning => _webHost != null;

		/// <summary>
		/// The same policy name ties the AddCors registration to the UseCors call in ConfigureMvc.
		/// </summary>
		private const string AllowOriginsPolicy = "AllowOriginsPolicy";
	}
}
