// Stands in for Microsoft.AspNetCore.Hosting.WindowsServices.WebHostService of ASP.NET Core 2.x:
// a Windows service that starts the web host on start and stops it on stop.
using System;
using System.ServiceProcess;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;

namespace Microsoft.AspNetCore.Hosting.WindowsServices
{
	public class WebHostService : ServiceBase
	{
		private readonly IWebHost _host;
		private bool _stopRequestedByWindows;

		public WebHostService(IWebHost host)
		{
			_host = host ?? throw new ArgumentNullException(nameof(host));
		}

		protected sealed override void OnStart(string[] args)
		{
			_host.Services.GetRequiredService<IHostApplicationLifetime>().ApplicationStopped.Register(() =>
			{
				if (!_stopRequestedByWindows) Stop();
			});
			_host.Start();
		}

		protected sealed override void OnStop()
		{
			_stopRequestedByWindows = true;
			_host?.Dispose();
		}
	}
}
