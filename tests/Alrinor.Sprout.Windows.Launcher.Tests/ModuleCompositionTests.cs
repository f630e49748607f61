using System;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Reflection;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Geomatics.Adjustment;
using Alrinor.Sprout.Geomatics.Contracts.Adjustment;
using Alrinor.Sprout.Pcl.Contracts;
using App.Startup;
using Xunit;

// The start tests share the bootstrapper's modules folder and the one service provider.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Alrinor.Sprout.Windows.Launcher.Tests
{
    public class ModuleCompositionTests
    {
        /// <summary>
        /// The program's bootstrapper composes the program's modules folder: the import dialog's lookup offers the importers of
        /// every built format and the traverse adjustment finds its kernel. Mono lacks WPF: composing a part that needs it fails
        /// the whole start there (ReflectionTypeLoadException, TypeLoadException), so the folder holds the program's modules that
        /// the catalog composes here.
        /// </summary>
        [Fact]
        public void TheStartComposesTheProgramsModules_ImportersAndAdjustmentKernel()
        {
            string program = AppDomain.CurrentDomain.BaseDirectory.Replace(Path.Combine("tests", "Alrinor.Sprout.Windows.Launcher.Tests"), "037_Alrinor");
            string modules = Path.Combine(Path.GetDirectoryName(typeof(SproutBootstrapper).Assembly.Location), "modules");
            Directory.CreateDirectory(modules);
            foreach (string file in Directory.GetFiles(Path.Combine(program, SproutBootstrapper.DefaultModuleDirectory)).Where(LoadsHere))
            {
                File.Copy(file, Path.Combine(modules, Path.GetFileName(file)), true);
            }

            try
            {
                // The reshaper's module refuses the start, as the licence stand-in gives it no licence; the container is composed.
                Assert.Throws<CloudProcessingException>(() => new AppBootstrapper().Run());
                try
                {
                    var lookup = (ImporterSource)Activator.CreateInstance(Type.GetType("Alrinor.Sprout.Windows.Components.Data.ImporterDictionary, Alrinor.Sprout.Windows.Components.Data"), true);

                    Assert.All(new[] { ("road.xml", "LandXml"), ("level.gsi", "GSI"), ("survey.jxl", "TrimbleJobXml"), ("field.xcf", "SmartWorx"), ("plan.dxf", "AutoCAD Drawing"), ("scan.e57", "Point cloud - E57 (*.e57)") },
                        format => Assert.Contains(format.Item2, lookup.GetImporter(format.Item1).Select(i => i.Name)));
                    Assert.IsType<AdjustmentKernel>(ServiceProvider.Current.GetExport<IAdjustmentCalculation>().Value);
                }
                finally
                {
                    ServiceProvider.Current.GetExport<IModuleManager>().Value.UnitializeModules();
                }
            }
            finally
            {
                Directory.Delete(modules, true);
            }
        }

        private static bool LoadsHere(string file)
        {
            try
            {
                new AssemblyCatalog(Assembly.Load(AssemblyName.GetAssemblyName(file))).Parts.ToList();
                return true;
            }
            catch (TypeLoadException)
            {
                return false;
            }
            catch (ReflectionTypeLoadException)
            {
                return false;
            }
        }
    }
}
