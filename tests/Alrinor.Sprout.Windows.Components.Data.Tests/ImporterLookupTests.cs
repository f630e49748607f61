using System.ComponentModel.Composition.Hosting;
using System.Linq;
using Alrinor.Sprout.Core.Modularity;
using Xunit;

namespace Alrinor.Sprout.Windows.Components.Data.Tests
{
    public class ImporterLookupTests
    {
        [Fact]
        public void The_import_dialogs_importer_lookup_offers_each_formats_importer_for_its_file()
        {
            // The formats' assemblies composed as the program's bootstrapper composes the folder it starts from.
            var catalog = new AggregateCatalog(new[] { "ShapeFile", "Dbx", "Rinex", "Imaging", "Elmenex", "Legacy" }
                .Select(name => new AssemblyCatalog(System.Reflection.Assembly.Load("Alrinor.Sprout.Data." + name))));
            var locator = new ServiceLocator(new CompositionContainer(catalog));
            ServiceProvider.SetProvider(() => locator);
            var lookup = new ImporterDictionary();

            // Their patterns: ".shp", ".xcf", ".sp3", ".jpg" (with the other images), ".uav" and "*.gsi".
            Assert.All(new[] { ("parcels.shp", "ShapeFile"), ("job.xcf", "SmartWorx"), ("igs20863.sp3", "SP3"), ("IMG_0001.JPG", "ImagesDataImport"), ("flight.uav", "Aibot"), ("level.gsi", "GSI") },
                format => Assert.Contains(format.Item2, lookup.GetImporter(format.Item1).Select(i => i.Name)));
        }
    }
}
