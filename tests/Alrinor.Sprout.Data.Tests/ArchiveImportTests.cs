/*
 * Checks that an archive file is opened and its entry handed to the importer found for that
 * entry's extension. PointsImport is a minimal importer that MEF finds by its attribute. It
 * records each file's text in a static list, which the test reads afterwards. The test builds a
 * zip under a 7z volume name, composes the importer list from that one type, and lets
 * ImporterSource pick the importer for the archive. It then imports through that importer.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Workspace.Project;
using Xunit;
using TempWorkspace = Alrinor.Sprout.Workspace.Tests.Workspace;

namespace Alrinor.Sprout.Data.Tests
{
    public class ArchiveImportTests
    {
        /// <summary>A format as the modules declare one: found by MEF through its attribute.</summary>
        [SproutDataImport("Points", 1)]
        public sealed class PointsImport : IDataImport
        {
            /// <summary>
            /// The list is static so the test can read it without the instance the container
            /// created. Nothing clears it between runs.
            /// </summary>
            internal static readonly List<string> Read = new List<string>();

            public bool SupportsMultithreading => false;
            public string[] DependentFileExtensions => null;
            public int OrderIndex => 1;
            public string Name => "Points";
            public string DisplayName => "Points";
            public SupportedFileType[] SupportedFileTypes => new[] { new SupportedFileType("Points", "*.pts") };
            public CheckFileResult CheckFile(string fullPath) => new CheckFileResult(this, "Points");

            public ImportResult Import(string fileName, DataContext context)
            {
                Read.Add(File.ReadAllText(fileName));
                // Reports data imported only when a catalog is present, so the result also shows
                // that the context reached the entry's import.
                return new ImportResult { HasDataImported = context.Catalog != null };
            }
        }

        [Fact]
        public void An_archive_is_imported_by_the_importer_that_the_importer_list_found_for_its_file()
        {
            using (var workspace = new TempWorkspace())
            {
                var session = workspace.Open();
                var reference = session.ProjectManager.Create(new ProjectMetadata { Name = "Survey" }, StorageReference.CreateFromFilename(workspace.File("Survey.db")));
                var context = new DataContext(session, session.OpenAndActivate(reference), new ApplicationInformation("Sprout", "1.0", "Alrinor", "http://localhost"));
                // The archive importer takes 7z volumes (*.7z.001); the archive is read by its content.
                string archive = workspace.File("survey.7z.001");
                using (var zip = ZipFile.Open(archive, ZipArchiveMode.Create))
                using (var writer = new StreamWriter(zip.CreateEntry("data/p1.pts").Open()))
                {
                    writer.Write("P1 100.0 200.0 10.0");
                }

                // Composing from a TypeCatalog of one type keeps the discovered importers to
                // PointsImport alone.
                var importers = new CompositionContainer(new TypeCatalog(typeof(PointsImport))).GetExportedValues<IDataImport>();
                var source = new ImporterSource(importers);
                Assert.Contains(source.DataImporters, i => i is PointsImport);

                // Exactly one importer must claim the archive.
                var archiveImport = source.GetImporter(archive).Single();
                ImportResult result = archiveImport.Import(archive, context);

                Assert.True(result.HasDataImported);
                // The entry's text reached PointsImport rather than the archive bytes, so the
                // archive was unpacked and its entry passed on.
                Assert.Equal(new[] { "P1 100.0 200.0 10.0" }, PointsImport.Read);
            }
        }
    }
}
