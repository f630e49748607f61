/*
 * Exports catalogue entities with ShapeFileDataExport and imports the written shapefiles into a
 * second, empty temporary workspace, then compares what comes back. Each test stores entities in a
 * first workspace and exports them to a folder under the system temp path. That folder keeps the
 * files after the first workspace is disposed. The test then imports them into a fresh workspace
 * and reads its catalogue. The tests cover points with names and coordinates, open and closed
 * lines and an area with their vertices, and the LENGTH and AREA attributes written for an area.
 */
using System;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Data.ShapeFile.Export;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Workspace.Session;
using Xunit;
using TempWorkspace = Alrinor.Sprout.Operations.Tests.Workspace;

namespace Alrinor.Sprout.Data.ShapeFile.Tests
{
    public class ShapeFileRoundTripTests
    {
        /// <summary>
        /// These are three surveyed points given as name, northing, easting and height. The same
        /// tuples are expected back from the import.
        /// </summary>
        static readonly (string Name, double N, double E, double H)[] Points =
            { ("HA1", 5000.000, 1000.000, 250.000), ("HA2", 5012.345, 1023.456, 251.250), ("HA3", 4987.650, 1040.100, 249.875) };

        static DataContext Context(TempWorkspace workspace) =>
            new DataContext(SessionManager.Instance.ActiveSession, workspace.Project, new ApplicationInformation("Sprout", "1.0", "Alrinor", "http://localhost"));

        [Fact]
        public void Points_exported_to_a_shapefile_are_imported_back_with_their_names_and_coordinates()
        {
            // The folder is unique and lies outside the workspace, because the .shp path must
            // still exist after the first workspace is disposed.
            string folder = Path.Combine(Path.GetTempPath(), "shp-" + Guid.NewGuid().ToString("N")), shp;
            using (var workspace = new TempWorkspace())
            {
                var context = Context(workspace);
                using (var unit = context.Catalog.BeginReadWrite())
                    foreach (var p in Points)
                    {
                        // Position takes northing as X and easting as Y. The abstract point is
                        // stored on its own, before the technical point that refers to it.
                        var point = new TechnicalPoint { AbstractPoint = new AbstractPoint(p.Name), PointRole = PointRole.Measured, Position = new Position(CoordinateReferenceSystem.LocalGrid, p.N, p.E, p.H) };
                        unit.Put((AbstractPoint)point.AbstractPoint);
                        unit.Put(point);
                    }
                Directory.CreateDirectory(folder);

                var result = new ShapeFileDataExport().ExportCatalog("job", folder, context);

                Assert.Null(result.Exception);
                Assert.True(result.HasDataExported);
                // The export may nest files in subfolders, hence the recursive search. Exactly one
                // .shp is expected for the points.
                shp = Directory.GetFiles(folder, "*.shp", SearchOption.AllDirectories).Single();
            }

            // A second workspace starts with an empty catalogue, so everything read below came
            // from the shapefile.
            using (var workspace = new TempWorkspace())
            {
                var context = Context(workspace);

                var result = new ShapeFileDataImport().Import(shp, context);

                Assert.Null(result.Exception);
                using (var unit = context.Catalog.BeginRead())
                {
                    // Ordering by easting (1000, 1023.456, 1040.1) restores the order of Points.
                    // Rounding to millimetres absorbs floating-point drift before the tuples are
                    // compared.
                    var imported = unit.Get<TechnicalPoint>().OrderBy(p => p.Position.Y)
                        .Select(p => ((string)p.AbstractPoint.CodeInstances.Single().Attributes["NAME"], System.Math.Round(p.Position.X, 3), System.Math.Round(p.Position.Y, 3), System.Math.Round(p.Position.Z, 3)));
                    Assert.Equal(Points, imported);
                    // The attribute table holds the same coordinates in its own columns.
                    Assert.All(unit.Get<TechnicalPoint>(), p => Assert.Equal(p.Position.Y, (double)p.AbstractPoint.CodeInstances.Single().Attributes["EASTING"], 6));
                }
            }
            Directory.Delete(folder, true);
        }

