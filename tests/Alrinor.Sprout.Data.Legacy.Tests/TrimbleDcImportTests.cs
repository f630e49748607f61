/*
 * Covers both directions between dc files and the catalog in a temporary workspace. A grid
 * position written with Conversion.Write is imported as a TechnicalPoint, and a TransformationSet
 * is exported to a dc file. The import test checks the point's id and the role mapped from the
 * record's classification. The export test checks only that the ellipsoid's semi-major axis
 * reaches the file text.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Data.Legacy.Export.TrimbleDC;
using Alrinor.Sprout.Data.Legacy.Import.TrimbleDC;
using Alrinor.Sprout.Data.Legacy.Models.TrimbleDC;
using Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Enums;
using Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Records;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Workspace.Session;
using Xunit;
using TempWorkspace = Alrinor.Sprout.Operations.Tests.Workspace;

namespace Alrinor.Sprout.Data.Legacy.Tests
{
    public class TrimbleDcImportTests
    {
        [Fact]
        public void A_dc_grid_point_is_imported_as_a_technical_point()
        {
            using (var workspace = new TempWorkspace())
            {
                var context = new DataContext(SessionManager.Instance.ActiveSession, workspace.Project, new ApplicationInformation("Sprout", "1.0", "Alrinor", "http://localhost"));
                string path = Path.Combine(Path.GetDirectoryName(context.DatabaseLocation), "job.dc");
                // A header in metres and degrees, then one grid position (KP) record.
                Conversion.Write(
                    new List<IDcRecord>
                    {
                        new HeaderRecord { AngleUnits = AngleUnits.Degrees, DistanceUnits = DistanceUnits.Meters },
                        new GridPositionRecord { PointName = "P1", Classification = Classification.Control, Northing = 1000.0, Easting = 2000.0, Elevation = 10.0 }
                    },
                    path);

                // The importer reads the file written just above, which holds the header followed
                // by the single grid position.
                var result = new TrimbleDcDataImport().Import(path, context);

                Assert.Null(result.Exception);
                Assert.True(result.HasDataImported);
                using (var unit = context.Catalog.BeginRead())
                {
                    var point = unit.Get<TechnicalPoint>().Single();
                    Assert.Equal("P1", point.PointId());
                    // Classification.Control on the record maps to PointRole.Control on the point.
                    Assert.Equal(PointRole.Control, point.PointRole);
                }
            }
        }

        [Fact]
        public void A_coordinate_system_is_exported_to_a_dc_file_with_its_ellipsoid()
        {
            // The ellipsoid and projection managers read no predefined files here.
            ManagerConfiguration.IsDisabled = true;
            using (var workspace = new TempWorkspace())
            {
                var context = new DataContext(SessionManager.Instance.ActiveSession, workspace.Project, new ApplicationInformation("Sprout", "1.0", "Alrinor", "http://localhost"));
                string path = Path.Combine(Path.GetDirectoryName(context.DatabaseLocation), "site.dc");
                // A transverse Mercator on an ellipsoid given by hand: semi-major axis 6378137 m,
                // flattening 1/298.257223563, and a central meridian of 9° converted to radians.
                var set = new TransformationSet
                {
                    Name = "Site",
                    Ellipsoid = new Ellipsoid("Local") { SemiMajorAxis = 6378137.0, Flattening = 1.0 / 298.257223563 },
                    Projection = new Projection { ProjectionParam = new TransverseMercator { FalseE = 500000.0, FalseN = 0.0, Phi0 = 0.0, Lambda0 = 9.0 * System.Math.PI / 180.0, Scale = 0.9996 } }
                };

                // The set is passed in directly and is never put into the catalog, so the export
                // works from this argument.
                var exported = new TrimbleDcDataExport().ExportTransformationSets(path, new[] { set }, context);
                Assert.Null(exported.Exception);
                Assert.True(exported.HasDataExported);

                // The projection record's type code is a hidden string (empty here), so the file
                // can't be read back as a whole; the ellipsoid record is checked in the text.
                Assert.Contains("6378137", File.ReadAllText(path));
            }
        }
    }
}
