using System.IO;
using Alrinor.Sprout.Data.ShapeFile.DBase;
using Xunit;

namespace Alrinor.Sprout.Data.ShapeFile.Tests
{
    public class DbaseFileWriterTests
    {
        [Fact]
        public void A_table_written_as_the_export_does_reads_back_with_its_rows()
        {
            string shp = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".shp");
            using (var writer = new DbaseFileWriter(File.Create(Path.ChangeExtension(shp, "dbf"))))
            {
                var header = new DbaseFileHeader();
                header.AddColumn("POINTID", 'C', 8, 0);
                header.AddColumn("HEIGHT", 'N', 10, 3);
                writer.Write(header);
                writer.Write(new object[] { "P1", 412.3456 });
                writer.Write(new object[] { "A_LONGER_ID", null });
                writer.Write(header);
                writer.WriteEndOfDbf();
            }

            using (var reader = new DbaseFileReader(shp))
            {
                Assert.True(reader.ReadAll());
                Assert.Equal(2, reader.Header.NumRecords);
                Assert.Equal(new object[] { "P1", 412.346 }, reader.Data[0]);
                Assert.Equal("A_LONGER", reader.Data[1][0]);
            }
        }
    }
}
