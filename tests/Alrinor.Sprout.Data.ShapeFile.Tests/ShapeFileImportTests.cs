/*
 * Builds tiny shapefiles byte by byte and checks what the importer puts into the catalogue. Write
 * produces the .shp, .shx and .dbf files for a set of records and names. Each test writes them
 * beside the temporary project's database, runs ShapeFileDataImport on the .shp and reads the
 * catalogue back. One test checks geometry, attributes and axis order for points and a polyline.
 * The other checks that the TOWGS84 shift in a companion .prj file comes back as a Helmert 3D
 * datum transformation.
 */
using System.IO;
using System.Linq;
using System.Text;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace.Session;
using Xunit;
using TempWorkspace = Alrinor.Sprout.Operations.Tests.Workspace;

namespace Alrinor.Sprout.Data.ShapeFile.Tests
{
    using ShpPoint = Alrinor.Sprout.Data.ShapeFile.Point;
    using PointRecord = Alrinor.Sprout.Data.ShapeFile.Records.Point;
    using PolyLineRecord = Alrinor.Sprout.Data.ShapeFile.Records.PolyLine;
    using Record = Alrinor.Sprout.Data.ShapeFile.Records.Record;

    public class ShapeFileImportTests
    {
        // Writes name.shp/.shx with the given records and name.dbf with one NAME C(6) column.
        private static string Write(string folder, string name, ShapeType shapeType, Record[] records, string[] names)
        {
            string shp = Path.Combine(folder, name + ".shp");
            var header = new FileHeader { FileShapeType = shapeType };
            // The file header's bounding box is merged from each record's own box, so every record
            // must already carry its box before Write is called.
            foreach (var record in records)
                record.UpdateBoundingBox(ref header);
            // File length counts 16-bit words: 50 for the 100-byte header, plus 4 for each
            // record's 8-byte header and then its content length. If a point record needs 10
            // words, two points give 50 + 2 × 14 = 78.
            header.FileLength = 50 + records.Sum(r => 4 + r.GetRequiredContentLength());
            // The .shx holds one 4-word entry per record after its own 50-word header, and its
            // bounding box is copied from the .shp header.
            var index = new FileHeader { FileShapeType = shapeType, FileLength = 50 + records.Length * 4 };
            index.UpdateBoundingBox(header);

            using (var shpWriter = new EndianAwareBinaryWriter(File.Create(shp)))
            using (var shxWriter = new EndianAwareBinaryWriter(File.Create(Path.ChangeExtension(shp, "shx"))))
            {
                header.Write(shpWriter);
                index.Write(shxWriter);
                // Offsets are in words from the start of the .shp, so the first record sits right
                // after the 50-word header.
                int offset = 50;
                for (int i = 0; i < records.Length; i++)
                {
                    var recordHeader = new RecordHeader { RecordNumber = i + 1, ContentLength = records[i].GetRequiredContentLength() };
                    recordHeader.Write(shpWriter);
                    records[i].Write(shpWriter);
                    // Each index entry is the record's offset and content length, both big-endian.
                    // Adding 4 + content length keeps the next offset in step with the bytes just
                    // written to the .shp.
                    shxWriter.Write(offset, ByteOrder.BE);
                    shxWriter.Write(recordHeader.ContentLength, ByteOrder.BE);
                    offset += 4 + recordHeader.ContentLength;
                }
            }

            // Writes a minimal dBase III table: version byte, three last-update bytes, record
            // count, header size, record size and 20 reserved bytes, then one field descriptor and
            // the 0x0D terminator.
            using (var writer = new BinaryWriter(File.Create(Path.ChangeExtension(shp, "dbf"))))
            {
                writer.Write((byte)3);
                writer.Write(new byte[] { 126, 1, 1 });
                writer.Write(names.Length);
                // Header size is 32 bytes of table header, 32 per field descriptor and 1 for the
                // terminator, which gives 65. Record size is one deletion-flag byte plus six text
                // bytes.
                writer.Write((short)(32 + 32 + 1));
                writer.Write((short)(1 + 6));
                writer.Write(new byte[20]);
                // The field descriptor holds the name zero-padded to 11 bytes, type C, a zero
                // 4-byte address, width 6, no decimals and 14 reserved bytes.
                writer.Write(Encoding.ASCII.GetBytes("NAME".PadRight(11, '\0')));
                writer.Write((byte)'C');
                writer.Write(0);
                writer.Write((byte)6);
                writer.Write((byte)0);
                writer.Write(new byte[14]);
                writer.Write((byte)0x0D);
                // Each record starts with a space, which is the not-deleted flag, followed by the
                // name padded to six characters.
                foreach (var text in names)
                    writer.Write(Encoding.ASCII.GetBytes(" " + text.PadRight(6)));
            }

            return shp;
        }

