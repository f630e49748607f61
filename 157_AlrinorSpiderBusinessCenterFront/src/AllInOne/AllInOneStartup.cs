using System;
using System.Linq;
using Alrinor.Spider.BusinessCenter.FrontendApi;
using Alrinor.Spider.BusinessCenter.RTDM;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Server.HttpSys;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Alrinor.Spider.BusinessCenter.AllInOne.Startup
{
	/// <summary>
	/// The all-in-one installation: the frontend host also serves the REST API (under /SbcApi)
	/// and the live-view channels on its own address.
	/// </summary>
	public static class AllInOneStartup
	{
		public const string ApiPath = "/SbcApi";

		public static void ConfigureServices(IServiceCollection services, IConfiguration configuration)
		{
			// The live view runs in the host's own container; its channels go ahead of the frontend
			// branch, which takes every other path.
			RTDMService.ConfigureServices(services);
			services.AddTransient<IStartupFilter, LiveViewStartupFilter>();
		}

		private class LiveViewStartupFilter : IStartupFilter
		{
			public Action<IApplicationBuilder> Configure(Action<IApplicationBuilder> next) => app =>
			{
				// The channels answer on the host's own addresses (the URLs handed to clients are built
				// from the request), so RTDMService's port check takes the ports the host listens on.
				foreach (var prefix in app.ServerFeatures.Get<IServerAddressesFeature>()?.Addresses.Select(UrlPrefix.Create) ?? Enumerable.Empty<UrlPrefix>())
					if (prefix.IsHttps) ServicePorts.RtdmControlChannelHttps = ServicePorts.RtdmDataChannelHttps = (ushort)prefix.PortValue;
					else ServicePorts.RtdmControlChannelHttp = ServicePorts.RtdmDataChannelHttp = (ushort)prefix.PortValue;
				app.Map("/SBC/RTDM/Control", RTDMService.Configure);
				app.Map("/SBC/RTDM/Data", RTDMService.Configure);
				var server = app.ApplicationServices.GetService<IUAMAdminServiceContract>();
				if (server != null) app.ApplicationServices.GetRequiredService<ISbcProxyConnection>().RegisterUAMAdminService(server);
				next(app);
			};
		}

		public static string GetRtdmControlChannelUrl(HttpRequest request) => $"{request.Scheme}://{request.Host}/SBC/RTDM/Control";

		public static string GetRtdmDataChannelUrl(HttpRequest request) => $"{request.Scheme}://{request.Host}/SBC/RTDM/Data";

		/// <summary>
		/// Mounts each module as a branch with its own services, which fall back to the host's.
		/// </summary>
		public static void Configure(Action<PathString, Action<IServiceCollection>, Action<IApplicationBuilder>> useBranch, Action<IServiceCollection> configureFallbackServices)
		{
			useBranch(ApiPath,
				services =>
				{
					configureFallbackServices(services);
					SbcApiHttpService.ConfigureServices(services);
				},
				SbcApiHttpService.Configure);
		}
	}
}
