using System;
using System.IO;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Workspace.Session;
using Xunit;
using TempWorkspace = Alrinor.Sprout.Operations.Tests.Workspace;

namespace Alrinor.Sprout.Data.Lgo.Tests
{
    public class LgoImportTests
    {
        [Fact]
        public void A_project_database_import_refuses_plainly_without_the_LGO_engine()
        {
            using (var workspace = new TempWorkspace())
            {
                var context = new DataContext(SessionManager.Instance.ActiveSession, workspace.Project, new ApplicationInformation("Sprout", "1.0", "Alrinor", "http://localhost"));
                context.Options = new LgoImportOptions();
                string path = Path.Combine(Path.GetDirectoryName(context.DatabaseLocation), "Site5.dbd");
                File.WriteAllText(path, "");

                var result = new LgoDataImport().Import(path, context);

                Assert.IsType<NotSupportedException>(result.Exception);
                Assert.False(result.HasDataImported);
                Assert.Equal("LGO", result.DataSource.DataFormat);
                Assert.Equal("Site5", result.DataSource.Name);
            }
        }

        [Fact]
        public void Only_the_LGO_database_names_are_recognised()
        {
            Assert.True(new LgoDataImport().CheckFile("/data/Site5.dbd").IsSupported);
            Assert.False(new LgoDataImport().CheckFile("/data/Site5.txt").IsSupported);
        }
    }
}
