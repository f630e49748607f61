using System;
using System.IO;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Workspace.Session;
using Xunit;
using TempWorkspace = Alrinor.Sprout.Operations.Tests.Workspace;

namespace Alrinor.Sprout.Data.Oda.Tests
{
    public class OdaImportTests
    {
        // The CAD engine is a stand-in that opens no drawing: the import runs the program's own path
        // (importer, file reader, host services) up to the engine and reports its refusal in the result.
        [Theory]
        [InlineData("plan.dwg", "AutoCAD Drawing")]
        [InlineData("plan.dxf", "AutoCAD Drawing Exchange File")]
        public void A_drawing_import_reaches_the_engine_and_reports_its_refusal(string name, string format)
        {
            ManagerConfiguration.IsDisabled = true;
            using (var workspace = new TempWorkspace())
            {
                var context = new DataContext(SessionManager.Instance.ActiveSession, workspace.Project, new ApplicationInformation("Sprout", "1.0", "Alrinor", "http://localhost"));
                string path = Path.Combine(Path.GetDirectoryName(context.DatabaseLocation), name);
                File.WriteAllText(path, "0\nSECTION\n0\nEOF\n");

                var result = new DwgDxfFileImport().Import(path, context);

                Assert.IsType<NotSupportedException>(result.Exception);
                Assert.False(result.HasDataImported);
                Assert.Equal(format, result.DataSource.DataFormat);
            }
        }

        [Fact]
        public void A_dgn_import_reaches_the_engine_and_reports_its_refusal_with_the_files_data_source()
        {
            ManagerConfiguration.IsDisabled = true;
            using (var workspace = new TempWorkspace())
            {
                var context = new DataContext(SessionManager.Instance.ActiveSession, workspace.Project, new ApplicationInformation("Sprout", "1.0", "Alrinor", "http://localhost"));
                string path = Path.Combine(Path.GetDirectoryName(context.DatabaseLocation), "site.dgn");
                File.WriteAllBytes(path, new byte[] { 0x08, 0x09, 0xFE, 0x02 });

                var result = new Dgn.Import.OdaDgnFileImport().Import(path, context);

                Assert.IsType<NotSupportedException>(result.Exception);
                Assert.False(result.HasDataImported);
                Assert.Equal("site.dgn", result.DataSource.Name);
                Assert.Equal("DGN", result.DataSource.DataFormat);
            }
        }

        [Fact]
        public void A_line_type_import_reaches_the_engine_and_reports_its_refusal()
        {
            ManagerConfiguration.IsDisabled = true;
            using (var workspace = new TempWorkspace())
            {
                var context = new DataContext(SessionManager.Instance.ActiveSession, workspace.Project, new ApplicationInformation("Sprout", "1.0", "Alrinor", "http://localhost"));
                string path = Path.Combine(Path.GetDirectoryName(context.DatabaseLocation), "lines.lin");
                File.WriteAllText(path, "*DASHED,Dashed __ __ __\nA,.5,-.25\n");

                var result = new LinFileImport().Import(path, context);

                Assert.IsType<NotSupportedException>(result.Exception);
                Assert.False(result.HasDataImported);
            }
        }
    }
}
