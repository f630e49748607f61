/*
 * Checks how SproutBootstrapper loads modules, using FolderBootstrapper, which reads this test
 * assembly's own file so that the modules in TestModules are found beside the built-in modularity
 * module. A run initialises the modules one composition layer at a time, raising an event per
 * layer and per module, and executes the single main module. The modules are uninitialised in
 * reverse order; Journal records the execute and uninit calls. Other tests check which version of
 * an export wins, imports on non-public properties, and the refusal of a run with no main module
 * or with two modules of one name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace Alrinor.Sprout.Core.Modularity.Tests
{
    public class ModularityTests
    {
        private sealed class FolderBootstrapper : SproutBootstrapper
        {
            public FolderBootstrapper()
            {
                // The folder of built assemblies: this test assembly's own output folder.
                var assembly = typeof(FolderBootstrapper).Assembly;
                // The search pattern is this assembly's exact file name, so the search of the
                // folder finds this one file only.
                ModuleDirectories.Add(Path.GetDirectoryName(assembly.Location));
                ModuleSearchPattern = Path.GetFileName(assembly.Location);
            }

            public IServiceLocator Locator
            {
                // Resolves the locator that the composed container exports, so tests resolve parts
                // the same way modules do.
                get { return Container.GetExportedValue<IServiceLocator>(); }
            }
        }

        [Fact]
        public void Run_ComposesFolderModules_LayerByLayer_ThenExecutesMainAndTearsDownInReverse()
        {
            // Journal is static and other tests also run bootstrappers, so it is cleared first and
            // holds only this run's entries.
            Journal.Entries.Clear();
            var initialized = new List<string>();
            var layers = new List<string>();
            using (var bootstrapper = new FolderBootstrapper())
            {
                bootstrapper.SproutModuleInitialized += (s, e) => initialized.Add(e.ModuleInfo.CompositionLayer + ":" + e.ModuleInfo.Name);
                bootstrapper.CompositionLayerInitializing += (s, e) => layers.Add(e.CompositionLayer + "=" + e.ModulesCount);

                bootstrapper.Run();
            }

            // "Core=2" counts the built-in modularity module plus Test.Core; PartDiscovery and
            // Default hold one module each.
            Assert.Equal(new[] { "Core=2", "PartDiscovery=1", "Default=1" }, layers);
            // Layer by layer; within a layer the order is not fixed.
            Assert.Equal(new[] { "Core", "Core", "PartDiscovery", "Default" }, initialized.Select(n => n.Split(':')[0]));
            Assert.Equal(
                new[] { "Core:Alrinor.Sprout.Core.Modularity", "Core:Test.Core", "Default:Test.Main", "PartDiscovery:Test.Discovery" },
                initialized.OrderBy(n => n, StringComparer.Ordinal));
            // By the end of the using block, Execute has run before any uninit, and uninit has
            // gone Default, PartDiscovery, Core, which is the reverse of initialisation.
            Assert.Equal(
                new[] { "execute Test.Main", "uninit Test.Main", "uninit Test.Discovery", "uninit Test.Core" },
                Journal.Entries);
        }

        [Fact]
        public void ServiceLocator_PicksHighestVersionOfConflictingSproutExports()
        {
            var bootstrapper = new FolderBootstrapper();
            try
            {
                bootstrapper.Run();
                // OldGreeter (version 1) and NewGreeter (version 3) both export IGreeter; the
                // locator must give the one with the higher version.
                Assert.Equal("new", bootstrapper.Locator.GetExport<IGreeter>().Value.Greet());
            }
            finally
            {
                bootstrapper.Dispose();
            }
        }

        [Fact]
        public void Container_SatisfiesAnImportOnANonPublicProperty()
        {
            var bootstrapper = new FolderBootstrapper();
            try
            {
                bootstrapper.Run();
                // GreeterHolder's private Greeter import must be filled with that same
                // higher-version export.
                Assert.Equal("new", bootstrapper.Locator.GetExport<GreeterHolder>().Value.Greet());
            }
            finally
            {
                bootstrapper.Dispose();
            }
        }

        [Fact]
        public void Run_WithoutMainModule_Refuses()
        {
            using (var bootstrapper = new DefaultSproutBootstrapper())
            {
                // No module directories are added, so the catalog holds no main module and Run
                // refuses.
                var ex = Assert.Throws<ModularityException>(() => bootstrapper.Run());
                Assert.Contains("one and only one main module", ex.Message);
            }
        }

        [Fact]
        public void Run_TwoModulesWithOneName_IsRejected()
        {
            using (var bootstrapper = new DefaultSproutBootstrapper())
            {
                // The modularity assembly is always in the catalog; reading it again from its
                // folder brings a second module of the same name.
                var assembly = typeof(ISproutModule).Assembly;
                bootstrapper.ModuleDirectories.Add(Path.GetDirectoryName(assembly.Location));
                bootstrapper.ModuleSearchPattern = Path.GetFileName(assembly.Location);

                var ex = Assert.Throws<ModularityException>(() => bootstrapper.Run());
                // ModuleName on the exception names the module that was found twice.
                Assert.Equal("Alrinor.Sprout.Core.Modularity", ex.ModuleName);
            }
        }
    }
}