        [Fact]
        public void A_line_an_area_and_a_closed_line_exported_to_a_shapefile_are_imported_back_with_their_names_and_vertices()
        {
            string folder = Path.Combine(Path.GetTempPath(), "shp-" + Guid.NewGuid().ToString("N"));
            string[] shapefiles;
            var corners = Points.Select(p => new Position(CoordinateReferenceSystem.LocalGrid, p.N, p.E, p.H)).ToArray();
            using (var workspace = new TempWorkspace())
            {
                var context = Context(workspace);
                using (var unit = context.Catalog.BeginReadWrite())
                {
                    unit.Put(new Line { FeatureId = "KERB", CRS = CoordinateReferenceSystem.LocalGrid, Shape = new Polyline(corners) });
                    // FENCE repeats its first corner at the end, which makes it a closed line.
                    // KERB stays open, and PARCEL is a polygon over the same three corners without
                    // a repeat.
                    unit.Put(new Line { FeatureId = "FENCE", CRS = CoordinateReferenceSystem.LocalGrid, Shape = new Polyline(corners.Concat(corners.Take(1))) });
                    unit.Put(new Area { FeatureId = "PARCEL", CRS = CoordinateReferenceSystem.LocalGrid, Shape = new Polygon(corners) });
                }
                Directory.CreateDirectory(folder);

                var result = new ShapeFileDataExport().ExportCatalog("job", folder, context);

                Assert.Null(result.Exception);
                shapefiles = Directory.GetFiles(folder, "*.shp", SearchOption.AllDirectories);
            }

            using (var workspace = new TempWorkspace())
            {
                var context = Context(workspace);

                // Every exported .shp is imported into the same catalogue, so all features can be
                // read together below.
                Assert.All(shapefiles, shp => Assert.Null(new ShapeFileDataImport().Import(shp, context).Exception));

                using (var unit = context.Catalog.BeginRead())
                {
                    // Each vertex is rendered as northing, easting and height to three decimals,
                    // so vertex lists compare as plain strings.
                    string V(double n, double e, double h) => $" {n:F3} {e:F3} {h:F3}";
                    string open = string.Concat(Points.Select(p => V(p.N, p.E, p.H))), closed = open + V(Points[0].N, Points[0].E, Points[0].H);
                    // Lines are written with an ID column, areas and closed lines (as polygons) with FEATURE_ID.
                    var features = unit.Get<Line>().Select(l => ("line", (string)l.CodeInstances.Single().Attributes["ID"], l.Shape))
                        .Concat(unit.Get<Area>().Select(a => ("area", (string)a.CodeInstances.Single().Attributes["FEATURE_ID"], a.Shape)))
                        .Select(f => $"{f.Item1} {f.Item2}:" + string.Concat(f.Shape.GetConstructionVertices().Select(v => V(v.GetX(), v.GetY(), v.GetZ()))))
                        .OrderBy(f => f);
                    // The sorted list expects FENCE twice, once as an area and once as a line, and
                    // both end on the first corner again. PARCEL also comes back with that closing
                    // vertex. Only KERB keeps its three open vertices.
                    Assert.Equal(new[] { "area FENCE:" + closed, "area PARCEL:" + closed, "line FENCE:" + closed, "line KERB:" + open }, features);
                }
            }
            Directory.Delete(folder, true);
        }

        [Fact]
        public void An_area_exported_to_a_shapefile_carries_its_perimeter_as_LENGTH_and_its_area_as_AREA()
        {
            string folder = Path.Combine(Path.GetTempPath(), "shp-" + Guid.NewGuid().ToString("N")), shp;
            using (var workspace = new TempWorkspace())
            {
                var context = Context(workspace);
                // The area is a right triangle with legs 30 and 40 and a hypotenuse of 50. Its
                // perimeter is 30 + 40 + 50 = 120 and its area is 30 × 40 / 2 = 600.
                using (var unit = context.Catalog.BeginReadWrite())
                    unit.Put(new Area { FeatureId = "PLOT", CRS = CoordinateReferenceSystem.LocalGrid, Shape = new Polygon(new[]
                        { new Position(CoordinateReferenceSystem.LocalGrid, 0, 0, 0), new Position(CoordinateReferenceSystem.LocalGrid, 30, 0, 0), new Position(CoordinateReferenceSystem.LocalGrid, 0, 40, 0) }) });
                Directory.CreateDirectory(folder);

                Assert.Null(new ShapeFileDataExport().ExportCatalog("job", folder, context).Exception);
                shp = Directory.GetFiles(folder, "*.shp", SearchOption.AllDirectories).Single();
            }

            using (var workspace = new TempWorkspace())
            {
                var context = Context(workspace);

                Assert.Null(new ShapeFileDataImport().Import(shp, context).Exception);

                using (var unit = context.Catalog.BeginRead())
                {
                    var attributes = unit.Get<Area>().Single().CodeInstances.Single().Attributes;
                    Assert.Equal(120.0, Convert.ToDouble(attributes["LENGTH"]), 6);
                    Assert.Equal(600.0, Convert.ToDouble(attributes["AREA"]), 6);
                }
            }
            Directory.Delete(folder, true);
        }
    }
}
