using System;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Data.ShapeFile.Export;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Workspace.Session;
using Xunit;
using TempWorkspace = Alrinor.Sprout.Operations.Tests.Workspace;

namespace Alrinor.Sprout.Data.ShapeFile.Tests
{
    public class ShapeFileRoundTripTests
    {
        static readonly (string Name, double N, double E, double H)[] Points =
            { ("HA1", 5000.000, 1000.000, 250.000), ("HA2", 5012.345, 1023.456, 251.250), ("HA3", 4987.650, 1040.100, 249.875) };

        static DataContext Context(TempWorkspace workspace) =>
            new DataContext(SessionManager.Instance.ActiveSession, workspace.Project, new ApplicationInformation("Sprout", "1.0", "Alrinor", "http://localhost"));

        [Fact]
        public void Points_exported_to_a_shapefile_are_imported_back_with_their_names_and_coordinates()
        {
            string folder = Path.Combine(Path.GetTempPath(), "shp-" + Guid.NewGuid().ToString("N")), shp;
            using (var workspace = new TempWorkspace())
            {
                var context = Context(workspace);
                using (var unit = context.Catalog.BeginReadWrite())
                    foreach (var p in Points)
                    {
                        var point = new TechnicalPoint { AbstractPoint = new AbstractPoint(p.Name), PointRole = PointRole.Measured, Position = new Position(CoordinateReferenceSystem.LocalGrid, p.N, p.E, p.H) };
                        unit.Put((AbstractPoint)point.AbstractPoint);
                        unit.Put(point);
                    }
                Directory.CreateDirectory(folder);

                var result = new ShapeFileDataExport().ExportCatalog("job", folder, context);

                Assert.Null(result.Exception);
                Assert.True(result.HasDataExported);
                shp = Directory.GetFiles(folder, "*.shp", SearchOption.AllDirectories).Single();
            }

            using (var workspace = new TempWorkspace())
            {
                var context = Context(workspace);

                var result = new ShapeFileDataImport().Import(shp, context);

                Assert.Null(result.Exception);
                using (var unit = context.Catalog.BeginRead())
                {
                    var imported = unit.Get<TechnicalPoint>().OrderBy(p => p.Position.Y)
                        .Select(p => ((string)p.AbstractPoint.CodeInstances.Single().Attributes["NAME"], System.Math.Round(p.Position.X, 3), System.Math.Round(p.Position.Y, 3), System.Math.Round(p.Position.Z, 3)));
                    Assert.Equal(Points, imported);
                    // The attribute table holds the same coordinates in its own columns.
                    Assert.All(unit.Get<TechnicalPoint>(), p => Assert.Equal(p.Position.Y, (double)p.AbstractPoint.CodeInstances.Single().Attributes["EASTING"], 6));
                }
            }
            Directory.Delete(folder, true);
        }
    }
}
