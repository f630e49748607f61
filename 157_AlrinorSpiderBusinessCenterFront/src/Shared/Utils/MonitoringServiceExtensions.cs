using System;
using Microsoft.Extensions.DependencyInjection;

namespace Alrinor.Spider.BusinessCenter.Utils
{
	/// <summary>
	/// The monitoring console host is not part of this build: the options are registered for
	/// whoever reads them, and nothing listens on the telnet port.
	/// </summary>
	public static class MonitoringServiceExtensions
	{
		public static IServiceCollection AddMonitoringService(this IServiceCollection services, Action<MonitoringServiceOptions> configure)
		{
			services.AddOptions<MonitoringServiceOptions>().Configure(configure);
			return services;
		}
	}
}
