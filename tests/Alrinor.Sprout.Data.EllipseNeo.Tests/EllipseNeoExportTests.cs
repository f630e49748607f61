/*
 * Checks the export of a project's GNSS results. A helper builds a real session and a project
 * named Survey holding one point with the given role and a geocentric WGS84 position. It exports
 * the catalog into an empty output folder and passes the result and that folder to the test's
 * checks. The tests show that a converged PPP point produces a baseline file plus a project
 * information file, that a project without GNSS results writes nothing, and how point roles map to
 * the exported point class and subclass.
 */
using System;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Data.EllipseNeo.Base;
using Alrinor.Sprout.Data.EllipseNeo.Export;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Workspace.Project;
using Xunit;
using TempWorkspace = Alrinor.Sprout.Workspace.Tests.Workspace;

namespace Alrinor.Sprout.Data.EllipseNeo.Tests
{
    public class EllipseNeoExportTests
    {
        /// <summary>Exports a project holding the point; hands the result and the output folder to the check.</summary>
        private static void Export(PointRole role, Action<ExportResult, string> check)
        {
            using (var workspace = new TempWorkspace())
            {
                var session = workspace.Open();
                var reference = session.ProjectManager.Create(new ProjectMetadata { Name = "Survey" }, StorageReference.CreateFromFilename(workspace.File("Survey.db")));
                var project = session.OpenAndActivate(reference);
                var point = new TechnicalPoint
                {
                    AbstractPoint = new AbstractPoint("PPP1"),
                    PointRole = role,
                    Position = new Dom.Position(CoordinateReferenceSystem.WGS84Cartesian, 4300000.123, 600000.456, 4650000.789),
                };
                // The abstract point is stored before, and alongside, the technical point that
                // refers to it.
                using (var unit = project.Catalog.BeginReadWrite())
                {
                    unit.Put((AbstractPoint)point.AbstractPoint);
                    unit.Put(point);
                }

                // The audit entry goes to the operation history, which part 030 provides (not built).
                var context = new DataContext(session, project, new ApplicationInformation("Sprout", "1.0", "Alrinor", "http://localhost")) { CreateExportAuditLogEntry = false };
                // The folder is created empty, so any file found in it afterwards came from the
                // export.
                string folder = Directory.CreateDirectory(workspace.File("out")).FullName;

                // No file name is passed; the exporter names its files itself, as the file name
                // constants used in the checks show.
                check(new EllipseNeoDataExport().ExportCatalog(null, folder, context), folder);
            }
        }

        [Fact]
        public void A_PPP_point_is_written_to_the_baseline_file_and_listed_in_the_project_information()
        {
            Export(PointRole.GNSSPhaseMeasuredPPPConverged, (result, folder) =>
            {
                Assert.Null(result.Exception);
                Assert.True(result.HasDataExported);
                Assert.Contains("PPP1", File.ReadAllText(Path.Combine(folder, EllipseNeoFile.BaselineFile)));
                var info = File.ReadAllLines(Path.Combine(folder, EllipseNeoFile.DefaultProjectFileName));
                // The second line of the information file starts with the project's name.
                Assert.StartsWith("Survey", info[1]);
                // The line right after the Exported files: heading names the baseline file.
                Assert.Equal(EllipseNeoFile.BaselineFile, info.SkipWhile(l => l != "Exported files:").ElementAt(1));
            });
        }

        [Fact]
        public void A_project_without_GNSS_results_gives_no_files()
        {
            Export(PointRole.TPSMeasured, (result, folder) =>
            {
                Assert.Null(result.Exception);
                Assert.False(result.HasDataExported);
                // A TPS-measured point is the only point here, so neither a baseline file nor an
                // information file is written.
                Assert.Empty(Directory.GetFiles(folder));
            });
        }

        /// <summary>
        /// A plain Control role becomes an estimated point with no subclass, while ControlFixed1D
        /// becomes a control point fixed in height only.
        /// </summary>
        [Theory]
        [InlineData(PointRole.GNSSPhaseMeasuredRTK, PointClass.MeasuredPoint, PointSubClass.PhaseFixedSolution)]
        [InlineData(PointRole.GNSSFloatMeasuredPP, PointClass.MeasuredPoint, PointSubClass.PhaseFloatSolution)]
        [InlineData(PointRole.SPP, PointClass.SinglePoint, PointSubClass.CodeSolution)]
        [InlineData(PointRole.ControlFixed1D, PointClass.ControlPoint, PointSubClass.FixedInHeightOnly)]
        [InlineData(PointRole.AdjustedLeastSquare1D, PointClass.AdjustedPoint, PointSubClass.MOVE3HeightOnly)]
        [InlineData(PointRole.Control, PointClass.EstimatedPoint, PointSubClass.NoSubClass)]
        public void A_point_role_is_written_as_its_class_and_subclass(PointRole role, PointClass pointClass, PointSubClass subClass)
        {
            Assert.Equal(pointClass, EllipseNeoConversion.ToPointClass(role));
            Assert.Equal(subClass, EllipseNeoConversion.ToPointSubClass(role));
        }
    }
}
