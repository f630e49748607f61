/*
 * Writes a two-line TDS raw file into a temporary workspace, imports it and checks the single
 * technical point that is stored. The point's coordinates are converted from the file's units, and
 * its description is turned into a code.
 */
using System.IO;
using System.Linq;
using Alrinor.Sprout.Data.Legacy.Import.TDS;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Workspace.Session;
using Xunit;
using TempWorkspace = Alrinor.Sprout.Operations.Tests.Workspace;

namespace Alrinor.Sprout.Data.Legacy.Tests
{
    public class TdsImportTests
    {
        [Fact]
        public void A_stored_point_of_a_tds_raw_file_is_imported_in_the_units_of_its_mode_setup()
        {
            using (var workspace = new TempWorkspace())
            {
                var context = new DataContext(SessionManager.Instance.ActiveSession, workspace.Project, new ApplicationInformation("Sprout", "1.0", "Alrinor", "http://localhost"));
                string path = Path.Combine(Path.GetDirectoryName(context.DatabaseLocation), "job.raw");
                // The mode setup in degrees and feet (UN0), then a stored point.
                File.WriteAllLines(path, new[] { "03,AU0,UN0", "52,PNP1,N 1000,E 2000,EL10,--Fence" });

                // The 03 record comes before the 52 record, so its units apply to the stored point
                // that follows it.
                var result = new TdsDataImport().Import(path, context);

                Assert.Null(result.Exception);
                Assert.True(result.HasDataImported);
                using (var unit = context.Catalog.BeginRead())
                {
                    var point = unit.Get<TechnicalPoint>().Single();
                    // The PN field PNP1 gives the point id P1.
                    Assert.Equal("P1", point.PointId());
                    // Feet are converted to metres by 0.3048: N 1000 becomes X 304.8, E 2000
                    // becomes Y 609.6 and EL10 becomes Z 3.048. So X holds the northing and Y the
                    // easting.
                    Assert.Equal(304.8, point.Position.X, 6);
                    Assert.Equal(609.6, point.Position.Y, 6);
                    Assert.Equal(3.048, point.Position.Z, 6);
                    // By default a description becomes the point's code.
                    Assert.Equal("Fence", point.AbstractPoint.CodeInstances.Single().CodeId);
                }
            }
        }
    }
}
