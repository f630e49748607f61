/*
 * Builds a minimal TTM surface model in memory, writes it into a temporary workspace and imports
 * it. The test checks that one Surface is stored with the name from the header and a mesh of three
 * vertices. Model writes the header fields in order and pads to the header length. It then writes
 * the vertex block and the triangle block at the offsets the header gives.
 */
using System.IO;
using System.Linq;
using System.Text;
using Alrinor.Sprout.Data.Legacy.Import.TrimbleTTM;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Workspace.Session;
using Xunit;
using TempWorkspace = Alrinor.Sprout.Operations.Tests.Workspace;

namespace Alrinor.Sprout.Data.Legacy.Tests
{
    public class TrimbleTtmImportTests
    {
        // The 149-byte header, then three vertices (northing, easting, height as doubles, plane
        // ordinates offset by the header's values) and one triangle (1-based int corners, then
        // three neighbour numbers).
        private static byte[] Model()
        {
            var memory = new MemoryStream();
            using (var writer = new BinaryWriter(memory, Encoding.UTF8))
            {
                writer.Write((byte)1);
                writer.Write((byte)0);
                writer.Write(new byte[20]);
                // The name is padded with zero bytes to 32; that padding must not appear in the
                // imported FeatureId, which the test expects to be "Ground".
                writer.Write(Encoding.UTF8.GetBytes("Ground".PadRight(32, '\0')));
                writer.Write(new byte[3]);
                writer.Write(1000.0);
                writer.Write(2000.0);
                writer.Write(new byte[32]);
                writer.Write(new byte[] { 8, 8, 4, 4 });
                // The vertex block starts at byte 149, right after the header. It holds 3 vertices
                // of 24 bytes each, three 8-byte doubles per vertex.
                writer.Write(149);
                writer.Write(3);
                writer.Write((short)24);
                // The triangle block starts after the vertices, at 149 + 3 × 24 = 221. It holds
                // one triangle of 24 bytes, which is six 4-byte ints.
                writer.Write(149 + 72);
                writer.Write(1);
                writer.Write((short)24);
                // The fields written so far total 129 bytes, so 20 zero bytes bring the header to
                // 149. BinaryWriter writes straight through to the MemoryStream, so Length is up
                // to date at this point.
                writer.Write(new byte[149 - memory.Length]);
                // The relative plane values (0,0), (5,0) and (0,5), with heights 10, 11 and 12,
                // give a triangle that is not degenerate.
                foreach (var vertex in new[] { 0.0, 0.0, 10.0, 5.0, 0.0, 11.0, 0.0, 5.0, 12.0 })
                {
                    writer.Write(vertex);
                }

                // Corners 1, 2 and 3 name the vertices 1-based, and the three neighbour numbers
                // are all zero.
                foreach (var corner in new[] { 1, 2, 3, 0, 0, 0 })
                {
                    writer.Write(corner);
                }
            }

            // ToArray still works after the writer has closed the stream, because
            // MemoryStream.ToArray is allowed on a closed stream.
            return memory.ToArray();
        }

        [Fact]
        public void A_ttm_model_is_imported_as_a_surface()
        {
            using (var workspace = new TempWorkspace())
            {
                var context = new DataContext(SessionManager.Instance.ActiveSession, workspace.Project, new ApplicationInformation("Sprout", "1.0", "Alrinor", "http://localhost"));
                string path = Path.Combine(Path.GetDirectoryName(context.DatabaseLocation), "ground.ttm");
                File.WriteAllBytes(path, Model());

                var result = new TrimbleTTMDataImport().Import(path, context);

                Assert.Null(result.Exception);
                Assert.True(result.HasDataImported);
                using (var unit = context.Catalog.BeginRead())
                {
                    var surface = unit.Get<Surface>().Single();
                    Assert.Equal("Ground", surface.FeatureId);
                    // The cast to TinMesh fails if the surface's shape is of any other type.
                    Assert.Equal(3, ((TinMesh)surface.Shape).Vertices.Count);
                }
            }
        }
    }
}
