/*
 * Runs EsriFileDatabaseDataExport.ExportCatalog against a temporary project twice: once with an
 * empty catalog and once after a point has been stored. The DataContext ties together the active
 * session, the project and the application details, and its database folder also serves as the
 * export target. The test pins down how results are reported. An empty catalog yields a plain
 * result with no exception, while a catalog with data reports the .gdb file name and carries the
 * engine failure on the result.
 */
using System;
using System.IO;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Data.Gml.Export.Esri;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Workspace.Session;
using Xunit;
using TempWorkspace = Alrinor.Sprout.Operations.Tests.Workspace;

namespace Alrinor.Sprout.Data.Gml.Tests
{
    public class GeodatabaseExportTests
    {
        [Fact]
        public void A_catalog_with_a_point_is_exported_to_a_gdb_file_with_the_failure_reported_and_an_empty_catalog_is_skipped()
        {
            using (var workspace = new TempWorkspace())
            {
                var context = new DataContext(SessionManager.Instance.ActiveSession, workspace.Project, new ApplicationInformation("Sprout", "1.0", "Alrinor", "http://localhost"));
                // The export is written into the project database folder, so it lands inside the
                // temporary workspace.
                string folder = Path.GetDirectoryName(context.DatabaseLocation);
                var export = new EsriFileDatabaseDataExport();

                // Nothing exportable in the catalog: the geodatabase is never created.
                var empty = export.ExportCatalog("survey", folder, context);
                Assert.Null(empty.Exception);
                Assert.False(empty.HasDataExported);
                // With nothing to export, the result keeps the bare name "survey", without the
                // .gdb extension that a real attempt adds.
                Assert.Equal("survey", empty.FileName);

                var dataSource = new DataSource();
                var point = new TechnicalPoint
                {
                    DataSource = dataSource,
                    AbstractPoint = new AbstractPoint("P1"),
                    PointRole = PointRole.ControlFixed3D,
                    DateTime = new DateTime(2026, 3, 7, 14, 0, 0, DateTimeKind.Utc),
                    Position = new Position(CoordinateReferenceSystem.WGS84, 0.7, -1.3, 100.0),
                };
                // The data source, the abstract point and the technical point go into one
                // read-write unit so that the point's references sit in the catalog beside it; the
                // unit is disposed before the export reads the catalog.
                using (var unit = context.Catalog.BeginReadWrite())
                {
                    unit.Put(new[] { dataSource }, false);
                    unit.Put(new[] { (AbstractPoint)point.AbstractPoint }, false);
                    unit.Put(new[] { point }, false);
                }

                // The native File Geodatabase engine is not here (stubs/Esri.FileGDB refuses to create), so the export
                // names its .gdb file and carries that failure in its result instead of throwing.
                var result = export.ExportCatalog("survey", folder, context);
                // Only the second call appends .gdb, so the name is set once there is data to
                // write, even though the write then fails.
                Assert.Equal("survey.gdb", result.FileName);
                Assert.False(result.HasDataExported);
                Assert.IsType<global::Esri.FileGDB.FileGDBException>(result.Exception);
            }
        }
    }
}
