/*
 * Writes an SBG localization file with only its map projection set and imports it into a temporary
 * workspace as a TransformationSet. It then exports the catalog to a second file and reads that
 * file back. Together these cover both directions of the mapping between the file's projection
 * record and the catalog's projection and ellipsoid objects. ManagerConfiguration.IsDisabled is a
 * static setting, so it stays set for any later test in the same process.
 */
using System.IO;
using System.Linq;
using Alrinor.Sprout.Data.Legacy.Export.SBG;
using Alrinor.Sprout.Data.Legacy.Import.SBG;
using Alrinor.Sprout.Data.Legacy.Models.SBG;
using Alrinor.Sprout.Data.Legacy.Models.SBG.Enums;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Workspace.Session;
using Xunit;
using TempWorkspace = Alrinor.Sprout.Operations.Tests.Workspace;

namespace Alrinor.Sprout.Data.Legacy.Tests
{
    public class SbgLocalizationImportTests
    {
        [Fact]
        public void A_lok_file_is_imported_as_a_transformation_set_and_exported_again()
        {
            ManagerConfiguration.IsDisabled = true;
            using (var workspace = new TempWorkspace())
            {
                var context = new DataContext(SessionManager.Instance.ActiveSession, workspace.Project, new ApplicationInformation("Sprout", "1.0", "Alrinor", "http://localhost"));
                string folder = Path.GetDirectoryName(context.DatabaseLocation);
                string path = Path.Combine(folder, "site.LOK");
                // A transverse Mercator on WGS84 with a 500 km false easting.
                var localization = new Localization();
                localization.MapProjectionRecord.ProjectionKind = ProjectionKind.TransverseMercator;
                localization.MapProjectionRecord.EllipsoidKind = EllipsoidKind.WGS84;
                // The file stores the false easting negated. −500000 here is read in as FalseE =
                // 500000 below, and the export turns it back into −500000.
                localization.MapProjectionRecord.InverseFalseEasting = -500000.0;
                localization.MapProjectionRecord.InverseFalseNorthing = 0.0;
                localization.MapProjectionRecord.OriginLongitude = 0.15707963267948966;
                localization.MapProjectionRecord.OriginLatitude = 0.0;
                localization.MapProjectionRecord.Scale = 0.9996;
                localization.Write(path);

                // Import writes into the context's catalog; the assertions open their own read
                // unit afterwards.
                var result = new SbgLocalizationDataImport().Import(path, context);

                Assert.Null(result.Exception);
                Assert.True(result.HasDataImported);
                using (var unit = context.Catalog.BeginRead())
                {
                    var set = unit.Get<TransformationSet>().Single();
                    var projection = Assert.IsType<TransverseMercator>(set.Projection.ProjectionParam);
                    Assert.Equal(500000.0, projection.FalseE, 6);
                    // EllipsoidKind.WGS84 must resolve to the 6378137 m semi-major axis even with
                    // the managers disabled.
                    Assert.Equal(6378137.0, set.Ellipsoid.SemiMajorAxis, 3);
                }

                // The export reads the set that was just imported from the catalog and writes
                // copy.LOK beside site.LOK.
                var exported = new SbgLocalizationDataExport().ExportCatalog("copy", folder, context);
                Assert.Null(exported.Exception);
                var read = Localization.Read(Path.Combine(folder, "copy.LOK"));
                Assert.Equal(ProjectionKind.TransverseMercator, read.MapProjectionRecord.ProjectionKind);
                // After going through both import and export, the value must come back as the
                // −500000 that was written, to three places.
                Assert.Equal(-500000.0, read.MapProjectionRecord.InverseFalseEasting, 3);
            }
        }
    }
}
