/*
 * Tests the shapefile reading layer directly, below any import: header and record round trips,
 * index offsets, truncated files, attribute tables and polygon part layout. WritePoints lays a
 * point .shp and .shx into the temp folder under a random name. ReadRecords reads the header, then
 * reads records until the record factory returns null. The attribute-table tests write raw dBase
 * III bytes by hand and read them through DbaseFileReader. The polygon test feeds raw record
 * content from memory. Temp files are left in place after each test.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Alrinor.Sprout.Data.ShapeFile.DBase;
using Alrinor.Sprout.Data.ShapeFile.Records;
using Alrinor.Sprout.Utility;
using Xunit;

namespace Alrinor.Sprout.Data.ShapeFile.Tests
{
    using Point = Alrinor.Sprout.Data.ShapeFile.Records.Point;
    using Record = Alrinor.Sprout.Data.ShapeFile.Records.Record;
    public class ShapeFilePointTests
    {
        // Writes a point shapefile and its index the way the format lays them out: 100-byte header,
        // then per record an 8-byte big-endian header and the record content.
        private static string WritePoints(params Point[] points)
        {
            string shp = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".shp");
            var header = new FileHeader { FileShapeType = ShapeType.Point };
            foreach (var point in points)
                point.UpdateBoundingBox(ref header);
            // Every point record has the same content length, so the first one stands for all. At
            // least one point must be passed, or points[0] throws.
            int words = 50 + points.Length * (4 + points[0].GetRequiredContentLength());
            header.FileLength = words;
            var index = new FileHeader { FileShapeType = ShapeType.Point, FileLength = 50 + points.Length * 4 };
            // The index header takes the main header's bounds; only its length differs.
            index.UpdateBoundingBox(header);

            using (var shpWriter = new EndianAwareBinaryWriter(File.Create(shp)))
            using (var shxWriter = new EndianAwareBinaryWriter(File.Create(Path.ChangeExtension(shp, "shx"))))
            {
                header.Write(shpWriter);
                index.Write(shxWriter);
                int offset = 50;
                for (int i = 0; i < points.Length; i++)
                {
                    var recordHeader = new RecordHeader { RecordNumber = i + 1, ContentLength = points[i].GetRequiredContentLength() };
                    recordHeader.Write(shpWriter);
                    points[i].Write(shpWriter);
                    shxWriter.Write(offset, ByteOrder.BE);
                    shxWriter.Write(recordHeader.ContentLength, ByteOrder.BE);
                    offset += 4 + recordHeader.ContentLength;
                }
            }
            return shp;
        }

        /// <summary>
        /// The file header is read first because it supplies the shape type each record is parsed
        /// as.
        /// </summary>
        private static List<Record> ReadRecords(string shp, out FileHeader header)
        {
            var records = new List<Record>();
            using (var reader = new EndianAwareBinaryReader(File.OpenRead(shp)))
            {
                header = FileHeader.Read(reader);
                Record record;
                // A null from CreateFromStream ends the read. The truncation test relies on a
                // short record yielding null rather than a partial record.
                while ((record = Record.CreateFromStream(reader, header.FileShapeType)) != null)
                    records.Add(record);
            }
            return records;
        }

        [Fact]
        public void Points_written_to_a_shapefile_read_back_with_header_bounds_and_index()
        {
            string shp = WritePoints(new Point { X = 10.5, Y = -2 }, new Point { X = 3, Y = 7.25 });

            List<Record> records = ReadRecords(shp, out FileHeader header);

            Assert.Equal(9994, header.FileCode);
            Assert.Equal(ShapeType.Point, header.FileShapeType);
            // FileLength counts 16-bit words, so it is half the byte size: two points give 50 + 2
            // × 14 = 78 words, or 156 bytes.
            Assert.Equal((int)new FileInfo(shp).Length / 2, header.FileLength);
            // Bounds are the per-axis extremes over both points: x runs from 3 to 10.5 and y from
            // -2 to 7.25.
            Assert.Equal(new[] { 3.0, -2, 10.5, 7.25 }, new[] { header.BoundingBoxXmin, header.BoundingBoxYmin, header.BoundingBoxXmax, header.BoundingBoxYmax });
            Assert.Equal(2, records.Count);
            var second = Assert.IsType<Point>(records[1]);
            // Record numbers start at 1, as WritePoints writes them.
            Assert.Equal(2, second.Header.RecordNumber);
            Assert.Equal(3, second.X);
            Assert.Equal(7.25, second.Y);

            ShxFile shx = ShxFile.Create(shp);
            // The second offset is 50 + 4 header words + 10 content words = 64.
            Assert.Equal(new[] { 50, 64 }, new[] { shx.Records[0].Offset, shx.Records[1].Offset });
        }

        [Fact]
        public void A_record_cut_short_ends_the_file_without_a_partial_record()
        {
            string shp = WritePoints(new Point { X = 1, Y = 2 }, new Point { X = 4, Y = 5 });
            using (var stream = new FileStream(shp, FileMode.Open))
                stream.SetLength(stream.Length - 4);

            List<Record> records = ReadRecords(shp, out _);

            var only = Assert.Single(records);
            Assert.Equal(1, ((Point)only).X);
        }
        [Fact]
        public void Attribute_table_rows_are_read_and_deleted_rows_skipped()
        {
            string shp = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".shp");
            using (var writer = new BinaryWriter(File.Create(Path.ChangeExtension(shp, "dbf"))))
            {
                // dBase III table with fields NAME C(6) and HEIGHT N(7,2): a deleted row, then a live one.
                writer.Write((byte)3);
                writer.Write(new byte[] { 126, 1, 1 });
                // Two records, the deleted row included, since the count covers every row on disk.
                writer.Write(2);
                // Header length is 32 bytes of table header, two 32-byte field descriptors and the
                // terminator byte, 97 in all.
                writer.Write((short)(32 + 2 * 32 + 1));
                // Record length is the deletion flag, NAME (6) and HEIGHT (7), so 14 bytes.
                writer.Write((short)(1 + 6 + 7));
                writer.Write(new byte[20]);
                foreach (var (name, type, length, decimals) in new[] { ("NAME", 'C', 6, 0), ("HEIGHT", 'N', 7, 2) })
                {
                    writer.Write(Encoding.ASCII.GetBytes(name.PadRight(11, '\0')));
                    writer.Write((byte)type);
                    writer.Write(0);
                    writer.Write((byte)length);
                    writer.Write((byte)decimals);
                    writer.Write(new byte[14]);
                }
                writer.Write((byte)0x0D);
                // A leading '*' marks the row deleted, so the reader must skip it even though its
                // fields are well formed.
                writer.Write(Encoding.ASCII.GetBytes("*OLD      1.00"));
                // A leading space marks a live row. The padded text trims to "P1", and the numeric
                // field parses to 412.35 as a double.
                writer.Write(Encoding.ASCII.GetBytes(" P1     412.35"));
            }

            using (var reader = new DbaseFileReader(shp))
            {
                Assert.True(reader.ReadAll());
                var row = Assert.Single(reader.Data);
                Assert.Equal(new object[] { "P1", 412.35 }, row);
                Assert.Equal("HEIGHT", reader.Header.Fields[1].Name);
            }
        }
        [Fact]
        public void Attribute_table_with_a_deleted_row_and_an_end_of_file_mark_is_read()
        {
            string shp = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".shp");
            using (var writer = new BinaryWriter(File.Create(Path.ChangeExtension(shp, "dbf"))))
            {
                // dBase III table with fields NAME C(6) and ALIVE L(1): a deleted row, a live one, then the 0x1A end mark.
                writer.Write((byte)3);
                writer.Write(new byte[] { 126, 1, 1 });
                writer.Write(2);
                writer.Write((short)(32 + 2 * 32 + 1));
                // Record length is the flag, the 6-character NAME and the 1-character logical
                // ALIVE, so 8 bytes.
                writer.Write((short)(1 + 6 + 1));
                writer.Write(new byte[20]);
                foreach (var (name, type, length) in new[] { ("NAME", 'C', 6), ("ALIVE", 'L', 1) })
                {
                    writer.Write(Encoding.ASCII.GetBytes(name.PadRight(11, '\0')));
                    writer.Write((byte)type);
                    writer.Write(0);
                    writer.Write((byte)length);
                    writer.Write((byte)0);
                    writer.Write(new byte[14]);
                }
                writer.Write((byte)0x0D);
                // Two 8-byte rows in one string: "*OLD   F" is deleted, and " P1    T" is live
                // with ALIVE true.
                writer.Write(Encoding.ASCII.GetBytes("*OLD   F P1    T"));
                // The end mark sits after the last row, and the reader must stop there without
                // taking it as a row.
                writer.Write((byte)0x1A);
            }

            using (var reader = new DbaseFileReader(shp))
            {
                Assert.True(reader.ReadAll());
                var row = Assert.Single(reader.Data);
                // The logical T comes back as the boolean true.
                Assert.Equal(new object[] { "P1", true }, row);
            }
        }
        [Fact]
        public void Polygon_with_a_one_point_part_reads_every_point_in_place()
        {
            var stream = new MemoryStream();
            // The stream stays open when the writer is disposed, so it can be rewound and read.
            // BinaryWriter writes little-endian, which is the byte order of record content.
            using (var writer = new BinaryWriter(stream, Encoding.ASCII, true))
            {
                // Two parts: a lone point, then a triangle.
                writer.Write((int)ShapeType.Polygon);
                // Bounding box: xmin, ymin, xmax, ymax.
                foreach (var value in new double[] { 0, 0, 5, 5 })
                    writer.Write(value);
                // Two parts and four points in all.
                writer.Write(2);
                writer.Write(4);
                // Part start indexes: part 0 is point 0 alone, and part 1 runs from point 1 to the
                // end.
                writer.Write(0);
                writer.Write(1);
                // Four x, y pairs: (5,5), (0,0), (1,0), (0,1).
                foreach (var value in new double[] { 5, 5, 0, 0, 1, 0, 0, 1 })
                    writer.Write(value);
            }
            stream.Position = 0;

            // Reading starts at the shape type, the way record content does after its record
            // header.
            var polygon = Polygon.Read(new BinaryReader(stream));

            // All four points keep their file order, so the one-point part neither drops nor
            // shifts any point.
            Assert.Equal(new double[] { 5, 0, 1, 0 }, polygon.Points.Select(p => p.X));
            // The reader must consume exactly the 116 bytes written: 4 for the type, 32 for the
            // box, 8 for the counts, 8 for the part indexes and 64 for the points.
            Assert.Equal(stream.Length, stream.Position);
        }
    }
}
