using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using Alrinor.Sprout.Core.Modularity;
using App.Startup;
using Xunit;

namespace Alrinor.Sprout.Windows.Launcher.Tests
{
    public class ProgramLayoutTests
    {
        /// <summary>
        /// The program's build lays its modules out where its bootstrapper looks: in .\modules beside the program, under the
        /// bootstrapper's search pattern, lie the shell (the main module), the persistence module, the local web API's module and
        /// the WPF parts whose ribbon tabs, panels and services the program composes (their composition needs WPF, so Mono can't
        /// run it).
        /// </summary>
        [Fact]
        public void TheBuildLaysTheModulesOutWhereTheBootstrapperLooks()
        {
            string program = AppDomain.CurrentDomain.BaseDirectory.Replace(Path.Combine("tests", "Alrinor.Sprout.Windows.Launcher.Tests"), "037_Alrinor");

            var found = Directory.GetFiles(Path.Combine(program, SproutBootstrapper.DefaultModuleDirectory), new AppBootstrapper().ModuleSearchPattern).Select(Path.GetFileName);

            Assert.Empty(new[] { "Shell", "Components", "Adjustment", "Components.ProjectNavigator", "Components.ObjectInspector", "Components.PropertyViewer",
                    "Components.Tools", "Components.Backstage", "Components.Geospatial", "Components.Imaging", "Components.Gnss" }
                .Select(name => "Alrinor.Sprout.Windows." + name + ".dll")
                .Concat(new[] { "Alrinor.Sprout.Interactivity.dll", "Alrinor.Sprout.Dom.Persistence.KeyValue.dll", "Alrinor.Sprout.Service.WebApi.dll" })
                .Except(found));
        }

        /// <summary>
        /// The desktop start's bootstrapper loads the local web API's module from the modules folder (here it holds that module
        /// alone: the shell's and the other laid-out modules need WPF, which Mono lacks), and the module starts the web API's
        /// host on the address of the program's setting (this test's App.config); the modules' end stops it.
        /// </summary>
        [Fact]
        public void TheDesktopStartStartsTheLocalWebApiOnTheSettingsAddress()
        {
            // Where the bootstrapper looks: beside its own assembly (the test runner may run a shadow copy).
            string modules = Path.Combine(Path.GetDirectoryName(typeof(SproutBootstrapper).Assembly.Location), "modules");
            Directory.CreateDirectory(modules);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Alrinor.Sprout.Service.WebApi.dll"), Path.Combine(modules, "Alrinor.Sprout.Service.WebApi.dll"), true);
            var address = new Uri(ConfigurationManager.AppSettings["WebApi.Url"]);
            try
            {
                // No module passes as main: the start stops there, after the other modules are initialised.
                Assert.Throws<ModularityException>(() => new AppBootstrapper().Run());
                try
                {
                    using (var client = new TcpClient())
                    {
                        client.Connect(address.Host, address.Port);
                    }
                }
                finally
                {
                    ServiceProvider.Current.GetExport<IModuleManager>().Value.UnitializeModules();
                }

                Assert.Throws<SocketException>(() => new TcpClient().Connect(address.Host, address.Port));
            }
            finally
            {
                Directory.Delete(modules, true);
            }
        }
    }
}
