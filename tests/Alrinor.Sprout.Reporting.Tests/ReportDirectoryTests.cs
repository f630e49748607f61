/*
 * Runs report generation end to end against one process-wide ReportDirectory. Start writes small
 * report packages (a template plus metadata XML) into a temp folder and points
 * ReportingConfiguration at it and at the installed reports under the code base. It then
 * initializes the directory and waits for discovery. Generate creates a temporary workspace and
 * project and builds a DataContext of lazy lookups on them. It then renders a named report into
 * memory and reads it back as UTF-8.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Xunit;
using TempWorkspace = Alrinor.Sprout.Workspace.Tests.Workspace;

namespace Alrinor.Sprout.Reporting.Tests
{
    public class ReportDirectoryTests
    {
        /// <summary>
        /// XML namespace written into every package's metadata, including the broken one.
        /// </summary>
        private const string Ns = "http://alrinor-geosystems.com/sprout/schema/reportmetadata-1.0";

        // The report directory is one instance per process: it is started once, over a folder of
        // report packages that the tests write.
        private static readonly Lazy<ReportDirectory> Directory = new Lazy<ReportDirectory>(Start);

        private static ReportDirectory Start()
        {
            // A new GUID-named folder per process keeps the packages of separate runs apart.
            var folder = Path.Combine(Path.GetTempPath(), "reports-" + Guid.NewGuid().ToString("N"));
            var reports = Path.Combine(folder, "reports");
            System.IO.Directory.CreateDirectory(reports);
            // Packages whose metadata is as old as the build use the precompiled template classes.
            var shipped = new DateTime(2000, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // Each section package declares the parameters that its test supplies; the Required
            // flags are what CanGenerateReport checks.
            WritePackage(reports, "ReportSectionLayers", "CodeTableReport", shipped, "<Parameter Name=\"Layers\" Type=\"IEnumerable`1\" Required=\"true\" />");
            WritePackage(reports, "ProjectInformation", "ProjectInformation", shipped, string.Empty);
            WritePackage(reports, "ReportSectionPoint3Table", "PointsReport", shipped, "<Parameter Name=\"Points\" Required=\"true\" />");
            WritePackage(reports, "ReportSectionLocalGridPointsWithQualityInformation", "PointsReport", shipped,
                "<Parameter Name=\"Points\" Required=\"true\" /><Parameter Name=\"UnitSettings\" Required=\"true\" />");
            WritePackage(reports, "ReportSectionWGS84PointsWithQualityInformation", "PointsReport", shipped,
                "<Parameter Name=\"Points\" Required=\"true\" /><Parameter Name=\"UnitSettings\" Required=\"true\" />");
            WritePackage(reports, "ReportSectionStakeoutTolerances", "StakeoutPointsReport", shipped,
                "<Parameter Name=\"Source\" Required=\"true\" /><Parameter Name=\"StakeoutSettings\" Required=\"true\" /><Parameter Name=\"UnitSettings\" Required=\"true\" />");
            WritePackage(reports, "ReportSectionFlightGeneral", "FlightReport", shipped,
                "<Parameter Name=\"FlightInformation\" Required=\"true\" /><Parameter Name=\"Description\" Required=\"true\" />" +
                "<Parameter Name=\"GnssIntervals\" Required=\"true\" /><Parameter Name=\"NumberOfEvents\" Required=\"true\" />");
            // The report kinds that 081 ships no package for (its section templates) get one here.
            var installed = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "reports");
            // Writes a package only for kinds whose metadata file is missing from the installed
            // reports folder, using the kind as both name and category.
            foreach (var kind in ReportKindsTests.Packages.Where(k => !File.Exists(Path.Combine(installed, k + ".xml"))))
                WritePackage(reports, kind, kind, shipped, string.Empty);
            // Priority must be an integer (report.xsd).
            File.WriteAllText(Path.Combine(reports, "Broken.cshtml"), "<p>broken</p>");
            // Every other field is valid, so the non-integer Priority alone keeps Broken out of
            // the directory.
            File.WriteAllText(Path.Combine(reports, "Broken.xml"),
                "<ReportMetadata xmlns=\"" + Ns + "\"><Name>Broken</Name><Category>PointsReport</Category><Priority>high</Priority></ReportMetadata>");

            // Both the user and shared data paths point at the temp folder, so the packages
            // written above are what discovery finds there.
            ReportingConfiguration.UserDataPath = folder;
            ReportingConfiguration.SharedDataPath = folder;
            // The installed report packages and included templates are in <code base>/reports (081 ships them).
            ReportingConfiguration.CodeBase = AppDomain.CurrentDomain.BaseDirectory;
            ReportingConfiguration.ReportsDirectory = "reports";

            var directory = ReportDirectory.Instance;
            directory.Initialize();
            // Discovery runs in the background; wait for it, then discover once more in this thread
            // so that the precompiled templates are registered before a report is generated.
            for (var i = 0; i < 200 && directory.Reports.Count() < 3; i++)
                Thread.Sleep(50);
            // The loop stops once at least three reports are listed or after about ten seconds.
            // The extra half second lets the background pass finish before RediscoverReports runs.
            Thread.Sleep(500);
            directory.RediscoverReports();
            return directory;
        }

        /// <summary>
        /// Writes name.cshtml holding a paragraph with the name, and name.xml with the name,
        /// category, priority 1 and the given parameter XML inserted as is. It then stamps both
        /// files with the given time. For example, "ProjectInformation" gives
        /// ProjectInformation.cshtml containing &lt;p&gt;ProjectInformation&lt;/p&gt;.
        /// </summary>
        internal static void WritePackage(string folder, string name, string category, DateTime time, string parameters)
        {
            var template = Path.Combine(folder, name + ".cshtml");
            var metadata = Path.Combine(folder, name + ".xml");
            File.WriteAllText(template, "<p>" + name + "</p>");
            File.WriteAllText(metadata,
                "<ReportMetadata xmlns=\"" + Ns + "\"><Name>" + name + "</Name><Category>" + category + "</Category>" +
                "<Priority>1</Priority><Parameters>" + parameters + "</Parameters></ReportMetadata>");
            // Set after writing, since WriteAllText leaves the files with the current time.
            File.SetLastWriteTimeUtc(template, time);
            File.SetLastWriteTimeUtc(metadata, time);
        }

        /// <summary>
        /// Fails the test if the name was not discovered; otherwise the report is written to memory
        /// and decoded as UTF-8.
        /// </summary>
        private static string Generate(DataContext context, string name, IDictionary<string, object> parameters)
        {
            Assert.True(Directory.Value.TryGetReportDescription(name, out var description));
            using (var output = new MemoryStream())
            {
                Directory.Value.GenerateReport(description, context, output, parameters);
                return Encoding.UTF8.GetString(output.ToArray());
            }
        }

        /// <summary>
        /// Shorthand that lets each DataContext argument infer its type from the lambda.
        /// </summary>
        private static Lazy<T> Lazy<T>(Func<T> value) => new Lazy<T>(value);

        // Generates a report over a project that the test creates in a temp workspace.
        private static string Generate(string name, IDictionary<string, object> parameters, string projectName = "Survey")
        {
            return Generate(name, context => parameters, projectName);
        }

        /// <summary>
        /// The parameters function runs while the project is open, so it can store entities or read
        /// project providers. The workspace is disposed after rendering.
        /// </summary>
        internal static string Generate(string name, Func<DataContext, IDictionary<string, object>> parameters, string projectName = "Survey")
        {
            using (var workspace = new TempWorkspace())
            {
                var session = workspace.Open();
                // The project file goes into the workspace folder under the project name, and the
                // project is then opened and made active.
                var reference = session.ProjectManager.Create(new ProjectMetadata { Name = projectName }, StorageReference.CreateFromFilename(workspace.File(projectName + ".db")));
                var project = session.OpenAndActivate(reference);
                // Every member is a Lazy lookup, so a project service is fetched only when a
                // report asks for it. The ApplicationInformation name and version are what the
                // ProjectInformation report prints.
                var context = new DataContext(
                    Lazy(() => session), Lazy<IPersistenceCatalog>(() => project.Catalog), Lazy<IQueryCache>(() => project.QueryCache), Lazy(() => project.Resolver),
                    Lazy(() => project.CodeLookupTable), Lazy(() => project.CodeInfoFactory), Lazy(() => project.NameBuilder),
                    Lazy(() => project.RepresentationProvider), Lazy(() => project.LayerFactory), Lazy(() => project.LevelSettings.Current),
                    Lazy(() => project.ShapeStyleFactory), Lazy(() => project.TransformationSetProvider), Lazy(() => project.OrdinateProvider),
                    Lazy(() => project.PredefinedLayers), Lazy(() => project.PredefinedOverlays), Lazy(() => project.StakeoutSettings.Current),
                    Lazy(() => project.TPSSettings.Current), Lazy(() => project.GNSSSettings.Current), Lazy(() => project.ProjectSettings.Current),
                    Lazy(() => project.AdjustmentSettings.Current), Lazy(() => project.InfrastructureSettings.Current), Lazy(() => project.CutFillMapSettings.Current),
                    Lazy(() => project.CogoSettings.Current), Lazy(() => project.ProjectMetadata),
                    new ApplicationInformation("Sprout", "1.0", "Alrinor", "http://localhost"));
                // The parameters function is called here, after the context exists and before the
                // report is rendered.
                return Generate(context, name, parameters(context));
            }
        }

        [Fact]
        public void FindsReportPackagesAndRefusesInvalidMetadata()
        {
            var directory = Directory.Value;

            // Start gives this package a required Layers parameter and lists it under its
            // category.
            Assert.True(directory.TryGetReportDescription("ReportSectionLayers", out var layers));
            Assert.Equal("CodeTableReport", layers.Category);
            Assert.True(layers.Parameters.Single(p => p.Name == "Layers").Required);
            Assert.True(directory.TryGetReportDescriptions("CodeTableReport", out var byCategory));
            Assert.Contains(layers, byCategory);

            // A required parameter missing: the report can't be generated.
            Assert.False(directory.CanGenerateReport("ReportSectionLayers", new Dictionary<string, object>()));
            // Generating anyway throws ArgumentException instead of rendering without the
            // parameter.
            Assert.Throws<ArgumentException>(() => Generate("ReportSectionLayers", new Dictionary<string, object>()));

            // Metadata that report.xsd refuses is not discovered.
            Assert.False(directory.TryGetReportDescription("Broken", out _));
        }

        [Fact]
        public void BuildsStakeoutReportParametersFromDomObjects()
        {
            var directory = Directory.Value;
            var points = new[] { new TechnicalPoint { AbstractPoint = new AbstractPoint("S1") } };
            var stakeoutSettings = new StakeoutSettings { EastingTolerance = 0.025, HorizontalDistanceTolerance = 0.05 };
            var unitSettings = new UnitSettings();

            // True because the builder supplies all three parameters that the package marks as
            // required.
            Assert.True(ReportFactory.CanGenerateStakedPointsReport("ReportSectionStakeoutTolerances", points, stakeoutSettings, unitSettings));

            var html = Generate("ReportSectionStakeoutTolerances",
                ReportFactory.GetStakedPointsReportParameters(points, stakeoutSettings, unitSettings));
            // The tolerances are printed with three decimals: 0.025 stays 0.025 and 0.05 becomes
            // 0.050.
            Assert.Contains("0.025", html);
            Assert.Contains("0.050", html);
        }

        [Fact]
        public void RendersLayersOfTheProjectToHtml()
        {
            var layer = new Layer { Name = "Boundaries" };

            // One layer gives one row with its name in a cell; an empty array still renders the
            // table, with an empty tbody.
            var html = Generate("ReportSectionLayers",
                new Dictionary<string, object> { { "Layers", new ILayer[] { layer } } });
            Assert.Contains("<td>Boundaries</td>", html);
            Assert.DoesNotContain("Razor Error", html);

            // With no layers the report shows its empty table.
            var empty = Generate("ReportSectionLayers",
                new Dictionary<string, object> { { "Layers", new ILayer[0] } });
            Assert.Contains("<tbody></tbody>", empty);
        }

        [Fact]
        public void RendersTheProjectInformationOfAProject()
        {
            // The project name passed to Generate is what the report shows.
            var html = Generate("ProjectInformation", new Dictionary<string, object>(), "Bridge survey");
            Assert.Contains("<td>Bridge survey</td>", html);
            Assert.Contains("<td>Sprout 1.0</td>", html);
        }

        [Fact]
        public void ShowsEachLayerInItsStrokeColour()
        {
            // An RGB of 255, 128, 0 becomes the hex colour FF8000 in the layer's inline style.
            var layer = new Layer { Name = "Pipes", Style = new FeatureStyle { StrokeColor = Alrinor.Sprout.Media.Color.FromRgb(255, 128, 0) } };

            var html = Generate("ReportSectionLayers",
                new Dictionary<string, object> { { "Layers", new ILayer[] { layer } } });
            Assert.Contains("background-color:#FF8000\"", html);
        }

        [Fact]
        public void WritesEveryReportOfAListIntoOneStream()
        {
            var parameters = new Dictionary<string, object> { { "Layers", new ILayer[] { new Layer { Name = "Boundaries" } } } };
            string html = null;
            // The list is generated inside the parameters function so that it can use Generate's
            // context. The ProjectInformation report that Generate then renders is discarded.
            Generate("ProjectInformation", context =>
            {
                Assert.True(Directory.Value.TryGetReportDescription("ProjectInformation", out var information));
                Assert.True(Directory.Value.TryGetReportDescription("ReportSectionLayers", out var layers));
                using (var output = new MemoryStream())
                {
                    // Both descriptions render into the same stream from one parameter dictionary.
                    Directory.Value.GenerateReport(new[] { information, layers }, context, output, parameters);
                    html = Encoding.UTF8.GetString(output.ToArray());
                }
                return parameters;
            }, "Bridge survey");

            Assert.DoesNotContain("Razor Error", html);
            Assert.Contains("<td>Bridge survey</td>", html);
            Assert.Contains("<td>Boundaries</td>", html);
        }

        [Fact]
        public void RendersPointTablesOfTheNewlyBuiltReports()
        {
            var point = new TechnicalPoint { AbstractPoint = new AbstractPoint("P100") };
            var units = new UnitSettings();

            // The plain table takes IPoint3 values. The quality sections take
            // ExtendedTechnicalPoint wrappers, which need the context's ordinate and
            // transformation providers and so are built inside the parameters function.
            var table = Generate("ReportSectionPoint3Table", new Dictionary<string, object> { { "Points", new IPoint3[] { point } } });
            var localGrid = Generate("ReportSectionLocalGridPointsWithQualityInformation", context => new Dictionary<string, object>
            {
                { "Points", new[] { new ExtendedTechnicalPoint(point, context.OrdinateProvider, context.TransformationSetProvider) } },
                { "UnitSettings", units },
            });
            var wgs84 = Generate("ReportSectionWGS84PointsWithQualityInformation", context => new Dictionary<string, object>
            {
                { "Points", new[] { new ExtendedTechnicalPoint(point, context.OrdinateProvider, context.TransformationSetProvider) } },
                { "UnitSettings", units },
            });

            foreach (var html in new[] { table, localGrid, wgs84 })
            {
                Assert.DoesNotContain("Razor Error", html);
                Assert.Contains("P100", html);
            }

            // The flight section gets values of mixed types: an empty list, a string and two
            // integers.
            var flight = Generate("ReportSectionFlightGeneral", new Dictionary<string, object>
            {
                { "FlightInformation", new List<object>() }, { "Description", "Flight P100" }, { "GnssIntervals", 2 }, { "NumberOfEvents", 5 },
            });
            Assert.DoesNotContain("Razor Error", flight);
            Assert.Contains("Flight P100", flight);
        }

        [Fact]
        public void ArchivesARenderedReport()
        {
            // A fresh folder holds both the rendered file and the archive target.
            var folder = Path.Combine(Path.GetTempPath(), "archive-" + Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(folder);
            var rendered = Path.Combine(folder, "rendered.html");
            File.WriteAllText(rendered, Generate("ProjectInformation", new Dictionary<string, object>(), "Bridge survey"));

            // The archiver targets Bridge.htm in that folder and records the template name.
            // Archive writes the rendered content to the target and returns where it went.
            var archiver = ReportArchiverFactory.CreateReportArchiver(new Uri(Path.Combine(folder, "Bridge.htm")), "ProjectInformation");
            var result = archiver.Archive(new Uri(rendered));

            // The result gives the target's file name and folder separately, along with the
            // template.
            Assert.Equal("Bridge.htm", result.FileName);
            Assert.Equal(folder, result.Path);
            Assert.Equal("ProjectInformation", result.Template);
            Assert.Contains("<td>Bridge survey</td>", File.ReadAllText(Path.Combine(result.Path, result.FileName)));
            // The project history keeps the result as bytes (ReportResult.CreateAuditLogEntry); they read back equal.
            Assert.Equal(result, result.ToByteArray().FromByteArray<ReportResult>());

            // A report that is not there is not archived.
            Assert.Null(archiver.Archive(new Uri(Path.Combine(folder, "missing.html"))));
        }
    }
}
