/*
 * Imports legacy XML and GSI jobs into a throwaway workspace and checks what lands in the catalog.
 * A total-station XML job and a GSI file describe the same station and measurement. One shared
 * assertion checks that both give the same result. Two level files check that a
 * backsight-foresight run becomes a level line whose method comes from the sight order. They also
 * check that a run of measure-only readings keeps every reading.
 */
using System.IO;
using System.Linq;
using Alrinor.Sprout.Data.Legacy.Import;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Workspace.Session;
using Xunit;
using TempWorkspace = Alrinor.Sprout.Operations.Tests.Workspace;

namespace Alrinor.Sprout.Data.Legacy.Tests
{
    public class AlrinorXmlImportTests
    {
        /// <summary>
        /// Shared by the XML and GSI tests. ST1 must be stored as a setup point at height 10, with
        /// one instrument measurement of π/2 horizontal angle, 25 m slope distance and 1.7 m
        /// reflector height. Single fails if an import writes either of them twice.
        /// </summary>
        private static void AssertStationAndMeasurement(DataContext context)
        {
            using (var unit = context.Catalog.BeginRead())
            {
                var station = unit.Get<TechnicalPoint>().Single(p => p.PointId() == "ST1");
                Assert.Equal(PointRole.TPSSetup, station.PointRole);
                Assert.Equal(10.0, station.Position.Z, 6);
                var measurement = unit.Get<TPSInstrumentMeasurement>().Single();
                Assert.Equal(System.Math.PI / 2.0, measurement.HorizontalAngle, 6);
                Assert.Equal(25.0, measurement.SlopeDistance, 6);
                // The target is read through a cast, so the measurement's target must be a
                // TPSTarget for its reflector height to be checked.
                Assert.Equal(1.7, ((TPSTarget)measurement.Target).ReflectorHeight, 6);
            }
        }

        [Fact]
        public void A_total_station_job_is_imported_as_a_setup_and_its_measurement()
        {
            using (var workspace = new TempWorkspace())
            {
                // Built like the LandXML tests' context, and the job file is written beside the
                // catalog database.
                var context = new DataContext(SessionManager.Instance.ActiveSession, workspace.Project, new ApplicationInformation("Sprout", "1.0", "Alrinor", "http://localhost"));
                string path = Path.Combine(Path.GetDirectoryName(context.DatabaseLocation), "job.xml");
                // HzCircle is given in radians as π/2, the value the shared assertion expects. P1
                // at easting 125 lies 25 east of the station at easting 100, the same 25 as the
                // slope distance.
                File.WriteAllText(path,
                    "<AlrinorXml xmlns=\"http://www.alrinor-geosystems.com/AlrinorXml/1.0\" Source=\"XmlTps\"><Job Name=\"J1\">" +
                    "<TpsStation PointId=\"ST1\" Easting=\"100\" Northing=\"200\" HeightOrtho=\"10\" InstrumentHeight=\"1.5\" />" +
                    "<TpsMeasurement PointId=\"P1\" HzCircle=\"1.5707963267948966\" VerticalAngle=\"1.5707963267948966\" SlopeDistance=\"25\" ReflectorHeight=\"1.7\" />" +
                    "<Point PointId=\"P1\" Easting=\"125\" Northing=\"200\" HeightOrtho=\"10\" Type=\"Measured\" />" +
                    "</Job></AlrinorXml>");

                var result = new AlrinorXmlDataImport().Import(path, context);

                Assert.Null(result.Exception);
                Assert.True(result.HasDataImported);
                AssertStationAndMeasurement(context);
            }
        }

        [Fact]
        public void A_gsi_total_station_file_is_imported_through_its_xml_conversion()
        {
            using (var workspace = new TempWorkspace())
            {
                var context = new DataContext(SessionManager.Instance.ActiveSession, workspace.Project, new ApplicationInformation("Sprout", "1.0", "Alrinor", "http://localhost"));
                string path = Path.Combine(Path.GetDirectoryName(context.DatabaseLocation), "job.gsi");
                // GSI8: the station (84-86 coordinates, 88 instrument height), then a measurement in gon and meters with the target's coordinates.
                File.WriteAllLines(path, new[]
                {
                    "*110001+00000ST1 84...0+00100000 85...0+00200000 86...0+00010000 88...0+00001500",
                    "*110002+000000P1 21.322+10000000 22.322+10000000 31...0+00025000 87...0+00001700 81...0+00125000 82...0+00200000 83...0+00010000"
                });

                // A different import class handles the GSI file, but it must land the same station
                // and measurement as the XML job, so the shared assertion is reused.
                var result = new AlrinorGsiDataImport().Import(path, context);

                Assert.Null(result.Exception);
                Assert.True(result.HasDataImported);
                AssertStationAndMeasurement(context);
            }
        }

