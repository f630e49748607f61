/*
 * Writes a minimal NGS data sheet into a temporary workspace, runs the data sheet importer on it
 * and reads back the technical points it stored. Sheet builds fixed-column lines in which only the
 * latitude varies, so one test can give a valid position and another an unparsable one. Import
 * returns both the stored points and the ImportResult.
 */
using System.IO;
using System.Linq;
using Alrinor.Sprout.Data.Legacy.Import.Ngs;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Workspace.Project;
using Xunit;
using Alrinor.Sprout.Workspace.Session;
using TempWorkspace = Alrinor.Sprout.Operations.Tests.Workspace;

namespace Alrinor.Sprout.Data.Legacy.Tests
{
    public class NgsDataSheetImportTests
    {
        // Values start at column 24; the position holds latitude in columns 31-48 and longitude
        // in 50-67, the height columns 31-40.
        private static string[] Sheet(string latitude)
        {
            // The header line comes first, then one line per field, each tag padded so that its
            // value starts at the column the reader expects.
            return new[]
            {
                DSDataSheetFileImport.DataSheetHeader + " DEC 13, 2026",
                "<designation>".PadRight(24) + "TEST MARK",
                "<pid>".PadRight(24) + "AB1234",
                "<position>".PadRight(31) + latitude.PadRight(19) + "077 01 02.12345(W)",
                "<height>".PadRight(31) + "123.456".PadRight(10) + " (meters)",
            };
        }

        private static TechnicalPoint[] Import(string[] lines, out ImportResult result)
        {
            using (var workspace = new TempWorkspace())
            {
                var context = new DataContext(SessionManager.Instance.ActiveSession, workspace.Project, new ApplicationInformation("Sprout", "1.0", "Alrinor", "http://localhost"));
                string path = Path.Combine(Path.GetDirectoryName(context.DatabaseLocation), "sheet.txt");
                File.WriteAllLines(path, lines);

                // As the program's import runs it: the format's importer, which then writes the audit log entry.
                result = new DSDataSheetDataImport().Import(path, context);
                Assert.Null(result.Exception);

                using (var unit = context.Catalog.BeginRead())
                {
                    // ToArray reads the points while the unit and workspace are still open,
                    // because both are disposed as the method returns.
                    return unit.Get<TechnicalPoint>().ToArray();
                }
            }
        }

        [Fact]
        public void A_data_sheet_gives_a_control_point()
        {
            ImportResult result;
            var point = Import(Sheet("39 12 34.56789(N)"), out result).Single();

            Assert.True(result.HasDataImported);
            Assert.Equal("TEST MARK", point.PointId());
            // The designation becomes the point id, and the pid line is kept in the note as its
            // tag, a space and its value.
            Assert.Equal("<pid> AB1234", point.Info.Note);
            // 39°12'34.56789" is 39 + 0.2 + 0.0096022 ≈ 39.2096022°, compared as radians to nine
            // places. This shows that X holds the latitude.
            Assert.Equal((39 + 12 / 60.0 + 34.56789 / 3600) * System.Math.PI / 180, point.Position.X, 9);
            Assert.Equal(123.456, point.Position.Z, 9);
        }

        [Fact]
        public void A_sheet_whose_position_does_not_parse_is_dropped()
        {
            ImportResult result;
            // A latitude of "north" cannot be parsed, so the whole sheet gives no point. The
            // result then reports nothing imported, without an exception.
            Assert.Empty(Import(Sheet("north"), out result));
            Assert.False(result.HasDataImported);
        }
    }
}
