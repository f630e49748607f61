/*
 * Checks the importer lookup used by the import dialog. The first test composes the format
 * assemblies into a container and installs it as the process-wide service provider. It then checks
 * that each sample file name yields its format's importer by name. The second test registers two
 * importers and composes a part that throws when the first of them arrives as a data connector. It
 * then checks that every other importer the lookup holds is still exported as a data connector.
 * Both tests create the ImporterDictionary only after SetProvider, so the lookup runs against that
 * container.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Data;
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

        [Fact]
        public void An_importer_refused_as_a_data_connector_leaves_the_importers_after_it_registered()
        {
            var container = new CompositionContainer();
            var locator = new ServiceLocator(container);
            ServiceProvider.SetProvider(() => locator);
            var refused = new Format("First");
            locator.RegisterExport<IDataImport>(refused);
            locator.RegisterExport<IDataImport>(new Format("Second"));
            // With no IDataConnector exports at this point, the composition itself leaves the part
            // holding an empty set.
            container.ComposeParts(new ConnectorUser { Refused = refused });

            var lookup = new ImporterDictionary();

            var connectors = locator.GetExports<IDataConnector>().Select(e => e.Value).ToList();
            // The refused importer is left out. With "First" refused, only "Second" must appear
            // among the exported connectors.
            Assert.All(lookup.DataImporters.Where(i => i != refused), importer => Assert.Contains(importer, connectors));
        }

        /// <summary>A part that takes the data connectors and fails when one of them arrives, so that one's registration fails.</summary>
        sealed class ConnectorUser
        {
            IEnumerable<IDataConnector> connectors;

            /// <summary>
            /// The importer whose arrival makes the setter throw; the test sets it when composing.
            /// </summary>
            internal IDataConnector Refused;

            [ImportMany(AllowRecomposition = true)]
            public IEnumerable<IDataConnector> Connectors
            {
                get => this.connectors;
                set
                {
                    // Only connectors missing from the previous set count as arriving. A
                    // recomposition that delivers earlier connectors again therefore doesn't throw
                    // a second time.
                    var arriving = value.Except(this.connectors ?? Enumerable.Empty<IDataConnector>()).ToList();
                    // The new set is stored before the throw, so the next recomposition compares
                    // against it.
                    this.connectors = value;
                    if (arriving.Contains(this.Refused))
                    {
                        throw new InvalidOperationException("Refused.");
                    }
                }
            }
        }

        sealed class Format : IDataImport
        {
            internal Format(string name) => this.Name = name;

            public bool SupportsMultithreading => true;
            public string[] DependentFileExtensions => null;
            public int OrderIndex => 1;
            public string Name { get; }
            public string DisplayName => this.Name;
            /// <summary>
            /// Yields "*.First" for the refused format and "*.Second" for the other.
            /// </summary>
            public SupportedFileType[] SupportedFileTypes => new[] { new SupportedFileType(this.Name, "*." + this.Name) };
            public CheckFileResult CheckFile(string fullPath) => new CheckFileResult(this, this.Name);
            public ImportResult Import(string fileName, DataContext context) => new ImportResult();
        }
    }
}
