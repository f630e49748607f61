using System.IO;
using System.Linq;
using System.Text;
using Alrinor.Sprout.Data.NilimXml.Import;
using Alrinor.Sprout.Data.NilimXml.Import.Version40;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Workspace.Project;
using Xunit;
using Alrinor.Sprout.Workspace.Session;
using TempWorkspace = Alrinor.Sprout.Operations.Tests.Workspace;

namespace Alrinor.Sprout.Data.NilimXml.Tests
{
    public class NilimXmlImportTests
    {
        // A TS form control 4.0 document: one plane-rectangular CRS (zone IX, JGD2000) and its
        // control point and bench mark; the version is told by the target point kinds of an element ending in data.
        private const string Sample =
            "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n" +
            "<TSFormControlData xmlns=\"http://www.nilim.go.jp/ts/main/TSFormControl-4.0\" xmlns:gm=\"http://www.nilim.go.jp/ts/main/RoadGM\">\n" +
            "  <CRSs>\n" +
            "    <CRS CRSName=\"C9\">\n" +
            "      <gm:GeodeticDatum>JGD2000</gm:GeodeticDatum>\n" +
            "      <gm:HorizontalCoordinateSystem>9(X,Y)</gm:HorizontalCoordinateSystem>\n" +
            "      <gm:VerticalCoordinateSystem>H</gm:VerticalCoordinateSystem>\n" +
            "    </CRS>\n" +
            "  </CRSs>\n" +
            "  <ControlPoints refCRS=\"C9\">\n" +
            "    <ControlPoint name=\"CP1\" x=\"-35000.125\" y=\"12000.5\" E=\"25.25\" note=\"pillar\" />\n" +
            "    <BenchMark name=\"BM1\" E=\"24.5\" />\n" +
            "  </ControlPoints>\n" +
            "  <x:targetdata xmlns:x=\"urn:version\" kind=\"Inner Outer\" />\n" +
            "</TSFormControlData>\n";

        [Fact]
        public void Control_points_and_bench_marks_of_a_4_0_file_are_imported_as_control_points()
        {
            // No predefined folders: the ellipsoid and projection managers start empty.
            ManagerConfiguration.IsDisabled = true;
            using (var workspace = new TempWorkspace())
            {
                var project = workspace.Project;
                var context = new DataContext(SessionManager.Instance.ActiveSession, project, new ApplicationInformation("Sprout", "1.0", "Alrinor", "http://localhost"));
                string path = Path.Combine(Path.GetDirectoryName(context.DatabaseLocation), "road.xml");
                File.WriteAllText(path, Sample, Encoding.UTF8);

                // As the program's import runs it: the format's importer, which then writes the audit log entry.
                var result = new NilimXmlDataImport().Import(path, context);

                Assert.Null(result.Exception);
                Assert.True(result.HasDataImported);
                using (var unit = project.Catalog.BeginRead())
                {
                    var points = unit.Get<TechnicalPoint>().ToDictionary(p => p.AbstractPoint.PointId);
                    Assert.Equal(PointRole.Control, points["CP1"].PointRole);
                    Assert.Equal(-35000.125, points["CP1"].Position.X);
                    Assert.Equal(25.25, points["CP1"].Position.Z);
                    Assert.Equal("pillar", points["CP1"].Info.Note);
                    Assert.Equal(DimensionKind.Z, points["BM1"].Position.GetDimension());
                }
            }
        }

        [Fact]
        public void Missing_ordinates_give_the_dimension()
        {
            Assert.Equal(DimensionKind.XYZ, NilimXmlFileImport.GetDimensionKind(1, 2, 3));
            Assert.Equal(DimensionKind.XY, NilimXmlFileImport.GetDimensionKind(1, 2, double.NaN));
            Assert.Equal(DimensionKind.Z, NilimXmlFileImport.GetDimensionKind(double.NaN, double.NaN, 3));
            Assert.Equal(DimensionKind.Undefined, NilimXmlFileImport.GetDimensionKind(double.NaN, 2, double.NaN));
        }

        [Fact]
        public void The_version_is_told_by_the_target_point_kinds_of_an_element_ending_in_data()
        {
            VersionInfo version;
            Assert.True(NilimXmlFileImport.TryGetVersion(new MemoryStream(Encoding.UTF8.GetBytes("<root><targetdata kind=\"Inner Outer\" /></root>")), out version));
            Assert.Equal(NilimXmlFileImport.TSFormControlDataVersion40, version);
            Assert.True(NilimXmlFileImport.TryGetVersion(new MemoryStream(Encoding.UTF8.GetBytes("<root><targetdata kind=\"Center-of-line\" /></root>")), out version));
            Assert.Equal(NilimXmlFileImport.TSFormControlDataVersion41, version);
        }
    }
}
