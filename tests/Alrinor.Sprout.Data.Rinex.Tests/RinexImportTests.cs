using System;
using System.IO;
using Alrinor.Sprout.Data.Rinex;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Workspace.Session;
using Xunit;
using TempWorkspace = Alrinor.Sprout.Operations.Tests.Workspace;

namespace Alrinor.Sprout.Data.Rinex.Tests
{
    public class RinexImportTests
    {
        [Fact]
        public void A_rinex_file_is_recognised_by_its_header_and_its_import_is_refused_without_the_native_library()
        {
            using (var workspace = new TempWorkspace())
            {
                var context = new DataContext(SessionManager.Instance.ActiveSession, workspace.Project, new ApplicationInformation("Sprout", "1.0", "Alrinor", "http://localhost"));
                var path = Path.Combine(Path.GetDirectoryName(context.DatabaseLocation), "BASE0050.20o");
                File.WriteAllText(path,
                    "     3.04           OBSERVATION DATA    M                   RINEX VERSION / TYPE\n" +
                    "                                                            END OF HEADER\n");

                var check = new RinexDataImport().CheckFile(path);
                var result = new RinexDataImport().Import(path, context);

                Assert.Equal("RINEX", check.FormatDescription);
                Assert.Equal("Version304", check.FileDetails["FileDetailKey_Version"]);
                Assert.IsType<NotSupportedException>(result.Exception);
                Assert.False(result.HasDataImported);
                Assert.Equal("BASE0050", result.DataSource.Name);
            }
        }
    }
}
