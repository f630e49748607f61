using System;
using System.IO;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Workspace.Session;
using Xunit;
using TempWorkspace = Alrinor.Sprout.Operations.Tests.Workspace;

namespace Alrinor.Sprout.Data.Oda.Tests
{
    public class OdaExportTests
    {
        // The export collects the project's points, lines, areas, ... and hands them to the CAD engine, a
        // stand-in that creates no drawing: its refusal comes back in the export result.
        [Fact]
        public void A_drawing_export_collects_the_points_and_reports_the_engines_refusal()
        {
            ManagerConfiguration.IsDisabled = true;
            using (var workspace = new TempWorkspace())
            {
                var context = new DataContext(SessionManager.Instance.ActiveSession, workspace.Project, new ApplicationInformation("Sprout", "1.0", "Alrinor", "http://localhost"));
                using (var unit = context.Catalog.BeginReadWrite())
                {
                    unit.Put(new TechnicalPoint { AbstractPoint = new AbstractPoint("P1"), PointRole = PointRole.Measured, Position = new Position(CoordinateReferenceSystem.LocalGrid, 10, 20, 5) });
                }

                string folder = Path.GetDirectoryName(context.DatabaseLocation);
                var result = new OdaDataExportDwg().ExportCatalog("plan.dwg", folder, context);

                Assert.IsType<NotSupportedException>(result.Exception);
                Assert.True(result.HasDataExported);
                Assert.False(File.Exists(Path.Combine(folder, "plan.dwg")));
            }
        }

        [Fact]
        public void A_project_without_exportable_entities_exports_nothing()
        {
            ManagerConfiguration.IsDisabled = true;
            using (var workspace = new TempWorkspace())
            {
                var context = new DataContext(SessionManager.Instance.ActiveSession, workspace.Project, new ApplicationInformation("Sprout", "1.0", "Alrinor", "http://localhost"));

                var result = new OdaDataExportDxf().ExportCatalog("plan.dxf", Path.GetDirectoryName(context.DatabaseLocation), context);

                Assert.Null(result.Exception);
                Assert.False(result.HasDataExported);
            }
        }
    }
}
