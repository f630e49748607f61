using Alrinor.Sprout.Core.Modularity;
using App.Startup;
using Xunit;
using WpfFactAttribute = Alrinor.Sprout.Windows.Components.Tests.WpfFactAttribute;

namespace Alrinor.Sprout.Windows.Launcher.Tests
{
    // Both starts set the one service provider.
    public class ModuleStartTests
    {
        /// <summary>
        /// The program's bootstrapper composes the modules it finds (here only 139's own, the test holds no module folder),
        /// loads and initialises them, and stops before any window when the composed list holds no main module; the
        /// assembly check of a main module is never reached.
        /// </summary>
        [Fact]
        public void Start_InitialisesTheComposedModules_AndNeedsOneMainModule()
        {
            var bootstrapper = new AppBootstrapper();
            var initialised = new System.Collections.Generic.List<string>();
            bootstrapper.SproutModuleInitialized += (sender, e) => initialised.Add(e.ModuleInfo.Name);

            Assert.Throws<ModularityException>(() => bootstrapper.Run());
            Assert.Equal(new[] { "Alrinor.Sprout.Core.Modularity" }, initialised);
        }

        /// <summary>
        /// An itemDataPath argument composes a module bootstrapper for the named module (matched whatever its case) instead
        /// of starting the program; a list without a main module ends in a modularity error. The bootstrapper composes the
        /// launcher's own assembly, whose App is a WPF type: Mono lacks WPF, so there this is skipped.
        /// </summary>
        [WpfFact]
        public void ItemDataPath_ComposesAModuleBootstrapperForTheNamedModule()
        {
            Assert.Throws<ModularityException>(() => AppEntry.Main(new[] { "-itemDataPath=alrinor.sprout.core.modularity;" }));

            var modules = ServiceProvider.Current.GetExport<IModuleManager>().Value.Modules;
            var module = Assert.Single(modules);
            Assert.Equal("Alrinor.Sprout.Core.Modularity", module.Name);
            Assert.Equal(ModuleState.Initialized, module.State);
        }
    }
}
