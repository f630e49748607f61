/*
 * Exports a TransformationSet holding a RectifiedSkewedOrthometric projection to a dc file,
 * imports that file back with ImportTransformationSet and compares every projection parameter.
 * ManagerConfiguration.IsDisabled is set first; because it is static, it stays set for the rest of
 * the process.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Data.Legacy.Export.TrimbleDC;
using Alrinor.Sprout.Data.Legacy.Import.TrimbleDC;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Workspace.Session;
using Xunit;
using TempWorkspace = Alrinor.Sprout.Operations.Tests.Workspace;

namespace Alrinor.Sprout.Data.Legacy.Tests
{
    public class TrimbleDcRsoExportTests
    {
        [Fact]
        public void A_dc_export_of_an_rso_system_reads_back()
        {
            ManagerConfiguration.IsDisabled = true;
            using (var workspace = new TempWorkspace())
            {
                var context = new DataContext(SessionManager.Instance.ActiveSession, workspace.Project, new ApplicationInformation("Sprout", "1.0", "Alrinor", "http://localhost"));
                string path = Path.Combine(Path.GetDirectoryName(context.DatabaseLocation), "rso.dc");
                // Every numeric parameter is non-zero, AngleKind is AtCenter and Rectify is true,
                // so a field lost or swapped on the way through the file would fail one of the
                // checks below.
                var rso = new RectifiedSkewedOrthometric { FalseE = 590476.87, FalseN = 442857.65, Phi0 = 0.0698131700797732, Lambda0 = 1.78896936398702, Angle = 0.9302, Scale = 0.99984, AngleKind = AngleKind.AtCenter, Rectify = true };
                var set = new TransformationSet
                {
                    Name = "Borneo RSO",
                    Ellipsoid = new Ellipsoid("Local") { SemiMajorAxis = 6377298.556, Flattening = 1.0 / 300.8017 },
                    Projection = new Projection { ProjectionParam = rso }
                };
                // The export must report data written before the import is attempted.
                Assert.True(new TrimbleDcDataExport().ExportTransformationSets(path, new[] { set }, context).HasDataExported);

                var sets = new List<ITransformationSet>();
                // ImportTransformationSet adds the sets it reads to the list passed in, and the
                // test expects exactly one.
                var result = new TrimbleDcDataImport().ImportTransformationSet(path, sets, context);

                Assert.Null(result.Exception);
                var read = Assert.IsType<RectifiedSkewedOrthometric>(sets.Single().Projection.ProjectionParam);
                // False eastings and northings are compared to the millimetre; angles and scale
                // are compared to nine decimal places.
                Assert.Equal(rso.FalseE, read.FalseE, 3);
                Assert.Equal(rso.FalseN, read.FalseN, 3);
                Assert.Equal(rso.Phi0, read.Phi0, 9);
                Assert.Equal(rso.Lambda0, read.Lambda0, 9);
                Assert.Equal(rso.Angle, read.Angle, 9);
                Assert.Equal(rso.Scale, read.Scale, 9);
                Assert.Equal(AngleKind.AtCenter, read.AngleKind);
                Assert.True(read.Rectify);
            }
        }
    }
}
