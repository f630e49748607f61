using System;
using Alrinor.Spider.BusinessCenter.FrontendApi.Impl;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Microsoft.Extensions.DependencyInjection;

namespace Alrinor.Spider.BusinessCenter.FrontendApi
{
	public sealed partial class SbcApiHttpService
	{
		/// <summary>
		/// Each Proxy read takes the service proxy that the container holds at that time.
		/// </summary>
		private static ISbcProxyProvider CreateProxyProvider(IServiceProvider services) =>
			new SbcProxyProvider(() => services.GetService<IUAMAdminServiceContract>());
	}
}
