/*
 * Checks GeodatabaseDataImport on a file entry inside a folder named like a geodatabase. CheckFile
 * must accept the entry and report its folder, and reject the same file name directly under the
 * root. Import must then report the engine failure on its result while naming the data source
 * after the folder.
 */
using System.IO;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Data.Esri;
using Alrinor.Sprout.Workspace.Session;
using Xunit;
using TempWorkspace = Alrinor.Sprout.Operations.Tests.Workspace;

namespace Alrinor.Sprout.Data.Gml.Tests
{
    public class GeodatabaseImportTests
    {
        [Fact]
        public void A_file_geodatabase_entry_is_recognised_and_its_folder_imported_with_the_failure_reported()
        {
            using (var workspace = new TempWorkspace())
            {
                var project = workspace.Project;
                var context = new DataContext(SessionManager.Instance.ActiveSession, project, new ApplicationInformation("Sprout", "1.0", "Alrinor", "http://localhost"));
                string root = Path.GetDirectoryName(context.DatabaseLocation);
                string folder = Path.Combine(root, "roads.gdb");
                Directory.CreateDirectory(folder);
                string entry = Path.Combine(folder, "a00000001.sde");
                // The entry file is empty and is still accepted, so CheckFile needs no readable
                // content from it.
                File.WriteAllText(entry, string.Empty);
                var import = new GeodatabaseDataImport();

                var check = import.CheckFile(entry);
                Assert.True(check.IsSupported);
                // The check records the folder, not the entry file, among its file details.
                Assert.Contains(folder, check.FileDetails.Values);
                Assert.False(import.CheckFile(Path.Combine(root, "a00000001.sde")).IsSupported);


                // The native File Geodatabase engine is not here (stubs/Esri.FileGDB refuses to open), so the import
                // carries that failure in its result instead of throwing.
                ImportResult result = import.Import(entry, context);
                Assert.False(result.HasDataImported);
                Assert.IsType<global::Esri.FileGDB.FileGDBException>(result.Exception);
                // The data source takes the folder name "roads.gdb" rather than the entry's name,
                // even though the import failed.
                Assert.Equal("roads.gdb", result.DataSource.Name);
            }
        }
    }
}
