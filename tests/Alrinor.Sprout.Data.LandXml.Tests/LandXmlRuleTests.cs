/*
 * Checks the rules that the jobs rest on, reusing the job tests' static helpers. An imperial file
 * is scaled from feet to meters on import. An export writes the project's distance unit into the
 * Units header and converts the coordinates to it. Failures come back in the result's Exception
 * instead of being thrown: a file that is not LandXML is rejected by both CheckFile and Import,
 * and the stylesheet export without a usable stylesheet writes no file at all.
 */
using System;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.Export;
using Alrinor.Sprout.Data.LandXml.Import;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Xunit;
using TempWorkspace = Alrinor.Sprout.Operations.Tests.Workspace;
using static Alrinor.Sprout.Data.LandXml.Tests.LandXmlJobTests;

namespace Alrinor.Sprout.Data.LandXml.Tests
{
    /// <summary>
    /// Rules the jobs rest on: the file's units, and what a job reports when it can't run.
    /// </summary>
    public class LandXmlRuleTests
    {
        [Fact]
        public void Imported_coordinates_in_feet_are_converted_to_meters()
        {
            using (var workspace = new TempWorkspace())
            {
                var context = Context(workspace);
                // With an imperial header, each value is multiplied by 0.3048: 1000, 500 and 100
                // feet become 304.8, 152.4 and 30.48 meters.
                string path = WriteLandXml(context,
                    "<Imperial linearUnit=\"foot\" areaUnit=\"squareFoot\" volumeUnit=\"cubicFeet\" angularUnit=\"decimal degrees\" directionUnit=\"decimal degrees\" />",
                    "<CgPoint name=\"P1\">1000 500 100</CgPoint>");

                var result = new LandXmlDataImport().Import(path, context);

                Assert.Null(result.Exception);
                using (var unit = context.Catalog.BeginRead())
                {
                    var position = unit.Get<TechnicalPoint>().Single(p => p.PointId() == "P1").Position;
                    // Compared to nine decimals because products with 0.3048 are inexact in binary
                    // floating point.
                    Assert.Equal(304.8, position.X, 9);
                    Assert.Equal(152.4, position.Y, 9);
                    Assert.Equal(30.48, position.Z, 9);
                }
            }
        }

        [Fact]
        public void Exported_coordinates_are_written_in_the_projects_feet_under_imperial_units()
        {
            using (var workspace = new TempWorkspace())
            {
                // Only the distance unit changes and the catalog still holds meters. So 304.8,
                // 152.4 and 30.48 should be written out as 1000, 500 and 100 feet.
                var settings = workspace.Project.ProjectSettings.GetWritableSettings();
                settings.UnitSettings.DistanceUnit = Alrinor.Sprout.Math.Units.LinearUnit.Foot;
                workspace.Project.ProjectSettings.Update(settings);
                var context = Context(workspace);
                PutPoint(context, "P1", 304.8, 152.4, 30.48);

                var result = new LandXml12DataExport().ExportCatalog("job", Folder(context), context);

                Assert.Null(result.Exception);
                string file = Path.Combine(Folder(context), "job.xml");
                var imperial = System.Xml.Linq.XDocument.Load(file).Descendants().Single(e => e.Name.LocalName == "Imperial");
                Assert.Equal("foot", (string)imperial.Attribute("linearUnit"));
                // Rounded to six decimals because dividing by 0.3048 does not give exact whole
                // numbers in floating point.
                Assert.Equal(new[] { 1000.0, 500.0, 100.0 }, CgPoint(file, "P1").Select(v => System.Math.Round(v, 6)));
            }
        }

        [Fact]
        public void A_file_that_is_not_landxml_is_reported_and_imports_nothing()
        {
            using (var workspace = new TempWorkspace())
            {
                var context = Context(workspace);
                string path = Path.Combine(Folder(context), "notes.xml");
                // Well-formed XML whose root element is not LandXML.
                File.WriteAllText(path, "<Notes><Note>not a survey</Note></Notes>");
                var import = new LandXmlDataImport();

                // CheckFile is the up-front test that answers IsSupported. Import is still called
                // to show that it reports the problem rather than throwing.
                Assert.False(import.CheckFile(path).IsSupported);
                var result = import.Import(path, context);

                Assert.NotNull(result.Exception);
                Assert.False(result.HasDataImported);
                // The result names its source file even though nothing was read from it.
                Assert.Equal("notes.xml", result.DataSource.Name);
            }
        }

