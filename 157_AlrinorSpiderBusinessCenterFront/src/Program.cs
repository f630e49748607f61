/*
 * Starts the front end either as a Windows service or as a console or IIS process. Main chooses
 * the mode, sets the working directory for services, strips the mode switches from the arguments
 * and builds the host. CreateWebHostBuilder adds the SBC settings with two feature flags on by
 * default, makes NLog the logging sink and uses the Startup class.
 */
using Alrinor.Spider.BusinessCenter.Utils;
using Microsoft.AspNetCore;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.WindowsServices;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using Alrinor.Spider.BusinessCenter.Utils.Extensions;
using NLog.Web;

namespace Alrinor.Spider.BusinessCenter.Frontend
{
    public class Program
    {
        /// <summary>
        /// Service wrapper that stops the host on custom service command 15 and passes every other
        /// command to the base service.
        /// </summary>
        private class CustomWebHostService : WebHostService
        {
            public CustomWebHostService(IWebHost host) : base(host)
            {
                this.EnablePreShutdown();
            }

            protected override void OnCustomCommand(int command)
            {
                if (command == 15) this.OnStop();
                else base.OnCustomCommand(command);
            }
        }

        public static void Main(string[] args)
        {
            AppDomain.CurrentDomain.UnhandledException += UnhandledExceptions.DomainUnhandledException;

            // Runs as a service when no debugger, --console, interactive session or IIS applies,
            // or whenever --service is given; for example, an interactive run with --service still
            // runs as a service.
            var isService = !(Debugger.IsAttached || args.Contains("--console") || Environment.UserInteractive || IsRunningInIIS())
                            || args.Contains("--service");

            IWebHost webHost;
            if (isService)
            {
                // The executable's folder becomes the working directory, falling back to the
                // current directory when the main module has no file name.
                var pathToContentRoot = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule?.FileName) ?? Environment.CurrentDirectory;
                Directory.SetCurrentDirectory(pathToContentRoot);
            }

            // The two switches are no settings: the settings' reader would take the argument after
            // them as their value.
            webHost = CreateWebHostBuilder(args.Where(x => x != "--console" && x != "--service").ToArray()).Build();

            if (isService)
                ServiceBase.Run(new CustomWebHostService(webHost));
            else
                webHost.Run();
        }

        /// <summary>
        /// Detected through environment variables that the IIS hosting module sets for the process.
        /// </summary>
        private static bool IsRunningInIIS()
        {
            return
                !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("ASPNETCORE_IIS_PHYSICAL_PATH"))
                || !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("ASPNETCORE_IIS_WEBSOCKETS_SUPPORTED"));
        }

        /// <summary>
        ///     Method to build the web host
        /// </summary>
        /// <param name="args">Application arguments</param>
        /// <returns>Instance of the <see cref="IWebHostBuilder"/></returns>
        public static IWebHostBuilder CreateWebHostBuilder(string[] args) =>
                WebHost.CreateDefaultBuilder(args)
                .ConfigureAppConfiguration(builder => 
                    SettingsTool.AddSbcConfiguration(builder, args, 
                        new Dictionary<string, string>()
                        {
                            ["FeatureManagement:RoverStatus"] = "true",
                            ["FeatureManagement:SiteStatus"]  = "true"
                        }))
                .ConfigureLogging(logging =>
                {
                    // Default providers are dropped so NLog is the only sink, and the Trace
                    // minimum lets every message through to NLog's own rules.
                    logging.ClearProviders();
                    logging.SetMinimumLevel(LogLevel.Trace);
                })
                .UseNLog()
                .UseStartup<Startup>();
    }
}
