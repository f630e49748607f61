/*
 * Writes a small job XML file into a temporary workspace, runs the job XML importer on it into a
 * DataContext, and then reads the project catalog to check what was created. The first test checks
 * that one keyed-in point and its coordinate system become a TechnicalPoint and a
 * TransformationSet. The second test checks how a stakeout record that names an alignment but has
 * no station is carried over. Each test turns off the predefined ellipsoid and projection files
 * before it creates the workspace. Each test also builds its own DataContext from the active
 * session and the workspace project.
 */
using System.IO;
using System.Linq;
using Alrinor.Sprout.Data.TrimbleXml.Import;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Workspace.Session;
using Xunit;
using TempWorkspace = Alrinor.Sprout.Operations.Tests.Workspace;

namespace Alrinor.Sprout.Data.TrimbleXml.Tests
{
    public class JobXmlImportTests
    {
        /// <summary>
        /// The job has one coordinate system under Environment and one keyed-in point under
        /// FieldBook. These values are the ones the first test asserts after import.
        /// </summary>
        private const string Job =
            "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
            "<JOBFile jobName=\"Sample\" version=\"5.6\">" +
            "<Environment><CoordinateSystem><SystemName>Site grid</SystemName>" +
            "<Ellipsoid><EarthRadius>6377397.155</EarthRadius><Flattening>0.00334277318217481</Flattening></Ellipsoid>" +
            "<Projection><Type>TransverseMercator</Type><Scale>1</Scale><CentralLatitude>0</CentralLatitude><CentralLongitude>9</CentralLongitude>" +
            "<FalseNorthing>0</FalseNorthing><FalseEasting>500000</FalseEasting></Projection>" +
            "<Datum><Type>ThreeParameter</Type><TranslationX>600</TranslationX><TranslationY>70</TranslationY><TranslationZ>400</TranslationZ></Datum>" +
            "</CoordinateSystem></Environment>" +
            "<FieldBook>" +
            "<PointRecord ID=\"00000011\" TimeStamp=\"2020-05-04T10:00:00\"><Name>P1</Name><Code>TREE</Code><Method>Coordinates</Method>" +
            "<SurveyMethod>KeyedIn</SurveyMethod><Classification>Normal</Classification>" +
            "<Grid><North>5000.125</North><East>1000.5</East><Elevation>12.75</Elevation></Grid></PointRecord>" +
            "</FieldBook>" +
            "</JOBFile>";

        [Fact]
        public void A_job_file_is_imported_with_its_points_and_coordinate_system()
        {
            // The ellipsoid and projection managers read no predefined files here.
            ManagerConfiguration.IsDisabled = true;
            // The temporary workspace supplies the project that the DataContext and its catalog
            // are built on, and it is disposed when the test ends.
            using (var workspace = new TempWorkspace())
            {
                var context = new DataContext(SessionManager.Instance.ActiveSession, workspace.Project, new ApplicationInformation("Sprout", "1.0", "Alrinor", "http://localhost"));
                // The job file goes into the folder that holds the workspace database, so the
                // importer reads it from inside the workspace.
                string path = Path.Combine(Path.GetDirectoryName(context.DatabaseLocation), "sample.jxl");
                File.WriteAllText(path, Job);

                // Import failures are checked through the result rather than caught here:
                // Exception must be null and HasDataImported must be true.
                var result = new TrimbleJobXmlDataImport().Import(path, context);

                Assert.Null(result.Exception);
                Assert.True(result.HasDataImported);
                using (var unit = context.Catalog.BeginRead())
                {
                    // Single fails if the import made no point or more than one. Grid North
                    // becomes Position.X and East becomes Position.Y, so 5000.125 lands in X,
                    // 1000.5 in Y and the elevation 12.75 in Z.
                    var point = unit.Get<TechnicalPoint>().Single();
                    Assert.Equal("P1", point.PointId());
                    Assert.Equal(5000.125, point.Position.X, 3);
                    Assert.Equal(1000.5, point.Position.Y, 3);
                    Assert.Equal(12.75, point.Position.Z, 3);
                    // The CoordinateSystem block becomes exactly one TransformationSet. SystemName
                    // gives its Name, EarthRadius gives the ellipsoid's SemiMajorAxis, and the
                    // TransverseMercator type gives the projection parameter type.
                    var set = unit.Get<TransformationSet>().Single();
                    Assert.Equal("Site grid", set.Name);
                    Assert.Equal(6377397.155, set.Ellipsoid.SemiMajorAxis, 3);
                    Assert.IsType<TransverseMercator>(set.Projection.ProjectionParam);
                }
            }
        }

        [Fact]
        public void A_road_stakeout_without_a_station_keeps_its_defined_chainage_unset()
        {
            // This job has no Environment block. Its one point is classified as Stakeout and names
            // an alignment design, but it carries no station element.
            const string job =
                "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
                "<JOBFile jobName=\"Sample\" version=\"5.6\">" +
                "<FieldBook>" +
                "<PointRecord ID=\"00000011\" TimeStamp=\"2020-05-04T10:00:00\"><Name>P1</Name><Method>Coordinates</Method>" +
                "<SurveyMethod>KeyedIn</SurveyMethod><Classification>Stakeout</Classification>" +
                "<Grid><North>5000.125</North><East>1000.5</East><Elevation>12.75</Elevation></Grid>" +
                "<Stakeout><AlignmentDesign><Name>CL</Name></AlignmentDesign></Stakeout></PointRecord>" +
                "</FieldBook>" +
                "</JOBFile>";
            // The flag is set again in each test because either test may run on its own.
            ManagerConfiguration.IsDisabled = true;
            using (var workspace = new TempWorkspace())
            {
                var context = new DataContext(SessionManager.Instance.ActiveSession, workspace.Project, new ApplicationInformation("Sprout", "1.0", "Alrinor", "http://localhost"));
                string path = Path.Combine(Path.GetDirectoryName(context.DatabaseLocation), "stakeout.jxl");
                File.WriteAllText(path, job);

                var result = new TrimbleJobXmlDataImport().Import(path, context);

                Assert.Null(result.Exception);
                using (var unit = context.Catalog.BeginRead())
                {
                    // The cast asserts that the single stakeout result is a road stringline
                    // result. Because the record has no station, DefinedChainage stays NaN rather
                    // than falling back to a number such as zero.
                    var stakeout = (IRoadStringlineStakeoutResult)unit.Get<StakeoutApplication>().Single().Results.Single();
                    Assert.True(double.IsNaN(stakeout.DefinedChainage));
                }
            }
        }
    }
}
