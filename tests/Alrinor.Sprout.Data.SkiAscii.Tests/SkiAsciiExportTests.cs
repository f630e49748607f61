/*
 * Exports technical points to a SKI-ASCII file and checks the lines written. The Export helper
 * builds a temporary workspace with a project, stores the points, runs SkiAsciiFile.Export with
 * the given options and returns the file's lines. An optional existing file can be written first
 * so that overwriting can be tested. The tests check the header and one coordinate record,
 * filtering by point role category, and that a longer old file leaves nothing behind.
 */
using System.IO;
using System.Linq;
using Alrinor.Sprout.Data.SkiAscii.Base;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Workspace.Project;
using Xunit;
using TempWorkspace = Alrinor.Sprout.Workspace.Tests.Workspace;

namespace Alrinor.Sprout.Data.SkiAscii.Tests
{
    public class SkiAsciiExportTests
    {
        private static string[] Export(SkiAsciiExportOptions options, params TechnicalPoint[] points)
        {
            return Export(null, options, points);
        }

        /// <summary>
        /// When existingContent is null no file is written beforehand. Otherwise points.asc already
        /// exists in the folder the export writes to.
        /// </summary>
        private static string[] Export(string existingContent, SkiAsciiExportOptions options, params TechnicalPoint[] points)
        {
            using (var workspace = new TempWorkspace())
            {
                if (existingContent != null)
                    File.WriteAllText(workspace.File("points.asc"), existingContent);

                var session = workspace.Open();
                var reference = session.ProjectManager.Create(new ProjectMetadata { Name = "Survey" }, StorageReference.CreateFromFilename(workspace.File("Survey.db")));
                var project = session.OpenAndActivate(reference);
                using (var unit = project.Catalog.BeginReadWrite())
                {
                    foreach (var point in points)
                    {
                        // The abstract point is stored before the technical point that refers to
                        // it.
                        unit.Put((AbstractPoint)point.AbstractPoint);
                        unit.Put(point);
                    }
                }

                // The export takes its settings from the context's Options.
                var context = new DataContext(session, project, new ApplicationInformation("Sprout", "1.0", "Alrinor", "http://localhost")) { Options = options };
                using (var file = SkiAsciiFile.New("points.asc", workspace.Folder))
                {
                    Assert.True(file.Export(context).HasDataExported);
                }

                // The file is read before the workspace is disposed, while it still exists.
                return File.ReadAllLines(Path.Combine(workspace.Folder, "points.asc"));
            }
        }

        private static TechnicalPoint Point(string id, PointRole role, double x, double y, double z)
        {
            // Positions are WGS84 Cartesian, matching the datum and coordinate system chosen in
            // CartesianPoints.
            return new TechnicalPoint
            {
                AbstractPoint = new AbstractPoint(id),
                PointRole = role,
                Position = new Position(CoordinateReferenceSystem.WGS84Cartesian, x, y, z),
            };
        }

        private static SkiAsciiExportOptions CartesianPoints()
        {
            return new SkiAsciiExportOptions
            {
                Kind = SkiAsciiFileKind.Points,
                GeodeticDatum = GeodeticDatumKind.WGS84,
                CoordinateSystem = CoordinateSystemKind.Cartesian,
                HeightKind = HeightKind.Ellipsoidal,
                IncludeHeader = true,
                IncludeKeywords = true,
                IncludeCoordinateClass = true,
            };
        }

        [Fact]
        public void Points_are_written_as_coordinate_records_under_the_header()
        {
            var lines = Export(CartesianPoints(), Point("P1", PointRole.Control, 4300000.123, 600000.456, 4650000.789));

            Assert.Equal("$$$Map units:           m", lines[0]);
            Assert.Equal("$$$Coordinate system:   Cartesian", lines[1]);
            var record = lines.Single(l => l.StartsWith("OB  P1 "));
            // Checks the first seven space-separated fields: record tag, point id, the three
            // coordinates with four decimals, an asterisk and the CTRL role label.
            Assert.Equal(new[] { "OB", "P1", "4300000.1230", "600000.4560", "4650000.7890", "*", "CTRL" }, record.Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries).Take(7).ToArray());
            Assert.EndsWith(" 12", record);
        }

        [Fact]
        public void Only_points_of_the_chosen_role_categories_are_written()
        {
            var options = CartesianPoints();
            // Only the Control category is chosen, so C1 (ControlFixed3D) must be written and M1
            // (GNSSMeasuredRTK) left out.
            options.PointRoleCategories.Add(PointRoleCategory.Control);

            var lines = Export(options,
                Point("C1", PointRole.ControlFixed3D, 4300000, 600000, 4650000),
                Point("M1", PointRole.GNSSMeasuredRTK, 4300001, 600001, 4650001));

            Assert.Contains(lines, l => l.StartsWith("OB  C1 "));
            Assert.DoesNotContain(lines, l => l.StartsWith("OB  M1 "));
        }

        [Fact]
        public void Exporting_over_a_longer_file_leaves_none_of_its_content()
        {
            var fresh = Export(CartesianPoints(), Point("P1", PointRole.Control, 4300000.123, 600000.456, 4650000.789));

            // The old content is 10000 characters, longer than a fresh export. Equal lines
            // therefore show that none of the old text remains after the new export.
            var overwritten = Export(new string('x', 10000), CartesianPoints(), Point("P1", PointRole.Control, 4300000.123, 600000.456, 4650000.789));

            Assert.Equal(fresh, overwritten);
        }
    }
}
