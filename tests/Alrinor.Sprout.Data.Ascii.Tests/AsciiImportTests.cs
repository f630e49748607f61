/*
 * Imports small comma separated texts into a temporary project and checks the points that come
 * out, plus one direct read with the fixed width reader. The Import helper writes the text beside
 * the project database, runs the ASCII importer with a four column template carried in the
 * context's options, then reads every technical point back from the catalog. Each Import call
 * opens its own temporary workspace.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Data.Ascii.Import;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Workspace.Project;
using Xunit;
using Alrinor.Sprout.Workspace.Session;
using TempWorkspace = Alrinor.Sprout.Operations.Tests.Workspace;

namespace Alrinor.Sprout.Data.Ascii.Tests
{
    public class AsciiImportTests
    {
        /// <summary>
        /// Returns the imported points and, through result, the importer's report; the calling test
        /// fails at once if the import recorded an exception.
        /// </summary>
        private static List<TechnicalPoint> Import(string content, out ImportResult result)
        {
            using (var workspace = new TempWorkspace())
            {
                var project = workspace.Project;
                var context = new DataContext(SessionManager.Instance.ActiveSession, project, new ApplicationInformation("Sprout", "1.0", "Alrinor", "http://localhost"));
                string path = Path.Combine(Path.GetDirectoryName(context.DatabaseLocation), "points.txt");
                File.WriteAllText(path, content);

                // A header row, then comma separated id, easting, northing and height columns in meters.
                var template = new AsciiImportTemplate
                {
                    Name = "Points",
                    Delimiter = ",",
                    StartRow = 2,
                    AsciiItems = new Dictionary<int, string> { { 0, "PointId" }, { 1, "Easting" }, { 2, "Northing" }, { 3, "OrthometricHeight" } },
                    LinearUnit = LinearUnit.Meter,
                    GeodeticDatumKind = GeodeticDatumKind.Local,
                    CoordinateSystemKind = CoordinateSystemKind.Grid,
                    HeightKind = HeightKind.Orthometric,
                    PointRole = PointRole.Measured,
                    ImportCultureName = "en",
                };

                // As the program's import runs it: the format's importer with the template in its options.
                context.Options = new Alrinor.Sprout.Dom.Data.AsciiImportOptions { Template = template };
                result = new AsciiDataImport().Import(path, context);
                Assert.Null(result.Exception);
                using (var unit = project.Catalog.BeginRead())
                {
                    // ToList builds the list while the read unit and workspace are still open; a
                    // lazy query returned here would only be enumerated after both using blocks
                    // had disposed them.
                    return unit.Get<TechnicalPoint>().ToList();
                }
            }
        }

        [Fact]
        public void Rows_of_a_delimited_file_become_points_in_the_project()
        {
            ImportResult result;
            // StartRow 2 passes over the header line. For P1, column 1 (2600100.5) is the easting
            // and column 2 (1200200.25) the northing; the asserts below show them in Position.Y
            // and Position.X, with the height 410.125 in Z.
            var points = Import("Id,E,N,H\r\nP1,2600100.5,1200200.25,410.125\r\nP2,2600101,1200201,411\r\n", out result);

            Assert.Equal("points.txt", result.DataSource.Name);
            // Sorting the ids keeps the check independent of the order the catalog returns points
            // in.
            Assert.Equal(new[] { "P1", "P2" }, points.Select(p => p.PointId()).OrderBy(id => id).ToArray());
            var p1 = points.Single(p => p.PointId() == "P1");
            Assert.Equal(1200200.25, p1.Position.X);
            Assert.Equal(2600100.5, p1.Position.Y);
            Assert.Equal(410.125, p1.Position.Z);
            Assert.Equal(PointRole.Measured, p1.PointRole);
        }

        [Fact]
        public void A_fixed_width_reader_reads_the_columns_of_its_file()
        {
            string path = Path.GetTempFileName();
            try
            {
                File.WriteAllText(path, "Id E\r\nP1 2600100.5\r\n");
                // The first line comes back as HeaderFields and the next from ReadFields, each
                // split into two fields.
                using (var reader = new AsciiReader(path, new Dictionary<string, int> { { "C0", 2 } }, false, 1))
                {
                    Assert.Equal(new[] { "Id", "E" }, reader.HeaderFields);
                    Assert.Equal(new[] { "P1", "2600100.5" }, reader.ReadFields());
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void Rows_without_an_id_or_with_half_a_plane_position_are_skipped()
        {
            ImportResult result;
            // Row one lacks an id and row two a northing, so both are dropped. P3 has neither
            // plane ordinate, only a height, and is kept with NaN in X.
            var points = Import("Id,E,N,H\r\n,2600100,1200200,410\r\nP2,2600101,,411\r\nP3,,,412\r\n", out result);

            var only = Assert.Single(points);
            Assert.Equal("P3", only.PointId());
            Assert.True(double.IsNaN(only.Position.X));
            Assert.Equal(412, only.Position.Z);
        }
    }
}
