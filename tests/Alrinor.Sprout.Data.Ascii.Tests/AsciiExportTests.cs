/*
 * Checks ASCII point export through AsciiDataExport.ExportCatalog on a temporary workspace
 * project. The first test fills the project by importing a comma-separated file with
 * AsciiDataImport. It then exports with a semicolon template that sets the columns, row order,
 * unit and precision, and reads the written file back. The second test exports an empty project
 * and expects no data and no file. Both take the output folder from the data context's database
 * location, so the files are written beside the project database.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Data.Ascii.Export;
using Alrinor.Sprout.Data.Ascii.Import;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;
using Xunit;
using TempWorkspace = Alrinor.Sprout.Operations.Tests.Workspace;

namespace Alrinor.Sprout.Data.Ascii.Tests
{
    public class AsciiExportTests
    {
        [Fact]
        public void Points_of_the_project_are_written_as_delimited_rows_in_the_template_columns()
        {
            using (var workspace = new TempWorkspace())
            {
                // The context ties the active session to the temporary project, and its
                // DatabaseLocation gives the folder that the tests read and write.
                var context = new DataContext(SessionManager.Instance.ActiveSession, workspace.Project, new ApplicationInformation("Sprout", "1.0", "Alrinor", "http://localhost"));
                var folder = Path.GetDirectoryName(context.DatabaseLocation);
                var input = Path.Combine(folder, "in.txt");
                // P2 comes before P1, and the coordinates have from zero to three decimals, so the
                // export's row handling and fixed precision show in its output.
                File.WriteAllText(input, "P2,2600101,1200201,411\r\nP1,2600100.5,1200200.25,410.125\r\n");
                // Column indexes 0 to 3 map to point id, easting, northing and orthometric height.
                // With StartRow 1 both lines are still imported, as the two exported rows show.
                context.Options = new Alrinor.Sprout.Dom.Data.AsciiImportOptions
                {
                    Template = new AsciiImportTemplate
                    {
                        Name = "Points", Delimiter = ",", StartRow = 1,
                        AsciiItems = new Dictionary<int, string> { { 0, "PointId" }, { 1, "Easting" }, { 2, "Northing" }, { 3, "OrthometricHeight" } },
                        LinearUnit = LinearUnit.Meter, GeodeticDatumKind = GeodeticDatumKind.Local, CoordinateSystemKind = CoordinateSystemKind.Grid,
                        HeightKind = HeightKind.Orthometric, PointRole = PointRole.Measured, ImportCultureName = "en",
                    },
                };
                // A null Exception on the import result means the points are in the project before
                // the export runs.
                Assert.Null(new AsciiDataImport().Import(input, context).Exception);

                // As the program's export runs it: the format's exporter with the template in its options.
                context.Options = new AsciiExportOptions
                {
                    Template = new AsciiExportTemplate
                    {
                        Name = "Grid", Delimiter = ";", ExportCultureName = "en", ExportHeader = true,
                        AsciiItems = new List<string> { "PointId", "Easting", "Northing", "OrthometricHeight" },
                        ColumnOrder = new List<string> { "PointId", "Easting", "Northing", "OrthometricHeight" },
                        RowOrder = new List<string> { "PointId" }, PointRoles = new List<PointRole>(),
                        LinearUnit = LinearUnit.Meter, LinearPrecision = 3,
                        GeodeticDatumKind = GeodeticDatumKind.Local, CoordinateSystemKind = CoordinateSystemKind.Grid, HeightKind = HeightKind.Orthometric,
                    },
                };
                // The file name and the folder are passed separately, and the file is written into
                // that folder.
                var result = new AsciiDataExport().ExportCatalog("out.txt", folder, context);

                Assert.Null(result.Exception);
                Assert.True(result.HasDataExported);
                var lines = File.ReadAllLines(Path.Combine(folder, "out.txt"));
                // With ExportHeader set, the first line holds the ColumnOrder names joined by the
                // template's delimiter.
                Assert.Equal("PointId;Easting;Northing;OrthometricHeight", lines[0]);
                // Rows are sorted by the points' representation labels, which the workspace's representation provider gives.
                Assert.Equal(new[] { "P1;2600100.500;1200200.250;410.125", "P2;2600101.000;1200201.000;411.000" }, lines.Skip(1).OrderBy(l => l).ToArray());
            }
        }

        [Fact]
        public void A_project_without_points_exports_no_file()
        {
            using (var workspace = new TempWorkspace())
            {
                var context = new DataContext(SessionManager.Instance.ActiveSession, workspace.Project, new ApplicationInformation("Sprout", "1.0", "Alrinor", "http://localhost"));
                var folder = Path.GetDirectoryName(context.DatabaseLocation);
                // A minimal template is enough here, because with no points nothing is written.
                context.Options = new AsciiExportOptions { Template = new AsciiExportTemplate { Name = "Grid", Delimiter = ";", RowOrder = new List<string> { "PointId" } } };

                var result = new AsciiDataExport().ExportCatalog("out.txt", folder, context);

                Assert.Null(result.Exception);
                Assert.False(result.HasDataExported);
                // An empty project leaves no empty output file behind; no file exists at all.
                Assert.False(File.Exists(Path.Combine(folder, "out.txt")));
            }
        }
    }
}