        [Fact]
        public void A_level_run_of_backsights_and_foresights_is_imported_as_a_level_line()
        {
            using (var workspace = new TempWorkspace())
            {
                var context = new DataContext(SessionManager.Instance.ActiveSession, workspace.Project, new ApplicationInformation("Sprout", "1.0", "Alrinor", "http://localhost"));
                string path = Path.Combine(Path.GetDirectoryName(context.DatabaseLocation), "line.xml");
                // One setup: backsight on BM1, foresight on P2, then the station's summary; the method (BF) is found from the sight order.
                File.WriteAllText(path,
                    "<AlrinorXml xmlns=\"http://www.alrinor-geosystems.com/AlrinorXml/1.0\" Source=\"XmlLevel\"><Job Name=\"L1\"><Application>" +
                    "<Measurement PointId=\"BM1\" Type=\"B1\" StaffReading=\"1.5\" Distance=\"20\" />" +
                    "<Point PointId=\"BM1\" HeightOrtho=\"100\" Type=\"Fixed\" />" +
                    "<Measurement PointId=\"P2\" Type=\"F1\" StaffReading=\"1.0\" Distance=\"20\" />" +
                    "<Point PointId=\"P2\" Type=\"Measured\" />" +
                    "<Station Number=\"1\" DHgt=\"0.5\" />" +
                    "</Application></Job></AlrinorXml>");

                var result = new AlrinorXmlDataImport().Import(path, context);

                Assert.Null(result.Exception);
                Assert.True(result.HasDataImported);
                using (var unit = context.Catalog.BeginRead())
                {
                    // The backsight reading of 1.5 minus the foresight of 1.0 gives the 0.5 stated
                    // as DHgt in the station summary. The single setup must hold exactly the two
                    // sight measurements, and the summary is not counted among them.
                    var line = unit.Get<Alrinor.Sprout.Dom.Level.Applications.LevelLineApplication>().Single();
                    Assert.Equal(Alrinor.Sprout.Dom.Level.LevelMethod.BF, line.Method);
                    Assert.Equal(2, line.LevelSetups.Single().Measurements.Count);
                }
            }
        }

        [Fact]
        public void A_measure_run_keeps_its_last_measurement_when_no_point_follows_it()
        {
            using (var workspace = new TempWorkspace())
            {
                var context = new DataContext(SessionManager.Instance.ActiveSession, workspace.Project, new ApplicationInformation("Sprout", "1.0", "Alrinor", "http://localhost"));
                string path = Path.Combine(Path.GetDirectoryName(context.DatabaseLocation), "measure.xml");
                // Two measure-only readings with no point elements: the first is added when the second arrives, the second when the run ends.
                File.WriteAllText(path,
                    "<AlrinorXml xmlns=\"http://www.alrinor-geosystems.com/AlrinorXml/1.0\" Source=\"XmlLevel\"><Job Name=\"M1\"><Application>" +
                    "<Measurement PointId=\"P1\" Type=\"MeasureOnly\" StaffReading=\"1.5\" Distance=\"20\" />" +
                    "<Measurement PointId=\"P2\" Type=\"MeasureOnly\" StaffReading=\"1.0\" Distance=\"20\" />" +
                    "</Application></Job></AlrinorXml>");

                var result = new AlrinorXmlDataImport().Import(path, context);

                Assert.Null(result.Exception);
                using (var unit = context.Catalog.BeginRead())
                {
                    var run = unit.Get<Alrinor.Sprout.Dom.Level.Applications.LevelMeasureApplication>().Single();
                    // Both readings must be present; a count of 1 would mean the run's last
                    // reading was dropped.
                    Assert.Equal(2, run.Measurements.Count);
                }
            }
        }
    }
}
