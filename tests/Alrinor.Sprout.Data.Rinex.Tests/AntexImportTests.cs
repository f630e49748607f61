/*
 * Imports a small ANTEX text into a temporary workspace's project and checks what is stored: only
 * the receiver antenna, its calibration kind, agency and intervals, and per-frequency offsets and
 * correction grids converted from millimetres to metres and from degrees to radians. The second
 * test imports the same text into a list and exports that list under a non-English culture. It
 * then imports the written file again, so the round trip shows that values and the calibration
 * date are written in a form the import reads back.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Data.Antex;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Workspace.Session;
using Xunit;
using TempWorkspace = Alrinor.Sprout.Operations.Tests.Workspace;

namespace Alrinor.Sprout.Data.Rinex.Tests
{
    public class AntexImportTests
    {
        /// <summary>
        /// ANTEX header labels start at column 61, so the data is padded to 60 characters; the
        /// NOAZI and azimuth rows of Sample carry no label and are left unpadded.
        /// </summary>
        private static string Line(string data, string label) => data.PadRight(60) + label;

        // A satellite antenna (PRN as serial number, skipped), then a receiver antenna with DAZI 180:
        // per frequency the NOAZI row and two azimuth rows over zenith 0, 45 and 90 degrees.
        private static readonly string Sample = string.Join("\n", new List<string>
        {
            Line("     1.4            M", "ANTEX VERSION / SYST"),
            Line("A", "PCV TYPE / REFANT"),
            Line("", "END OF HEADER"),
            Line("", "START OF ANTENNA"),
            Line("BLOCK IIF           G01", "TYPE / SERIAL NO"),
            Line("", "END OF ANTENNA"),
            Line("", "START OF ANTENNA"),
            Line("TRM59800.00     NONE", "TYPE / SERIAL NO"),
            Line("ROBOT               Geo++ GmbH               5    15-MAR-09", "METH / BY / # / DATE"),
            Line("   180.0", "DAZI"),
            Line("     0.0  90.0  45.0", "ZEN1 / ZEN2 / DZEN"),
            Line("   G01", "START OF FREQUENCY"),
            Line("      1.50      2.00     65.50", "NORTH / EAST / UP"),
            "   NOAZI    0.00   -1.00   -2.00",
            "     0.0    0.00   -1.10   -2.10",
            "   180.0    0.00   -0.90   -1.90",
            Line("   G01", "END OF FREQUENCY"),
            Line("   G02", "START OF FREQUENCY"),
            Line("     -0.50      1.00     57.00", "NORTH / EAST / UP"),
            "   NOAZI    0.00   -3.00   -4.00",
            "     0.0    0.00   -3.10   -4.10",
            "   180.0    0.00   -2.90   -3.90",
            Line("   G02", "END OF FREQUENCY"),
            Line("", "END OF ANTENNA"),
        });

        [Fact]
        public void The_receiver_antennas_of_an_antex_file_are_stored_in_the_project()
        {
            using (var workspace = new TempWorkspace())
            {
                // The context joins the active session with the temporary project, and its
                // database folder holds the input file.
                var context = new DataContext(SessionManager.Instance.ActiveSession, workspace.Project, new ApplicationInformation("Sprout", "1.0", "Alrinor", "http://localhost"));
                var path = Path.Combine(Path.GetDirectoryName(context.DatabaseLocation), "igs14.atx");
                File.WriteAllText(path, Sample);

                var result = new AntexDataImport().Import(path, context);

                Assert.Null(result.Exception);
                Assert.True(result.HasDataImported);
                Assert.Equal("ANTEX", result.DataSource.DataFormat);
                using (var unit = context.Catalog.BeginRead())
                {
                    // Single shows the satellite antenna at the top of Sample was not stored.
                    var antenna = unit.Get<GNSSAntenna>().Single();
                    Assert.Equal("TRM59800.00", antenna.IGSName);
                    var calibration = antenna.Calibrations.Single();
                    Assert.Equal(AntennaCorrectionKind.Absolute, calibration.CorrectionKind);
                    Assert.Equal("Geo++ GmbH", calibration.Agency);
                    // DAZI 180.0 degrees is stored in radians as π.
                    Assert.Equal(System.Math.PI, calibration.AzimuthInterval, 12);
                    var l2 = calibration.CalibrationValues[new GNSSFrequency(SatelliteSystem.GPS, FrequencyBand.L2)];
                    Assert.Equal(0.057, l2.Up, 9);
                    // Three rows (NOAZI, azimuth 0 and azimuth 180) by three columns (zenith 0, 45
                    // and 90); the G02 block is the one read as GPS L2, and its UP of 57.00 mm
                    // becomes 0.057 m.
                    Assert.Equal(new[] { 3, 3 }, new[] { l2.Corrections.GetLength(0), l2.Corrections.GetLength(1) });
                    // Row 2 is azimuth 180 and column 2 is zenith 90, whose -3.90 mm becomes
                    // -0.0039 m.
                    Assert.Equal(-0.0039, l2.Corrections[2, 2], 9);
                }
            }
        }

        [Fact]
        public void Exported_antennas_are_read_back_from_the_antex_file()
        {
            using (var workspace = new TempWorkspace())
            {
                var context = new DataContext(SessionManager.Instance.ActiveSession, workspace.Project, new ApplicationInformation("Sprout", "1.0", "Alrinor", "http://localhost"));
                var folder = Path.GetDirectoryName(context.DatabaseLocation);
                File.WriteAllText(Path.Combine(folder, "igs14.atx"), Sample);
                var antennas = new List<IGNSSAntenna>();
                new AntexDataImport().ImportGNSSAntenna(Path.Combine(folder, "igs14.atx"), antennas, context);

                // As the program's export runs it: the format's exporter writes the given antennas,
                // here under a German culture, whose month abbreviations are not ANTEX's.
                var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                ExportResult result;
                try
                {
                    result = new AntexDataExport().ExportGNSSAntenna("out", folder, context, antennas);
                }
                finally
                {
                    // Restoring the culture in finally keeps de-DE from reaching later code on
                    // this thread even when the export throws.
                    System.Threading.Thread.CurrentThread.CurrentCulture = culture;
                }

                Assert.Null(result.Exception);
                Assert.True(result.HasDataExported);
                var read = new List<IGNSSAntenna>();
                // The exporter writes out.atx into the given folder, adding the extension to the
                // name "out".
                new AntexDataImport().ImportGNSSAntenna(Path.Combine(folder, "out.atx"), read, context);
                var calibration = read.Single().Calibrations.Single();
                Assert.Equal(System.Math.PI, calibration.AzimuthInterval, 12);
                // DZEN 45 degrees comes back as π/4.
                Assert.Equal(System.Math.PI / 4, calibration.ZenithInterval, 12);
                // The date of the METH / BY / # / DATE line reads back unchanged, so its month was
                // written in a form the import parses despite the de-DE culture.
                Assert.Equal(new System.DateTime(2009, 3, 15), calibration.Calibrated);
                var l1 = calibration.CalibrationValues[new GNSSFrequency(SatelliteSystem.GPS, FrequencyBand.L1)];
                Assert.Equal(0.0655, l1.Up, 9);
                // Row 1 is azimuth 0 and column 1 is zenith 45 of G01: -1.10 mm, or -0.0011 m.
                Assert.Equal(-0.0011, l1.Corrections[1, 1], 9);
            }
        }
    }
}