        [Fact]
        public void The_stylesheet_export_without_a_stylesheet_reports_an_error_and_writes_nothing()
        {
            using (var workspace = new TempWorkspace())
            {
                var context = Context(workspace);
                PutPoint(context, "P1", 200.5, 100.25, 10.75);
                string folder = Folder(context);
                var export = new HeXmlStylesheetDataExport();

                // The first call runs with no options on the context. The second uses options
                // naming a file that does not exist. Both calls share the same export instance and
                // context.
                var withoutOptions = export.ExportCatalog("job", folder, context);
                context.Options = new XsltStylesheetExportOptions { StylesheetFilename = Path.Combine(folder, "missing") };
                var withMissingFile = export.ExportCatalog("job", folder, context);

                Assert.IsType<ArgumentException>(withoutOptions.Exception);
                Assert.IsType<ArgumentException>(withMissingFile.Exception);
                Assert.False(withMissingFile.HasDataExported);
                // Neither call may leave any job* file in the folder, which includes any
                // intermediate output.
                Assert.Empty(Directory.GetFiles(folder, "job*"));
            }
        }

        [Fact]
        public void Exported_metric_units_name_the_width_unit()
        {
            using (var workspace = new TempWorkspace())
            {
                var context = Context(workspace);
                PutPoint(context, "P1", 200.5, 100.25, 10.75);

                var result = new LandXml12DataExport().ExportCatalog("job", Folder(context), context);

                Assert.Null(result.Exception);
                var metric = System.Xml.Linq.XDocument.Load(Path.Combine(Folder(context), "job.xml")).Descendants().Single(e => e.Name.LocalName == "Metric");
                // A metric export must set widthUnit to meter on the Metric element as well as the
                // other units.
                Assert.Equal("meter", (string)metric.Attribute("widthUnit"));
            }
        }

        [Fact]
        public void A_hexml_17_reference_line_slope_distance_in_feet_is_imported_in_meters()
        {
            using (var workspace = new TempWorkspace())
            {
                var context = Context(workspace);
                string path = Path.Combine(Folder(context), "survey.xml");
                // A HeXML 1.7 file in feet, marked by its alignment's creator. It holds a
                // reference-line record on P1 with slope distance 10 and horizontal distance 8
                // from the reference point.
                File.WriteAllText(path,
                    "<?xml version=\"1.0\"?><LandXML xmlns=\"http://www.landxml.org/schema/LandXML-1.2\" version=\"1.2\" date=\"2026-03-07\" time=\"14:00:00\">" +
                    "<Units><Imperial linearUnit=\"foot\" areaUnit=\"squareFoot\" volumeUnit=\"cubicFeet\" angularUnit=\"decimal degrees\" directionUnit=\"decimal degrees\" /></Units>" +
                    "<CgPoints><CgPoint name=\"P1\">1000 500 100</CgPoint></CgPoints>" +
                    "<Alignments><Alignment name=\"A1\" length=\"0\" staStart=\"0\" createdBy=\"HexagonXml17\"><CoordGeom /></Alignment></Alignments>" +
                    "<HexagonLandXML xmlns=\"http://xml.hexagon.com/schema/HeXML-1.7\"><ApplicationResults>" +
                    "<ApplicationReflineMeasure ApplicationNumber=\"1\" RefLinePoint=\"P1\" RefLineMeasSD=\"10\" RefLineMeasHorDistFromRefPoint=\"8\" />" +
                    "</ApplicationResults></HexagonLandXML></LandXML>");

                var result = new LandXmlDataImport().Import(path, context);

                Assert.Null(result.Exception);
                using (var unit = context.Catalog.BeginRead())
                {
                    // The cast requires the single result to be a ReferenceLinmiviLorResult. 10 ft
                    // × 0.3048 = 3.048 m and 8 ft × 0.3048 = 2.4384 m, so distances in the vendor
                    // block follow the file's linear unit too.
                    var measured = (ReferenceLinmiviLorResult)unit.Get<StakeoutApplication>().Single().Results.Single();
                    Assert.Equal(3.048, measured.SlopeDistance, 9);
                    Assert.Equal(2.4384, measured.HorizontalDistance, 9);
                }
            }
        }
    }
}
