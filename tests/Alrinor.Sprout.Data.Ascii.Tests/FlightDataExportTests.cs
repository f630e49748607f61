/*
 * Checks the flight-data exporter for GNSS chains. A single chain is written to a text file named
 * after the requested name in the target folder, with a header line and then one line per
 * position. Several chains each go to their own numbered file, and each of those files is reported
 * in the aggregated results.
 */
using System.IO;
using System.Linq;
using Alrinor.Sprout.Data.Ascii.Export;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Workspace.Session;
using Xunit;
using TempWorkspace = Alrinor.Sprout.Operations.Tests.Workspace;

namespace Alrinor.Sprout.Data.Ascii.Tests
{
    public class FlightDataExportTests
    {
        [Fact]
        public void A_chain_is_written_through_its_razor_template_as_one_line_per_position()
        {
            using (var workspace = new TempWorkspace())
            {
                var context = new DataContext(SessionManager.Instance.ActiveSession, workspace.Project, new ApplicationInformation("Sprout", "1.0", "Alrinor", "http://localhost"));
                var folder = Path.GetDirectoryName(context.DatabaseLocation);
                var chain = new GNSSChain { ChainKind = GNSSChainKind.Dynamic };
                chain.Positions.Add(new GNSSMeasurement { StartOfOccupation = new GPSTime(2300, 3600.5), DX = 1.25, DY = -2.5, DZ = 0.125 });
                chain.Positions.Add(new GNSSMeasurement { StartOfOccupation = new GPSTime(2300, 3601.5), DX = 1.5, DY = -2.75, DZ = 0.25 });

                var result = new ElmenexAiProFlightDataExport().ExportGNSSChain("flight", folder, context, new[] { chain });

                Assert.Null(result.Exception);
                Assert.True(result.HasDataExported);
                // Traced from the first position: week 2300 and time of week 3600.5 are written as
                // 3600.500, with three decimals. DX 1.25, DY -2.5 and DZ 0.125 become 1.2500,
                // -2.5000 and 0.1250, with four decimals.
                Assert.Equal(
                    new[] { "GPSWeek,TimeOfWeek,DX,DY,DZ", "2300,3600.500,1.2500,-2.5000,0.1250", "2300,3601.500,1.5000,-2.7500,0.2500" },
                    File.ReadAllLines(Path.Combine(folder, "flight.txt")));
            }
        }

        [Fact]
        public void Several_chains_are_written_to_numbered_files()
        {
            using (var workspace = new TempWorkspace())
            {
                var context = new DataContext(SessionManager.Instance.ActiveSession, workspace.Project, new ApplicationInformation("Sprout", "1.0", "Alrinor", "http://localhost"));
                var folder = Path.GetDirectoryName(context.DatabaseLocation);
                // Chain i holds one position at time of week i seconds with DX i, so each file's
                // first data line shows which chain it came from.
                var chains = Enumerable.Range(1, 2).Select(i => new GNSSChain { Positions = { new GNSSMeasurement { StartOfOccupation = new GPSTime(2300, i), DX = i, DY = 0, DZ = 0 } } }).ToList();

                var result = new ElmenexAiProFlightDataExport().ExportGNSSChain("ignored", folder, context, chains);

                Assert.Null(result.Exception);
                Assert.Equal(2, result.AggregatedExportResults.Count);
                // When there is more than one chain, the given name is not used for any file.
                Assert.False(File.Exists(Path.Combine(folder, "ignored.txt")));
                // Index 1 skips the header line of each file and takes its first data line.
                var files = result.AggregatedExportResults.Select(r => File.ReadAllLines(Path.Combine(r.Path, r.FileName))[1]).ToArray();
                Assert.Equal(new[] { "2300,1.000,1.0000,0.0000,0.0000", "2300,2.000,2.0000,0.0000,0.0000" }, files);
                Assert.EndsWith("2.txt", result.AggregatedExportResults[1].FileName);
            }
        }
    }
}
