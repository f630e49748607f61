using System.Collections.Generic;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Data.AntInfo;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Workspace.Project;
using Xunit;
using Alrinor.Sprout.Workspace.Session;
using TempWorkspace = Alrinor.Sprout.Operations.Tests.Workspace;

namespace Alrinor.Sprout.Data.Rinex.Tests
{
    public class AntInfoImportTests
    {
        // An 11-line header (the first line 80 characters, ending in the agency and date
        // annotation), then one 7-line antenna record: name and date, then for L1 and L2 the
        // north/east/up offsets (3 x 10 characters, mm) and 10 + 9 variations (6 characters, mm).
        private static string Sample(string l1Offsets)
        {
            var lines = new List<string>
            {
                "ANTINFO TYP:ABS".PadRight(63) + "<NGS 08/12/31    ",
                "",
                "ANTENNA ID",
                "",
                "",
                "ZENITH [ 90 0 ]",
                "", "", "", "", "",
                "TRM41249.00     NONE".PadRight(72) + "09/01/15",
                l1Offsets,
                "   0.0   0.1   0.2   0.3   0.4   0.5   0.6   0.7   0.8   0.9",
                "   1.0   1.1   1.2   1.3   1.4   1.5   1.6   1.7   1.8",
                "       0.5       1.5      60.0",
                "   0.0   0.1   0.2   0.3   0.4   0.5   0.6   0.7   0.8   0.9",
                "   1.0   1.1   1.2   1.3   1.4   1.5   1.6   1.7   1.8",
                "",
            };
            return string.Join("\r\n", lines);
        }

        private static List<IGNSSAntenna> Import(string content, out ImportResult result, bool importer = false)
        {
            using (var workspace = new TempWorkspace())
            {
                var context = new DataContext(SessionManager.Instance.ActiveSession, workspace.Project, new ApplicationInformation("Sprout", "1.0", "Alrinor", "http://localhost"));
                string path = Path.Combine(Path.GetDirectoryName(context.DatabaseLocation), "ANTINFO.TXT");
                File.WriteAllText(path, content);
                if (importer)
                {
                    // As the program's import runs it: the format's importer stores the antennas in the project.
                    result = new AntInfoDataImport().Import(path, context);
                    using (var unit = context.Catalog.BeginRead())
                    {
                        return unit.Get<GNSSAntenna>().ToList<IGNSSAntenna>();
                    }
                }

                var antennas = new List<IGNSSAntenna>();
                using (IAntInfoFile file = AntInfoFile.Open(path))
                {
                    result = file.ImportGNSSAntenna(context, antennas);
                }
                return antennas;
            }
        }

        [Fact]
        public void An_antenna_and_its_calibration_are_read_from_an_antinfo_file()
        {
            ImportResult result;
            var antennas = Import(Sample("       1.0       2.0      65.5"), out result);

            Assert.True(result.HasDataImported);
            Assert.Equal("ANTINFO", result.DataSource.DataFormat);
            var calibration = antennas.Single().Calibrations.Single();
            Assert.Equal("NGS ANTINFO", calibration.Agency);
            Assert.Equal(AntennaCorrectionKind.Absolute, calibration.CorrectionKind);
            var l1 = calibration.CalibrationValues[new GNSSFrequency(SatelliteSystem.GPS, FrequencyBand.L1)];
            Assert.Equal(0.0655, l1.Up, 9);
            Assert.Equal(0.0018, l1.Corrections[0, 18], 9);
        }

        [Fact]
        public void The_importer_stores_the_antennas_of_a_file_in_the_project()
        {
            ImportResult result;
            var antennas = Import(Sample("       1.0       2.0      65.5"), out result, true);

            Assert.Null(result.Exception);
            Assert.True(result.HasDataImported);
            Assert.StartsWith("TRM41249.00", antennas.Single().IGSName);
        }

        [Fact]
        public void A_record_with_unreadable_offsets_is_not_imported()
        {
            ImportResult result;
            var antennas = Import(Sample("       1.0       x      65.5"), out result);

            Assert.Empty(antennas);
            Assert.False(result.HasDataImported);
        }
    }
}
