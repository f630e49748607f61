/*
 * Exports three measured points to LandXML 1.2 from one workspace and imports that file into a
 * second, empty one. Every name, coordinate and the measured role must come back unchanged.
 */
using System.IO;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.Export;
using Alrinor.Sprout.Data.LandXml.Import;
using Alrinor.Sprout.Dom;
using Xunit;
using TempWorkspace = Alrinor.Sprout.Operations.Tests.Workspace;

namespace Alrinor.Sprout.Data.LandXml.Tests
{
    public class LandXmlRoundTripTests
    {
        /// <summary>
        /// Northing, easting and height in meters, each with three decimals, so rounding to three
        /// places on the way back compares exactly.
        /// </summary>
        static readonly (string Name, double N, double E, double H)[] Points =
            { ("HA1", 5000.000, 1000.000, 250.000), ("HA2", 5012.345, 1023.456, 251.250), ("HA3", 4987.650, 1040.100, 249.875) };

        [Fact]
        public void Points_exported_to_landxml_12_are_imported_back_with_their_names_coordinates_and_role()
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            using (var workspace = new TempWorkspace())
            {
                var context = LandXmlJobTests.Context(workspace);
                foreach (var p in Points)
                    LandXmlJobTests.PutPoint(context, p.Name, p.N, p.E, p.H);

                var result = new LandXml12DataExport().ExportCatalog("job", LandXmlJobTests.Folder(context), context);

                Assert.Null(result.Exception);
                // The export is copied outside the first workspace, so the second workspace, whose
                // catalog starts empty, can import it.
                File.Copy(Path.Combine(LandXmlJobTests.Folder(context), "job.xml"), file);
            }

            using (var workspace = new TempWorkspace())
            {
                var context = LandXmlJobTests.Context(workspace);

                var result = new LandXmlDataImport().Import(file, context);

                Assert.Null(result.Exception);
                using (var unit = context.Catalog.BeginRead())
                {
                    // Ordering by id lines HA1, HA2 and HA3 up with Points. Rounding to three
                    // decimals hides any digits the export's number format adds or drops.
                    var imported = unit.Get<TechnicalPoint>().OrderBy(p => p.PointId())
                        .Select(p => (p.PointId(), System.Math.Round(p.Position.X, 3), System.Math.Round(p.Position.Y, 3), System.Math.Round(p.Position.Z, 3), p.PointRole));
                    // PutPoint stores measured points.
                    Assert.Equal(Points.Select(p => (p.Name, p.N, p.E, p.H, PointRole.Measured)), imported);
                }
            }
            File.Delete(file);
        }
    }
}
