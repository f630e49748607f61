/*
 * Builds one GNSS baseline between two stored points in a temporary workspace, runs the NGS Blue
 * Book exporter over the catalog and checks the files it writes next to the database. The Point
 * helper gives every entity the same DataSource and a fixed UTC time. It takes degrees and
 * converts them to the radians that Position is given. All entities are put into the catalog in
 * one read-write unit before the options are set and the export runs, because ExportCatalog is
 * handed only the context and reads them from there.
 */
using System;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Data.Legacy.Export.NGS;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Workspace.Session;
using Xunit;
using TempWorkspace = Alrinor.Sprout.Operations.Tests.Workspace;

namespace Alrinor.Sprout.Data.Legacy.Tests
{
    public class NgsBlueBookExportTests
    {
        private static TechnicalPoint Point(DataSource dataSource, string id, PointRole role, double latitudeDegrees, double longitudeDegrees, double height)
        {
            return new TechnicalPoint
            {
                DataSource = dataSource,
                AbstractPoint = new AbstractPoint(id),
                PointRole = role,
                DateTime = new DateTime(2026, 3, 7, 14, 0, 0, DateTimeKind.Utc),
                Position = new Position(CoordinateReferenceSystem.WGS84, latitudeDegrees * System.Math.PI / 180, longitudeDegrees * System.Math.PI / 180, height),
            };
        }

        [Fact]
        public void A_baseline_is_exported_to_the_G_file_and_its_two_points_to_the_B_file()
        {
            using (var workspace = new TempWorkspace())
            {
                var context = new DataContext(SessionManager.Instance.ActiveSession, workspace.Project, new ApplicationInformation("Sprout", "1.0", "Alrinor", "http://localhost"));
                var dataSource = new DataSource();
                var reference = Point(dataSource, "BASE", PointRole.ControlFixed3D, 39.5, -77.25, 100.0);
                var rover = Point(dataSource, "ROVER", PointRole.GNSSPhaseMeasuredPP, -12.75, 10.125, 50.5);
                var referenceSetup = new GNSSInstrumentSetupEntity { TechnicalPoint = reference };
                var roverSetup = new GNSSInstrumentSetupEntity { TechnicalPoint = rover };
                // Source is the reference setup and Target is the rover, so the rover is the
                // baseline's far end. The Q values fill the upper triangle of a 3×3 symmetric
                // matrix whose diagonal is 1e-6, 4e-6 and 9e-6.
                var baseline = new GNSSBaseline
                {
                    DataSource = dataSource,
                    Source = referenceSetup,
                    Target = new GNSSTarget { InstrumentSetup = roverSetup, TechnicalPoint = rover },
                    DateTime = rover.DateTime,
                    DX = 100.0,
                    DY = -50.0,
                    DZ = 25.0,
                    FrequencyBand = FrequencyBand.L1 | FrequencyBand.L2,
                    Quality = new Quality { MeanError = 1, Q11 = 1e-6, Q22 = 4e-6, Q33 = 9e-6, Q12 = 1e-6, Q13 = 0, Q23 = 0 },
                };
                // Entities go in dependency order: the data source, then the abstract points, then
                // the technical points that refer to both, then the setups that hold those points,
                // and last the baseline that joins the setups.
                using (var unit = context.Catalog.BeginReadWrite())
                {
                    unit.Put(new[] { dataSource }, false);
                    unit.Put(new[] { reference.AbstractPoint, rover.AbstractPoint }.Cast<AbstractPoint>(), false);
                    unit.Put(new[] { reference, rover }, false);
                    unit.Put(new[] { referenceSetup, roverSetup }, false);
                    unit.Put(new[] { baseline }, false);
                }

                // ExportBFile makes the exporter write job.B as well. PointId station naming is
                // why the names checked below are BASE and ROVER.
                context.Options = new NgsBlueBookExportOptions { JobCode = "J1", ProcessingAgencyCode = "NP", ExportBFile = true, StationNameKind = NgsStationNameKind.PointId };
                // Output goes to the database's folder, and the assertions read the files from
                // that same folder.
                string folder = Path.GetDirectoryName(context.DatabaseLocation);

                // As the program's export runs it: the format's exporter over the catalog.
                var result = new NgsBlueBookDataExport().ExportCatalog("job", folder, context);

                Assert.Null(result.Exception);
                Assert.True(result.HasDataExported);
                // job.DAT must hold a line for the rover that starts with its id followed by 2.
                Assert.Contains(File.ReadAllLines(Path.Combine(folder, "job.DAT")), l => l.StartsWith("ROVER 2 "));
                // B-file lines carry their record code in columns 6-9; only the *80* station lines
                // are kept, one for each point of the baseline.
                var stations = File.ReadAllLines(Path.Combine(folder, "job.B")).Where(l => l.Substring(6, 4) == "*80*").ToArray();
                Assert.Equal(2, stations.Length);
                // A station line holds the number in columns 10-13 and the name in 14-43, then
                // latitude and longitude as degrees, minutes and seconds with five decimals plus a
                // hemisphere letter. For BASE, 39.5° is 39°30'00.00000" and gives 39300000000N.
                // The longitude −77.25° is 77°15'00" west, with three-digit degrees, and gives
                // 077150000000W.
                Assert.Contains(stations, s => s.Substring(10, 4) == "0001" && s.Substring(14, 30).Trim() == "BASE" && s.Substring(44, 25) == "39300000000N077150000000W");
                // ROVER tests the other hemisphere letters. −12.75° is 12°45' south and gives
                // 12450000000S; 10.125° is 10°07'30" east and gives 010073000000E. ROVER is
                // numbered 0002, after BASE.
                Assert.Contains(stations, s => s.Substring(10, 4) == "0002" && s.Substring(14, 30).Trim() == "ROVER" && s.Substring(44, 25) == "12450000000S010073000000E");
            }
        }
    }
}
