/*
 * Runs the import and export jobs the way the program does. Each test builds a DataContext over a
 * throwaway workspace's project. The catalog is then filled either by PutPoint or by importing a
 * small hand-written LandXML file. A vendor file is marked by its alignment's createdBy. Exports
 * go into the folder beside the catalog database, where CgPoint reloads job.xml to read P1's
 * coordinates back. Every file uses fixed names such as survey.xml and job.xml, so each test needs
 * its own workspace. The static helpers are shared with the rule and round-trip tests.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Alrinor.Sprout.Data.LandXml.Export;
using Alrinor.Sprout.Data.LandXml.Export.Gsi;
using Alrinor.Sprout.Data.LandXml.Import;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Workspace.Session;
using Xunit;
using TempWorkspace = Alrinor.Sprout.Operations.Tests.Workspace;

namespace Alrinor.Sprout.Data.LandXml.Tests
{
    /// <summary>
    /// The part's jobs as the program runs them: the registered import/export classes over a project's catalog and a file.
    /// </summary>
    public class LandXmlJobTests
    {
        /// <summary>
        /// Builds the context over the session manager's active session and the workspace's
        /// project. Imports and exports in these tests all go through a context made this way.
        /// </summary>
        internal static DataContext Context(TempWorkspace workspace)
        {
            return new DataContext(SessionManager.Instance.ActiveSession, workspace.Project, new ApplicationInformation("Sprout", "1.0", "Alrinor", "http://localhost"));
        }

        /// <summary>
        /// Input files and export output all live in the folder that holds the catalog database.
        /// That is why export tests pass this folder as the target and then look there for job.xml.
        /// </summary>
        internal static string Folder(DataContext context)
        {
            return Path.GetDirectoryName(context.DatabaseLocation);
        }

        /// <summary>Puts one measured local grid point (northing, easting, height in meters) into the catalog.</summary>
        internal static void PutPoint(DataContext context, string id, double northing, double easting, double height)
        {
            // The Position constructor takes the northing first, so Position.X holds the northing.
            // The assertions therefore compare X, Y, Z in the same northing, easting, height order
            // that a LandXML CgPoint uses, for example 200.5, 100.25, 10.75. The time is fixed and
            // in UTC, so the stored point does not depend on when the test runs.
            var point = new TechnicalPoint
            {
                AbstractPoint = new AbstractPoint(id),
                PointRole = PointRole.Measured,
                DateTime = new DateTime(2026, 3, 7, 14, 0, 0, DateTimeKind.Utc),
                Position = new Position(CoordinateReferenceSystem.LocalGrid, northing, easting, height),
            };
            // The abstract point and the technical point that holds it are put in the same
            // read-write unit. The cast makes the compiler choose the Put overload for
            // AbstractPoint.
            using (var unit = context.Catalog.BeginReadWrite())
            {
                unit.Put((AbstractPoint)point.AbstractPoint);
                unit.Put(point);
            }
        }

        /// <summary>The text of the written CgPoint named <paramref name="id"/> as numbers (LandXML: northing easting elevation).</summary>
        internal static double[] CgPoint(string file, string id)
        {
            // Elements are matched by local name, so the lookup works whatever namespace the
            // export wrote. Single throws if the id is missing or was written twice.
            var point = XDocument.Load(file).Descendants().Single(e => e.Name.LocalName == "CgPoint" && (string)e.Attribute("name") == id);
            // The text is split only on spaces, with empty entries dropped, and parsed with the
            // invariant culture. So "200.5 100.25 10.75" becomes [200.5, 100.25, 10.75] whatever
            // the machine's decimal separator.
            return point.Value.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray();
        }

        /// <summary>
        /// Writes a minimal LandXML 1.2 document to survey.xml beside the catalog. The units and
        /// point fragments are spliced in as raw text, so callers must pass well-formed XML. A
        /// later call in the same folder overwrites the file.
        /// </summary>
        internal static string WriteLandXml(DataContext context, string units, string points)
        {
            string path = Path.Combine(Folder(context), "survey.xml");
            File.WriteAllText(path,
                "<?xml version=\"1.0\"?><LandXML xmlns=\"http://www.landxml.org/schema/LandXML-1.2\" version=\"1.2\" date=\"2026-03-07\" time=\"14:00:00\">" +
                "<Units>" + units + "</Units><CgPoints>" + points + "</CgPoints></LandXML>");
            return path;
        }

        /// <summary>
        /// Every unit in this header is metric, so imports that use it take the coordinates as
        /// meters, with no scaling.
        /// </summary>
        internal const string MetricUnits = "<Metric linearUnit=\"meter\" areaUnit=\"squareMeter\" volumeUnit=\"cubicMeter\" angularUnit=\"decimal degrees\" directionUnit=\"decimal degrees\" />";

        /// <summary>Imports <paramref name="path"/> and checks that point P1 came in whole (200.5 100.25 10.75).</summary>
        internal static void ImportsPointP1(string path, DataContext context)
        {
            // Import reports failure through result.Exception rather than throwing, so a null
            // exception is the success check before the catalog is read.
            var result = new LandXmlDataImport().Import(path, context);

            Assert.Null(result.Exception);
            // The point is read back through a read-only unit. Single fails if P1 came in twice or
            // not at all. The exact comparison catches any unit scaling or swapped axes.
            using (var unit = context.Catalog.BeginRead())
            {
                var position = unit.Get<TechnicalPoint>().Single(p => p.PointId() == "P1").Position;
                Assert.Equal(new[] { 200.5, 100.25, 10.75 }, new[] { position.X, position.Y, position.Z });
            }
        }

        [Fact]
        public void A_landxml_point_is_imported_into_the_catalog()
        {
            using (var workspace = new TempWorkspace())
            {
                var context = Context(workspace);
                // The point text is in LandXML order, northing easting elevation, and the import
                // is expected to store it as X, Y, Z.
                string path = WriteLandXml(context, MetricUnits, "<CgPoint name=\"P1\">200.5 100.25 10.75</CgPoint>");

                var result = new LandXmlDataImport().Import(path, context);

                Assert.Null(result.Exception);
                using (var unit = context.Catalog.BeginRead())
                {
                    var position = unit.Get<TechnicalPoint>().Single(p => p.PointId() == "P1").Position;
                    Assert.Equal(new[] { 200.5, 100.25, 10.75 }, new[] { position.X, position.Y, position.Z });
                }
            }
        }

        [Fact]
        public void A_point_is_exported_to_a_landxml_12_file()
        {
            using (var workspace = new TempWorkspace())
            {
                var context = Context(workspace);
                PutPoint(context, "P1", 200.5, 100.25, 10.75);

                // Exports the whole catalog under the base name "job" into the catalog's folder,
                // which gives job.xml. HasDataExported must be true, so an export that wrote
                // nothing fails even without an exception.
                var result = new LandXml12DataExport().ExportCatalog("job", Folder(context), context);

                Assert.Null(result.Exception);
                Assert.True(result.HasDataExported);
                Assert.Equal(new[] { 200.5, 100.25, 10.75 }, CgPoint(Path.Combine(Folder(context), "job.xml"), "P1"));
            }
        }

        /// <summary>
        /// The same body runs for each HeXml export version. Every one is expected to write P1 as a
        /// LandXML CgPoint in job.xml, so the CgPoint helper can read them all.
        /// </summary>
        [Theory]
        [InlineData(typeof(HeXml15DataExport))]
        [InlineData(typeof(HeXml16DataExport))]
        [InlineData(typeof(HeXml17DataExport))]
        [InlineData(typeof(HeXml19DataExport))]
        public void A_point_is_exported_to_a_hexml_file(Type exportType)
        {
            using (var workspace = new TempWorkspace())
            {
                var context = Context(workspace);
                PutPoint(context, "P1", 200.5, 100.25, 10.75);

                // Each type is created by reflection with nonPublic set to true, which also
                // accepts a non-public parameterless constructor. It is then used through
                // IDataExport, so one test body serves every version.
                var result = ((IDataExport)Activator.CreateInstance(exportType, true)).ExportCatalog("job", Folder(context), context);

                Assert.Null(result.Exception);
                Assert.True(result.HasDataExported);
                Assert.Equal(new[] { 200.5, 100.25, 10.75 }, CgPoint(Path.Combine(Folder(context), "job.xml"), "P1"));
            }
        }

        [Fact]
        public void The_stylesheet_export_transforms_the_hexml_18_file_with_the_chosen_stylesheet()
        {
            using (var workspace = new TempWorkspace())
            {
                var context = Context(workspace);
                PutPoint(context, "P1", 200.5, 100.25, 10.75);
                string folder = Folder(context);
                string stylesheet = Path.Combine(folder, "points.xsl");
                // A text stylesheet (version 2.0: forwards-compatible, so the program's file-extension attribute is allowed): one "name;text" line per point.
                File.WriteAllText(stylesheet,
                    "<xsl:stylesheet version=\"2.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\" xmlns:lx=\"http://www.landxml.org/schema/LandXML-1.2\">" +
                    "<xsl:output method=\"text\" file-extension=\"'.txt'\" />" +
                    "<xsl:template match=\"/\"><xsl:for-each select=\"//lx:CgPoint\"><xsl:value-of select=\"@name\" />;<xsl:value-of select=\"normalize-space(.)\" /><xsl:text>&#10;</xsl:text></xsl:for-each></xsl:template>" +
                    "</xsl:stylesheet>");
                // The options name the stylesheet and the HeXml version that the catalog is first
                // written in before the transform is applied.
                context.Options = new XsltStylesheetExportOptions { StylesheetFilename = stylesheet, HeXmlVersion = "HeXmlV1.8_HxObjects" };

                var result = new HeXmlStylesheetDataExport().ExportCatalog("job", folder, context);

                Assert.Null(result.Exception);
                Assert.True(result.HasDataExported);
                // The output name is the base name plus the extension set in the stylesheet's
                // output element, so exactly one job*.txt file must exist.
                var written = Directory.GetFiles(folder, "job*.txt").Single();
                // A line reads "P1;200.5 100.25 10.75". Substring(3) drops "P1;", and
                // normalize-space in the stylesheet leaves single spaces, so splitting on one
                // space yields the three numbers.
                var values = File.ReadAllLines(written).Single(l => l.StartsWith("P1;")).Substring(3).Split(' ').Select(v => double.Parse(v, CultureInfo.InvariantCulture));
                Assert.Equal(new[] { 200.5, 100.25, 10.75 }, values);
                // The intermediate source document must be gone after the transform; only the text
                // output may remain.
                Assert.False(File.Exists(Path.Combine(folder, "job.HeXmlSource.xml")));
            }
        }

        [Fact]
        public void A_point_is_exported_to_an_icon_field_file()
        {
            using (var workspace = new TempWorkspace())
            {
                var context = Context(workspace);
                PutPoint(context, "P1", 200.5, 100.25, 10.75);

                // This export also writes job.xml with P1 as a LandXML CgPoint, so the same helper
                // checks its coordinates.
                var result = new IconFieldDataExport().ExportCatalog("job", Folder(context), context);

                Assert.Null(result.Exception);
                Assert.True(result.HasDataExported);
                Assert.Equal(new[] { 200.5, 100.25, 10.75 }, CgPoint(Path.Combine(Folder(context), "job.xml"), "P1"));
            }
        }

        [Fact]
        public void A_point_is_exported_to_a_gsi_file()
        {
            using (var workspace = new TempWorkspace())
            {
                var context = Context(workspace);
                PutPoint(context, "P1", 200.5, 100.25, 10.75);
                // Format16 gives data words of a sign and sixteen digits, which is the padding the
                // assertions below spell out.
                context.Options = new GsiExportOptions { FormatKind = GsiFormatKind.Format16 };

                var result = new GsiDataExport().ExportCatalog("job", Folder(context), context);

                Assert.Null(result.Exception);
                Assert.True(result.HasDataExported);
                // GSI-16: word 11 the point id, 81/82/83 easting/northing/height in millimeters.
                string line = File.ReadAllLines(Path.Combine(Folder(context), "job.gsi")).Single(l => l.Contains("P1 "));
                Assert.Contains("+00000000000000P1 ", line);
                Assert.Contains("81..10+0000000000100250 ", line);
                Assert.Contains("82..10+0000000000200500 ", line);
                Assert.Contains("83..10+0000000000010750", line);
            }
        }

        [Fact]
        public void A_transit_adjusted_traverse_is_exported_to_hexml_17_with_its_helmert_scale_as_scale_error()
        {
            using (var workspace = new TempWorkspace())
            {
                // The project's units are changed on a writable copy, and Update stores that copy
                // back before the context and export are created.
                var settings = workspace.Project.ProjectSettings.GetWritableSettings();
                settings.UnitSettings.DistanceUnit = Alrinor.Sprout.Math.Units.LinearUnit.Foot;
                settings.UnitSettings.AngularUnit = Alrinor.Sprout.Math.Units.AngularUnit.DecimalDegrees;
                workspace.Project.ProjectSettings.Update(settings);
                var context = Context(workspace);
                PutPoint(context, "P1", 200.5, 100.25, 10.75);
                // A transit-rule traverse whose result is a 2D Helmert transformation with scale
                // 1.25 and shift (0.5, 0.75). The export is expected to write 1.25 as
                // TravClosedScaleError.
                var traverse = new Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseApplication
                {
                    TraverseId = "T1",
                    Parameter = new Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseParameter { AdjustmentMethod = Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseAdjustmentMethod.TransitRule },
                    Result = new Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseResult
                    {
                        Transformation = new Alrinor.Sprout.Dom.CoordinateSystems.Transformations.Helmert2D { Scale = 1.25, Shift = new Alrinor.Sprout.Math.Vector2D(0.5, 0.75) },
                    },
                };
                // One setup with an empty foresight measurement is enough to produce the single
                // ApplicationTraverse record that the Single lookup below relies on.
                traverse.TraverseSetups.Add(new Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseSetup { Foresight = new Alrinor.Sprout.Dom.Tps.TPSMeasurement() });
                using (var unit = context.Catalog.BeginReadWrite())
                {
                    unit.Put(traverse);
                }

                var result = new HeXml17DataExport().ExportCatalog("job", Folder(context), context);

                Assert.Null(result.Exception);
                // One record for the setup's foresight; the scale is unitless, so the project's feet don't touch it.
                var foresight = XDocument.Load(Path.Combine(Folder(context), "job.xml")).Descendants().Single(e => e.Name.LocalName == "ApplicationTraverse");
                // The value is parsed with the invariant culture and must be 1.25 exactly, with no
                // 0.3048 foot factor applied.
                Assert.Equal(1.25, double.Parse((string)foresight.Attribute("TravClosedScaleError"), CultureInfo.InvariantCulture));
            }
        }

        /// <summary>Writes a HeXML 1.5 job: point P1 in the LandXML part (an alignment's creator marks the vendor file) and <paramref name="hexagon"/> inside its HexagonLandXML element.</summary>
        internal static string WriteHeXml15(DataContext context, string hexagon)
        {
            string path = Path.Combine(Folder(context), "job.xml");
            File.WriteAllText(path,
                "<?xml version=\"1.0\"?><LandXML xmlns=\"http://www.landxml.org/schema/LandXML-1.2\" version=\"1.2\" date=\"2026-03-07\" time=\"14:00:00\">" +
                "<Units>" + MetricUnits + "</Units><CgPoints><CgPoint name=\"P1\">200.5 100.25 10.75</CgPoint></CgPoints>" +
                "<Alignments><Alignment name=\"A1\" length=\"0\" staStart=\"0\" createdBy=\"HexagonXml15\" /></Alignments>" +
                "<HexagonLandXML xmlns=\"http://xml.hexagon.com/schema/HeXML-1.5\">" + hexagon + "</HexagonLandXML></LandXML>");
            return path;
        }

        [Fact]
        public void A_hexml_15_job_with_an_instrument_setup_is_imported_with_its_points()
        {
            using (var workspace = new TempWorkspace())
            {
                var context = Context(workspace);
                // A setup with an orientation method and no measurements; the import must accept
                // it and still bring in P1.
                string path = WriteHeXml15(context, "<Survey><InstrumentSetup id=\"S1\" tpsSetupMethod=\"setOrientation\" /></Survey>");

                ImportsPointP1(path, context);
            }
        }

        [Fact]
        public void A_hexml_15_road_stakeout_record_without_a_road_task_is_imported_as_a_surface_result()
        {
            using (var workspace = new TempWorkspace())
            {
                var context = Context(workspace);
                // A road stakeout record that refers to P1 but comes with no road task.
                string path = WriteHeXml15(context, "<ApplicationResults><ApplicationRoadRunnerRoad ApplicationNumber=\"1\" RoadTaskType=\"Stakeout\" RefPointName=\"P1\" /></ApplicationResults>");

                var result = new LandXmlDataImport().Import(path, context);

                Assert.Null(result.Exception);
                using (var unit = context.Catalog.BeginRead())
                {
                    var application = unit.Get<StakeoutApplication>().Single();
                    // The catalog must hold one stakeout application whose single result is
                    // exactly a RoadDTMSurveyResult; IsType rejects subtypes.
                    Assert.IsType<RoadDTMSurveyResult>(application.Results.Single());
                }
            }
        }

        [Fact]
        public void A_hexml_16_point_whose_code_attribute_has_no_key_is_imported()
        {
            using (var workspace = new TempWorkspace())
            {
                var context = Context(workspace);
                string path = Path.Combine(Folder(context), "survey.xml");
                // The alignment's creator marks the file as HeXML 1.6; the code attribute carries a name but no key, as the HeXML 1.6 export writes it.
                File.WriteAllText(path,
                    "<?xml version=\"1.0\"?><LandXML xmlns=\"http://www.landxml.org/schema/LandXML-1.2\" version=\"1.2\" date=\"2026-03-07\" time=\"14:00:00\">" +
                    "<Units>" + MetricUnits + "</Units><CgPoints><CgPoint name=\"P1\">200.5 100.25 10.75</CgPoint></CgPoints>" +
                    "<Alignments><Alignment name=\"A1\" length=\"0\" staStart=\"0\" createdBy=\"HexagonXml16\"><CoordGeom /></Alignment></Alignments>" +
                    "<HexagonLandXML xmlns=\"http://xml.hexagon.com/schema/HeXML-1.6\"><Point name=\"P1\"><PointCode code=\"TREE\"><Attribute name=\"Height\" value=\"12\" /></PointCode></Point></HexagonLandXML>" +
                    "</LandXML>");

                ImportsPointP1(path, context);
            }
        }

        [Fact]
        public void A_landxml_file_with_a_survey_without_features_imports_its_points()
        {
            using (var workspace = new TempWorkspace())
            {
                var context = Context(workspace);
                string path = Path.Combine(Folder(context), "survey.xml");
                // A Survey holding only a header and no features must not stop the points from
                // being imported.
                File.WriteAllText(path,
                    "<?xml version=\"1.0\"?><LandXML xmlns=\"http://www.landxml.org/schema/LandXML-1.2\" version=\"1.2\" date=\"2026-03-07\" time=\"14:00:00\">" +
                    "<Units>" + MetricUnits + "</Units><CgPoints><CgPoint name=\"P1\">200.5 100.25 10.75</CgPoint></CgPoints>" +
                    "<Survey><SurveyHeader name=\"S1\" /></Survey></LandXML>");

                ImportsPointP1(path, context);
            }
        }

        [Fact]
        public void A_hexml_15_file_with_an_unnamed_plan_feature_imports_its_points()
        {
            using (var workspace = new TempWorkspace())
            {
                var context = Context(workspace);
                // Its plan feature has no name.
                string path = WriteHeXml15(context, "<PlanFeature />");

                // The unnamed feature must neither fail the import nor drop P1.
                ImportsPointP1(path, context);
            }
        }

        /// <summary>Writes a LandXML 1.1 file with a point and <paramref name="content"/> after its points.</summary>
        internal static string WriteLandXml11(DataContext context, string content)
        {
            // Writes to survey11.xml, not survey.xml, under the LandXML 1.1 namespace and version.
            // The content is spliced in as raw text after the points.
            string path = Path.Combine(Folder(context), "survey11.xml");
            File.WriteAllText(path,
                "<?xml version=\"1.0\"?><LandXML xmlns=\"http://www.landxml.org/schema/LandXML-1.1\" version=\"1.1\" date=\"2026-03-07\" time=\"14:00:00\">" +
                "<Units>" + MetricUnits + "</Units><CgPoints><CgPoint name=\"P1\">200.5 100.25 10.75</CgPoint></CgPoints>" + content + "</LandXML>");
            return path;
        }

        [Fact]
        public void A_landxml_11_file_whose_application_names_no_author_is_imported()
        {
            using (var workspace = new TempWorkspace())
            {
                var context = Context(workspace);
                // The Application element has a name and a manufacturer but no author. Only a
                // missing exception is checked.
                string path = WriteLandXml11(context, "<Application name=\"Field\" manufacturer=\"Acme\" />");

                var result = new LandXmlDataImport().Import(path, context);

                Assert.Null(result.Exception);
            }
        }

        [Fact]
        public void A_landxml_point_whose_coordinates_are_parted_by_several_spaces_or_a_line_break_is_imported()
        {
            using (var workspace = new TempWorkspace())
            {
                var context = Context(workspace);
                // The numbers are split by two spaces and a line break. The check reads the
                // catalog rather than the CgPoint helper, which splits only on spaces.
                string path = WriteLandXml(context, MetricUnits, "<CgPoint name=\"P1\">200.5  100.25\n10.75</CgPoint>");

                ImportsPointP1(path, context);
            }
        }

        [Fact]
        public void A_landxml_11_file_with_a_survey_without_features_is_imported()
        {
            using (var workspace = new TempWorkspace())
            {
                var context = Context(workspace);
                // The same survey-without-features case as above, for a 1.1 file; only the absence
                // of an exception is checked.
                string path = WriteLandXml11(context, "<Survey><SurveyHeader name=\"S1\" /></Survey>");

                var result = new LandXmlDataImport().Import(path, context);

                Assert.Null(result.Exception);
            }
        }
    }
}
