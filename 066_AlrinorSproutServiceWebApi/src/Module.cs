using System.Configuration;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Service.WebApi.Hosting;
using Microsoft.AspNetCore.Hosting;

namespace Alrinor.Sprout.Service.WebApi
{
    /// <summary>
    /// The local web API's start in the desktop program: when its bootstrapper loads this module, the part's Startup runs in a
    /// web host on the local address that the program's "WebApi.Url" setting names (none, no host).
    /// </summary>
    [SproutModule("Alrinor.Sprout.Service.WebApi")]
    [ModuleCompositionLayer(CompositionLayer.Default)]
    public sealed class Module : ISproutModule
    {
        private IWebHost host;

        public void Initialize()
        {
            string url = ConfigurationManager.AppSettings["WebApi.Url"];
            if (string.IsNullOrEmpty(url))
            {
                return;
            }

            this.host = new WebHostBuilder().UseKestrel().UseUrls(url).UseStartup<Startup>().Build();
            this.host.Start();
        }

        public void Uninitialize()
        {
            this.host?.Dispose();
            this.host = null;
        }
    }
}
