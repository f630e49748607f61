/*
 * Stores three points with different roles in a new project and renders the points report twice.
 * The first run uses the shipped PointsReport template. The second uses a user package whose
 * template includes the ReportSectionPoint3Table section, passing its Source parameter on as
 * Points. Both outputs must contain each point name and its three coordinates with three decimals.
 */
using System;
using System.IO;
using Alrinor.Sprout.Dom;
using Xunit;

namespace Alrinor.Sprout.Reporting.Tests
{
    public class PointsReportTests
    {
        // The points report of measured points stored in the project lists their names and grid coordinates,
        // through the shipped template and through a template that the user changed (compiled when it runs).
        [Fact]
        public void ThePointsReportOfMeasuredPointsShowsTheirNamesAndCoordinates()
        {
            var shipped = Generate("PointsReport");
            // The user package goes into the reports folder under the UserDataPath that
            // ReportDirectoryTests set. Stamping it with the current time keeps it off the
            // precompiled class, so its template is compiled.
            var reports = Path.Combine(ReportingConfiguration.UserDataPath, "reports");
            ReportDirectoryTests.WritePackage(reports, "SurveyPointsReport", "PointsReport", DateTime.UtcNow, "<Parameter Name=\"Source\" />");
            File.WriteAllText(Path.Combine(reports, "SurveyPointsReport.cshtml"),
                "<h1>Survey points</h1>\n@Include(\"ReportSectionPoint3Table\", Model.WithParameters(new { Points = Model.DynamicParameters.Source }))");
            // Needed so the directory picks up the package written after it started.
            ReportDirectory.Instance.RediscoverReports();
            var changed = Generate("SurveyPointsReport");

            foreach (var html in new[] { shipped, changed })
            {
                Assert.DoesNotContain("Razor Error", html);
                foreach (var text in new[] { "HA1", "5000.000", "1000.000", "250.000", "HA2", "5012.345", "1023.456", "251.250", "HA3", "4987.650", "1040.100", "249.875" })
                    Assert.Contains(text, html);
            }
        }

        private static string Generate(string report) => ReportDirectoryTests.Generate(report, context =>
        {
            // Point takes northing before easting, so HA2 appears as 5012.345 and 1023.456 in the
            // output.
            var points = new ITechnicalPoint[]
            {
                Point("HA1", 5000.000, 1000.000, 250.000, PointRole.TPSMeasured),
                Point("HA2", 5012.345, 1023.456, 251.250, PointRole.GNSSMeasuredRTK),
                Point("HA3", 4987.650, 1040.100, 249.875, PointRole.Control),
            };
            // Each point's AbstractPoint is stored along with the TechnicalPoint itself, in one
            // read-write unit that is disposed before the parameters are built.
            using (var unit = context.Catalog.BeginReadWrite())
                foreach (TechnicalPoint point in points)
                {
                    unit.Put((AbstractPoint)point.AbstractPoint);
                    unit.Put(point);
                }
            // The parameters are built from the same point objects that were stored.
            return ReportFactory.GetPointsReportParameters(points);
        });

        private static TechnicalPoint Point(string name, double northing, double easting, double height, PointRole role) => new TechnicalPoint
        {
            AbstractPoint = new AbstractPoint(name),
            Position = new Position(CoordinateReferenceSystem.LocalGrid, northing, easting, height),
            PointRole = role,
            DataSource = new DataSource { Name = "Survey", DataFormat = "Ascii" },
        };
    }
}
