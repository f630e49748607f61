/*
 * Round-trips a code table through the .fxl export and import. A table with one layer and one
 * group holding a line code is exported to codes.fxl in the project database's folder. It is then
 * imported into an empty CodeTable, and the test checks that the code's kind and description and
 * the layer's name survive.
 */
using System.IO;
using System.Linq;
using Alrinor.Sprout.Data.TrimbleXml.Export;
using Alrinor.Sprout.Data.TrimbleXml.Import;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Workspace.Session;
using Xunit;
using TempWorkspace = Alrinor.Sprout.Operations.Tests.Workspace;

namespace Alrinor.Sprout.Data.TrimbleXml.Tests
{
    public class FeatureCodingTests
    {
        [Fact]
        public void A_code_table_is_exported_to_fxl_and_imported_back()
        {
            using (var workspace = new TempWorkspace())
            {
                var context = new DataContext(SessionManager.Instance.ActiveSession, workspace.Project, new ApplicationInformation("Sprout", "1.0", "Alrinor", "http://localhost"));
                string folder = Path.GetDirectoryName(context.DatabaseLocation);
                var layer = new Layer { Name = "Boundaries" };
                var group = new CodeGroup("Survey");
                group.Codes.Add(new Code("FENCE", CodeKind.Line) { Description = "Fence line" });
                var table = new CodeTable { Name = "Site codes" };
                table.Layers.Add(layer);
                table.CodeGroups.Add(group);

                // The name is given without an extension; the export adds .fxl, which the import
                // path below assumes.
                var exported = new TrimbleFeatureCodingXmlDataExport().ExportCodeTable("codes", folder, context, table);

                Assert.Null(exported.Exception);
                Assert.True(exported.HasDataExported);

                var imported = new CodeTable();
                var result = new TrimbleFeatureCodingXmlDataImport().ImportCodeTable(Path.Combine(folder, "codes.fxl"), imported, context);

                Assert.Null(result.Exception);
                Assert.True(result.HasDataImported);
                // Codes are looked up across all groups, so the check does not depend on how the
                // groups come back.
                var code = imported.CodeGroups.SelectMany(g => g.Codes).Single(c => c.Name == "FENCE");
                Assert.Equal(CodeKind.Line, code.CodeKind);
                Assert.Equal("Fence line", code.Description);
                Assert.Equal("Boundaries", imported.Layers.Single().Name);
            }
        }
    }
}
