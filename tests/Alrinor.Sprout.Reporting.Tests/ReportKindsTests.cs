/*
 * Tests that each report template renders HTML from project entities, and that it renders its
 * fixed layout when there is no data. DataKinds and EmptyKinds yield rows built by Kind. Each row
 * holds a template name, a function from the project's DataContext to the template parameters, and
 * the texts the HTML must contain. Both theories pass a row to ReportDirectoryTests.Generate. A
 * row passes when the output lacks "Razor Error" and contains every expected text. Put stores the
 * entities that a report looks up in the project rather than receiving directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Geomatics.Contracts.Math;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Features;
using Xunit;
using F = Alrinor.Sprout.Reporting.ReportFactory;

namespace Alrinor.Sprout.Reporting.Tests
{
    public class ReportKindsTests
    {
        /// <summary>
        /// One default UnitSettings instance, shared by every row whose template or factory method
        /// takes unit settings.
        /// </summary>
        private static readonly UnitSettings Units = new UnitSettings();

        // The reports that the tests generate: each a package named after its template class (081 ships the
        // packages of the whole reports; the test writes those of the sections).
        internal static readonly string[] Packages = DataKinds().Concat(EmptyKinds()).Select(k => (string)k[0]).Distinct().ToArray();

        // One row per report kind: its template, the parameters built from a few entities of the project, and
        // texts that the report shows of them.
        public static IEnumerable<object[]> DataKinds()
        {
            // The expected text is the baseline length: sqrt(3² + 4² + 12²) = sqrt(9 + 16 + 144) =
            // sqrt(169) = 13, shown with one decimal.
            yield return Kind("ReportSectionGNSSBaselines", c => P("GNSSBaselines", new IGNSSBaseline[] { new GNSSBaseline { DX = 3, DY = 4, DZ = 12 } }), "13.0");
            yield return Kind("ReportSectionArea", c => P("Additional", new Area { FeatureId = "Parcel 7" }), "Parcel 7");
            yield return Kind("SurfaceReport", c => F.GetSurfaceReportParameters(new ISurface[] { new Surface { FeatureId = "DTM 1" } }), "DTM 1");
            yield return Kind("ReportSectionTPSMeasurements", c => P("TPSMeasurements", new ITPSMeasurement[]
            {
                new TPSInstrumentMeasurement { Target = new TPSTarget { TechnicalPoint = Point("T7") }, SlopeDistance = 123.456 },
            }), "T7", "123.456");
            // Builds a code table with one group Trees that holds the point code OAK, so the
            // summary must show the code, its description and its group name.
            var oak = new Code("OAK", CodeKind.Point) { Description = "Oak tree" };
            var trees = new CodeGroup("Trees");
            trees.Codes.Add(oak);
            var codeTable = new CodeTable();
            codeTable.CodeGroups.Add(trees);
            yield return Kind("ReportSectionCodesSummary", c => P("codeTable", codeTable), "OAK", "Oak tree", "Trees");
            // The result holds one pair of two separate TechnicalPoint objects that share the id
            // B12. The report must show the Helmert shift components 10.25 and -3.5 as given.
            var shifted = new ShiftRotateScaleResult { TransformationParameters = new HelmertXYH { Shift = new Alrinor.Sprout.Math.Vector2D(10.25, -3.5), Scale = 1 } };
            shifted.TechnicalPoints.Add(Point("B12"), Point("B12"));
            yield return Kind("ShiftRotateScaleReport", c => F.GetShiftRotateScaleReportParameters(shifted), "B12", "Survey", "10.25", "-3.5");
            // The segment points K1 and K2 are passed with a Line named Kerb as their IParent.
            yield return Kind("ReportSectionLineOrAreaSegmentPoints",
                c => P("TechnicalPoints", new List<ITechnicalPoint> { Point("K1"), Point("K2") }, "IParent", new Line { FeatureId = "Kerb" }), "K1", "K2");
            yield return Kind("TransformationReport", c => F.GetTransformationReportParameters(
                new Transformation { Name = "Site fit" }, new TransformationSet { TransformationSetKind = TransformationSetKind.OneStep }, Units), "Site fit");
            yield return Kind("PointsReport", c => F.GetPointsReportParameters(new ITechnicalPoint[] { Point("P7") }), "P7", "<td>Survey</td>");
            // Statistics for one GPS satellite, number 5, on band L1, built as
            // GNSSObservationNumeration(1234, 1250).
            var kernel = new GNSSKernelResult
            {
                ObservationStatistic = new Dictionary<GNSSSatelliteId, Dictionary<FrequencyBand, GNSSObservationNumeration>>
                {
                    { new GNSSSatelliteId(SatelliteSystem.GPS, 5), new Dictionary<FrequencyBand, GNSSObservationNumeration> { { FrequencyBand.L1, new GNSSObservationNumeration(1234, 1250) } } },
                },
            };
            // The report must show 1234 in a cell, and 16 in a cell. The 16 is 1250 − 1234.
            yield return Kind("ReportSectionGNSSProcessingObservationStatistics", c => P("KernelResult", kernel), "<td>1234</td>", "<td>16</td>");
            var observation = new TPSSetsOfAnglesObservation { FaceOne = new TPSInstrumentMeasurement { Source = new TPSInstrumentSetup { TechnicalPoint = Point("STN4") } } };
            var set = new TPSSetsOfAngles();
            set.Observations.Add(observation);
            var setsOfAngles = new TPSSetsOfAnglesApplication();
            setsOfAngles.Sets.Add(set);
            yield return Kind("SetsOfAnglesReport", c => F.GetSetsOfAnglesReportParameters(new[] { setsOfAngles }), "STN4");
            var track = new GNSSTrack { AntennaInfo = new GNSSAntennaInfo { IGSName = "LEIAR20" }, InstrumentInfo = new GNSSInstrumentInfo { IGSName = "LEICA GS18" } };
            // The interval is stored in the project through Put before it is passed, and IsCompact
            // false is passed with it. The expected antenna and instrument names come from its
            // track.
            yield return Kind("ReportSectionGNSSIntervalMoving",
                c => P("Interval", Put(c, new GNSSInterval { Track = track, StartOfOccupation = new Alrinor.Sprout.Math.Units.GPSTime(2000, 3600), OccupationTime = TimeSpan.FromMinutes(30) }), "IsCompact", false), "LEIAR20", "LEICA GS18");
            // The adjustment parameters are null, so the section must still show the station and
            // its backsight and foresight from Traverse.
            yield return Kind("ReportSectionTraverseComputedBefore", c => P("Traverse", Traverse(c), "AdjustmentResult", null, "AdjustmentKernelResult", null), "TR1", "BS1", "FS1");
            yield return Kind("ReportSectionMvsProcessingDensePointCloud", c => P(
                "MvsResult", new MvsProcessingResult { Name = "Dense run 3", Parameter = new MvsProcessingParameter { NumberOfObservationsFilterThreshold = 3 } },
                "PerKeyPointData", null, "UnitSettings", Units), "Dense run 3");
            // A processing result whose parameters are missing shows dashes for them.
            yield return Kind("ReportSectionMvsProcessingDensePointCloud", c => P(
                "MvsResult", new MvsProcessingResult { Name = "Dense run 4" }, "PerKeyPointData", null, "UnitSettings", Units), "Dense run 4");
            // A traverse whose first station has no instrument setup still shows its last station.
            yield return Kind("ReportSectionTraverseComputedBefore", c => P("Traverse", OpenTraverse(c), "AdjustmentResult", null, "AdjustmentKernelResult", null), "TR1", "BS2", "FS1");
            // A TransformationSet whose projection has Mercator parameters and the name the report
            // must show.
            yield return Kind("ReportSectionProjectionMercator", c => P("TransformationSet",
                new TransformationSet { Projection = new Alrinor.Sprout.Dom.CoordinateSystems.Projections.Projection { Name = "World Mercator", ProjectionParam = new Alrinor.Sprout.Dom.CoordinateSystems.Projections.Mercator() } },
                "UnitSettings", Units), "World Mercator");
            // The map refers to the measured point only through EntityKey = measured.Id. The text
            // CP9 can therefore only come from the point stored in the project c, not from the
            // parameters.
            yield return Kind("ReportSectionComparisonMapPointList", c =>
            {
                var measured = Put(c, Point("CP9"));
                var map = new ComparisonMap { CutFillValues = new[] { -0.125 }, ColorRamps = new Dictionary<Alrinor.Sprout.Media.ColorMode, Alrinor.Sprout.Media.ColorRamp>() };
                map.Targets.Add(new ComparisonMapReference { EntityKey = measured.Id });
                return P("ComparisonMap", map);
            }, "CP9", "-0.125");
            var levelling = new LevelMeasureApplication { Name = "Bench run" };
            levelling.Measurements.Add(new LevelMeasurement { StaffReading = 1.2345 });
            // Assert.Contains matches a substring, so "1.23" passes whether the reading 1.2345 is
            // shown with two decimals or more.
            yield return Kind("ReportSectionLevelMeasureApplication", c => P("LevelMeasureApplication", levelling), "Bench run", "1.23");
            // Only the result is passed. The road element and stringline names sit on the
            // parameter of the application that owns the result, so both the point and the
            // application are stored in the project first.
            yield return Kind("ReportSectionRoadCrownSurveyResult", c =>
            {
                var surveyed = Put(c, Point("RC5"));
                var result = new RoadCrownSurveyResult { TechnicalPoint = surveyed };
                var application = new StakeoutApplication { Parameter = new StakeoutRoadCrownParameter { RoadElementName = "Main road", LeftStringlineName = "Edge L", RightStringlineName = "Edge R" } };
                application.Results.Add(result);
                Put(c, application);
                return P("Results", new PointSurveyResult[] { result }, "StakeoutSettings", new StakeoutSettings(), "UnitSettings", Units,
                    "InfrastructureSettings", c.InfrastructureSettings);
            }, "RC5", "Main road", "Edge L", "Edge R");
            // The registration runs inside the function, so it happens every time the parameters
            // are built, just before the factory call.
            yield return Kind("GNSSPlanningsReport", c =>
            {
                // As 074's DomainModule registers it when the program starts.
                Alrinor.Sprout.Workspace.SettingGovernor.Register<ServiceSettings>("user");
                return F.GetGNSSPlanningReportParameters(new IGNSSPlanning[] { new GNSSPlanning { Site = new Site { FeatureId = "Hill 3" } } }, Units);
            }, "Hill 3");
            // Each expected text spans the id cell and the height cell of one row, so the setups
            // must appear with 1.555 as given and 1.6 shown with three decimals as 1.600.
            yield return Kind("SetupReport", c => F.GetSetupReportParameters(new ITPSInstrumentSetup[]
            {
                new TPSInstrumentSetup { TechnicalPoint = Point("ST2"), InstrumentHeight = 1.555 },
                new TPSInstrumentSetup { TechnicalPoint = Point("ST1"), InstrumentHeight = 1.6 },
            }), "<td>ST2</td><td>1.555</td>", "<td>ST1</td><td>1.600</td>");
            // The single tolerance the section must show is the easting tolerance 0.025.
            yield return Kind("ReportSectionRoadApplicationResultsTolerances",
                c => P("StakeoutSettings", new StakeoutSettings { EastingTolerance = 0.025 }, "UnitSettings", Units), "0.025");
        }

        /// <summary>
        /// Wraps a new AbstractPoint with the given id in a TechnicalPoint. Each call gives a new
        /// object, even for an id used before.
        /// </summary>
        private static TechnicalPoint Point(string id) => new TechnicalPoint { AbstractPoint = new AbstractPoint(id) };

        // A traverse with one station TR1 (backsight BS1, foresight FS1), the station stored in the project.
        private static TPSTraverseApplication Traverse(DataContext context)
        {
            // The abstract point is stored before the technical point that refers to it, so the
            // project holds station TR1 as a whole. The backsight and foresight points are not
            // stored.
            var station = Point("TR1");
            Put(context, (AbstractPoint)station.AbstractPoint);
            Put(context, station);
            var traverse = new TPSTraverseApplication { Parameter = new TPSTraverseParameter() };
            traverse.TraverseSetups.Add(new TPSTraverseSetup
            {
                InstrumentSetup = new TPSInstrumentSetup { TechnicalPoint = station },
                Backsight = new TPSInstrumentMeasurement { Target = new TPSTarget { TechnicalPoint = Point("BS1") } },
                Foresight = new TPSInstrumentMeasurement { Target = new TPSTarget { TechnicalPoint = Point("FS1") } },
            });
            return traverse;
        }

        // A traverse whose first setup (backsight BS2) has no instrument setup, before the stored station TR1 of Traverse.
        private static TPSTraverseApplication OpenTraverse(DataContext context)
        {
            var traverse = Traverse(context);
            // Insert at index 0 makes the setup with no InstrumentSetup the first station. The TR1
            // setup from Traverse becomes the second one.
            traverse.TraverseSetups.Insert(0, new TPSTraverseSetup { Backsight = new TPSInstrumentMeasurement { Target = new TPSTarget { TechnicalPoint = Point("BS2") } } });
            return traverse;
        }

        // Stores the entity in the project of the report.
        private static T Put<T>(DataContext context, T entity) where T : class, Alrinor.Sprout.Model.IEntity
        {
            // The read-write unit is disposed by the using block before the entity is returned.
            using (var unit = context.Catalog.BeginReadWrite())
                unit.Put(entity);
            // Returns the same entity it was given, so a call can sit inside an expression, as in
            // the arguments of P.
            return entity;
        }

        /// <summary>
        /// The array order (name, parameter function, expected texts) matches the parameters of
        /// both theories. With params, a row may have no expected texts, and then only the "Razor
        /// Error" check applies.
        /// </summary>
        private static object[] Kind(string name, Func<DataContext, IDictionary<string, object>> parameters, params string[] expected)
        {
            return new object[] { name, parameters, expected };
        }

        /// <summary>
        /// Reads the arguments as alternating key and value, and allows null values. An odd count
        /// makes pairs[i + 1] run past the end. A non-string key throws on the cast, and a repeated
        /// key throws from Dictionary.Add.
        /// </summary>
        private static IDictionary<string, object> P(params object[] pairs)
        {
            var parameters = new Dictionary<string, object>();
            for (var i = 0; i < pairs.Length; i += 2)
                parameters.Add((string)pairs[i], pairs[i + 1]);
            return parameters;
        }

        [Theory]
        [MemberData(nameof(DataKinds))]
        public void ProducesEachReportKindFromTheEntitiesOfAProject(string name, Func<DataContext, IDictionary<string, object>> parameters, string[] expected)
        {
            // The row's function is handed to Generate, which supplies the DataContext it is
            // called with.
            var html = ReportDirectoryTests.Generate(name, parameters);
            Assert.DoesNotContain("Razor Error", html);
            foreach (var text in expected)
                Assert.Contains(text, html);
        }

        // The same report kinds with no data.
        public static IEnumerable<object[]> EmptyKinds()
        {
            yield return Kind("ReportSectionGNSSBaselines", c => P("GNSSBaselines", new IGNSSBaseline[0]), "AntennaHeight [m]</TH>");
            yield return Kind("ReportSectionTPSMeasurements", c => P("TPSMeasurements", new ITPSMeasurement[0]), "m&#176;&#176;m");
            yield return Kind("ReportSectionCodesSummary", c => P("codeTable", new CodeTable()), "CodesReport CodeName");
            yield return Kind("SetsOfAnglesReport", c => F.GetSetsOfAnglesReportParameters(new ITPSSetsOfAnglesApplication[0]), "fh-header");
            yield return Kind("GNSSPlanningsReport", c => F.GetGNSSPlanningReportParameters(new IGNSSPlanning[0], Units), "planning-details");
            yield return Kind("PointsReport", c => F.GetPointsReportParameters(new ITechnicalPoint[0]), "<td>Survey</td>");
            // Every argument of the traverse factory method is null.
            yield return Kind("TraverseReport", c => F.GetTraverseReportParameters(null, null, null), "class=\"traverse\"");
            yield return Kind("ReportSectionTraverseComputedBefore", c => P("Traverse", new TPSTraverseApplication { Parameter = new TPSTraverseParameter() },
                "AdjustmentResult", null, "AdjustmentKernelResult", null), "TraverseReport StartStation");
            yield return Kind("TransformationReport", c => F.GetTransformationReportParameters(null, null, Units), "TransformationReport Title");
            // No expected texts, so this row checks only that the section renders without "Razor
            // Error".
            yield return Kind("ReportSectionRoadCrownSurveyResult", c => P("Results", new PointSurveyResult[0], "StakeoutSettings", new StakeoutSettings(),
                "UnitSettings", Units, "InfrastructureSettings", c.InfrastructureSettings));
            yield return Kind("SurfaceReport", c => F.GetSurfaceReportParameters(new ISurface[0]), "class=\"title\"");
            yield return Kind("TPSObservationsReport", c => F.GetTPSObservationsReportParameters(new ITPSInstrumentSetup[0]), "class=\"title\"");
            yield return Kind("SetupReport", c => F.GetSetupReportParameters(new ITPSInstrumentSetup[0]), "fh-header");
            yield return Kind("LevelReport", c => F.GetLevelReportParameters(new IApplication[0]), "class=\"info\"");
            yield return Kind("LinesAreasReport", c => F.GetLinesAreasReportParameters(new ILine[0], new IArea[0]), "class=\"Lines\"", "class=\"Areas\"");
            // The expected text includes a \r\n line break, so the match depends on the exact line
            // ending in the output.
            yield return Kind("CutFillMapReport", c => F.GetCutFillMapReportParameters(new ICutFillMap[0]), "<div class=\"page\">\r\n<hr />");
            yield return Kind("GNSSBaselinesReport", c => F.GetGNSSBaselinesReportParameters(new IGNSSBaseline[0]), "class=\"print\"");
            yield return Kind("ShiftRotateScaleReport", c => F.GetShiftRotateScaleReportParameters(new ShiftRotateScaleResult()), "<td>Survey</td>");
            yield return Kind("ReportSectionLineOrAreaSegmentPoints", c => P("TechnicalPoints", new List<ITechnicalPoint>(), "IParent", new Line()), "<tbody>");
            // An empty GNSSKernelResult, with no expected texts, so only the absence of "Razor
            // Error" is checked.
            yield return Kind("ReportSectionGNSSProcessingObservationStatistics", c => P("KernelResult", new GNSSKernelResult()));
        }

        [Theory]
        [MemberData(nameof(EmptyKinds))]
        public void AReportWithNoDataShowsItsEmptyForm(string name, Func<DataContext, IDictionary<string, object>> parameters, string[] form)
        {
            // Uses the same checks as the data theory, with the expected texts read as the empty
            // form.
            var html = ReportDirectoryTests.Generate(name, parameters);
            Assert.DoesNotContain("Razor Error", html);
            foreach (var text in form)
                Assert.Contains(text, html);
        }
    }
}
