using System;
using Alrinor.Spider.BusinessCenter.FrontendApi;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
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
		}

		public static string GetRtdmControlChannelUrl(HttpRequest request) => $"{request.Scheme}://{request.Host}/RTDM/Control";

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
