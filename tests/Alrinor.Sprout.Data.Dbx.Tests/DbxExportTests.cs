/*
 * Checks the DBX-format exporters and importer when their underlying writer or reader refuses the
 * work. Each test runs the format's entry point against a temporary project and expects a
 * NotSupportedException carried in the result rather than thrown. It then checks the state in
 * which the result and the folder are left.
 */
using System;
using System.IO;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Data;
using Converters;
using Alrinor.Sprout.Workspace.Session;
using Xunit;
using TempWorkspace = Alrinor.Sprout.Operations.Tests.Workspace;

namespace Alrinor.Sprout.Data.Dbx.Tests
{
    public class DbxExportTests
    {
        [Fact]
        public void A_job_export_is_refused_by_the_missing_native_writer_and_reports_no_data()
        {
            using (var workspace = new TempWorkspace())
            {
                var context = new DataContext(SessionManager.Instance.ActiveSession, workspace.Project, new ApplicationInformation("Sprout", "1.0", "Alrinor", "http://localhost"));
                context.Options = new DbxExportOptions { IncludePoints = true };
                string folder = Path.GetDirectoryName(context.DatabaseLocation);

                // As the program's export runs it: the format's exporter over the catalog.
                var result = new SmartWorxDataExport().ExportCatalog("job", folder, context);

                Assert.IsType<NotSupportedException>(result.Exception);
                Assert.False(result.HasDataExported);
                // No per-file results are created when the export is refused.
                Assert.Null(result.AggregatedExportResults);
            }
        }

        [Fact]
        public void A_transformation_set_export_is_refused_by_the_missing_native_writer()
        {
            using (var workspace = new TempWorkspace())
            {
                var context = new DataContext(SessionManager.Instance.ActiveSession, workspace.Project, new ApplicationInformation("Sprout", "1.0", "Alrinor", "http://localhost"));
                using (var unit = context.Catalog.BeginReadWrite())
                {
                    // One transformation set is stored first, so the refusal happens with data
                    // present in the catalog.
                    unit.Put(new[] { new TransformationSet { Name = "T1" } }, false);
                }

                string folder = Path.GetDirectoryName(context.DatabaseLocation);
                // The folder is passed first and the full target path second.
                var result = new CoordinateSystemExport().ExportCatalog(folder, Path.Combine(folder, "TRFSET.DAT"), context);

                Assert.IsType<NotSupportedException>(result.Exception);
                // No target file is left behind after the refusal.
                Assert.False(File.Exists(Path.Combine(folder, "TRFSET.DAT")));
            }
        }

        [Fact]
        public void A_smartworx_job_import_is_refused_by_the_missing_native_reader_and_names_its_file()
        {
            using (var workspace = new TempWorkspace())
            {
                var context = new DataContext(SessionManager.Instance.ActiveSession, workspace.Project, new ApplicationInformation("Sprout", "1.0", "Alrinor", "http://localhost"));
                string path = Path.Combine(Path.GetDirectoryName(context.DatabaseLocation), "JOB1.xcf");
                File.WriteAllText(path, string.Empty);

                var result = new TransformationSetImporter().Import(path, context);

                Assert.IsType<NotSupportedException>(result.Exception);
                Assert.False(result.HasDataImported);
                // The data source is filled in even though the read fails. Its name is the file
                // name without the .xcf extension, unlike the ASCII import, which keeps the
                // extension.
                Assert.Equal("JOB1", result.DataSource.Name);
                Assert.Equal("DBX", result.DataSource.DataFormat);
            }
        }
    }
}