        [Fact]
        public void Points_and_a_polyline_are_imported_with_their_attributes()
        {
            using (var workspace = new TempWorkspace())
            {
                var context = new DataContext(SessionManager.Instance.ActiveSession, workspace.Project, new ApplicationInformation("Sprout", "1.0", "Alrinor", "http://localhost"));
                string folder = Path.GetDirectoryName(context.DatabaseLocation);
                string points = Write(folder, "trees", ShapeType.Point, new Record[] { new PointRecord { X = 500, Y = 200 }, new PointRecord { X = 510, Y = 220 } }, new[] { "oak", "elm" });
                // This is one part starting at vertex 0 with three vertices. Write only merges
                // record boxes, so the polyline's box is grown from each vertex first.
                var polyLine = new PolyLineRecord { NumParts = 1, NumPoints = 3, Parts = new[] { 0 }, Points = new[] { new ShpPoint(0, 0), new ShpPoint(10, 0), new ShpPoint(10, 5) } };
                foreach (var vertex in polyLine.Points)
                    polyLine.UpdateBoundingBox(vertex);
                string line = Write(folder, "fence", ShapeType.PolyLine, new Record[] { polyLine }, new[] { "wire" });

                var importer = new ShapeFileDataImport();
                Assert.True(importer.CheckFile(points).IsSupported);
                var results = new[] { importer.Import(points, context), importer.Import(line, context) };

                Assert.All(results, r => Assert.Null(r.Exception));
                Assert.All(results, r => Assert.True(r.HasDataImported));
                using (var unit = context.Catalog.BeginRead())
                {
                    var technicalPoints = unit.Get<TechnicalPoint>().ToList();
                    Assert.Equal(2, technicalPoints.Count);
                    // The .dbf column arrives as a NAME attribute on the point's single code
                    // instance, which is how each point is matched to its record.
                    var oak = technicalPoints.Single(p => (string)p.AbstractPoint.CodeInstances.Single().Attributes["NAME"] == "oak");
                    // The file holds easting then northing; the program's positions hold northing first.
                    Assert.Equal(200, oak.Position.X);
                    Assert.Equal(500, oak.Position.Y);

                    var fence = unit.Get<Line>().Single();
                    Assert.Equal("wire", fence.CodeInstances.Single().Attributes["NAME"]);
                    Assert.Equal(3, ((Polyline)fence.Shape).GetConstructionVertices().Count());
                }
            }
        }

        [Fact]
        public void The_datum_shift_of_the_projection_file_is_kept_in_the_imported_transformation_set()
        {
            // No predefined ellipsoid, projection or transformation files: the catalogue holds the ones read.
            ManagerConfiguration.IsDisabled = true;
            using (var workspace = new TempWorkspace())
            {
                var context = new DataContext(SessionManager.Instance.ActiveSession, workspace.Project, new ApplicationInformation("Sprout", "1.0", "Alrinor", "http://localhost"));
                string folder = Path.GetDirectoryName(context.DatabaseLocation);
                // The easting lies 100 past the projection's false easting of 3500000.
                string points = Write(folder, "marks", ShapeType.Point, new Record[] { new PointRecord { X = 3500100, Y = 5500200 } }, new[] { "m1" });
                File.WriteAllText(Path.ChangeExtension(points, "prj"),
                    "PROJCS[\"DHDN_3_Degree_Gauss_Zone_3\",GEOGCS[\"GCS_Deutsches_Hauptdreiecksnetz\",DATUM[\"D_Deutsches_Hauptdreiecksnetz\",SPHEROID[\"Bessel_1841\",6377397.155,299.1528128],TOWGS84[598.1,73.7,418.2,0,0,0,0]]," +
                    "PRIMEM[\"Greenwich\",0.0],UNIT[\"Degree\",0.0174532925199433]],PROJECTION[\"Transverse_Mercator\"],PARAMETER[\"False_Easting\",3500000.0],PARAMETER[\"False_Northing\",0.0]," +
                    "PARAMETER[\"Central_Meridian\",9.0],PARAMETER[\"Scale_Factor\",1.0],PARAMETER[\"Latitude_Of_Origin\",0.0],UNIT[\"Meter\",1.0]]");

                Assert.Null(new ShapeFileDataImport().Import(points, context).Exception);

                using (var unit = context.Catalog.BeginRead())
                {
                    var transformationSet = unit.Get<TransformationSet>().Single();
                    Assert.NotNull(transformationSet.Projection);
                    Assert.NotNull(transformationSet.DatumTransformation);
                    // The datum transformation's parameters must be a Helmert3D whose shift holds
                    // the three TOWGS84 translations in X, Y, Z order.
                    var shift = ((Helmert3D)transformationSet.DatumTransformation.TransformationParam).Shift;
                    Assert.Equal((598.1, 73.7, 418.2), (shift.X, shift.Y, shift.Z));
                }
            }
        }
    }
}
