/*
 * Reads a three-line TDS raw file through Conversion.Read and checks which lines become records
 * and how their fields parse.
 */
using System.IO;
using Alrinor.Sprout.Data.Legacy.Models.Tds;
using Xunit;

namespace Alrinor.Sprout.Data.Legacy.Tests
{
    public class TdsReadTests
    {
        [Fact]
        public void Records_of_a_raw_file_are_read_by_their_codes()
        {
            string path = Path.GetTempFileName();
            File.WriteAllLines(path, new[]
            {
                "00 Job note,",
                "ILAR90.5,BC0.25,SD12.345,ZEabc",
                "ZZunknown record",
            });
            try
            {
                // The ZZ line has no known code and is skipped, which leaves two records in file
                // order.
                var records = Conversion.Read(path);

                Assert.Equal(2, records.Count);
                // The note's value drops the 00 code, the space after it and the trailing comma.
                Assert.Equal("Job note", ((NoteRecord)records[0]).Value);
                var angle = (AccumulatingAngleRight)records[1];
                // Fields are found by their two-letter tags (AR, BC, SD) and parsed as plain
                // decimals.
                Assert.Equal(90.5, angle.AngleRight);
                Assert.Equal(0.25, angle.BackCircle);
                Assert.Equal(12.345, angle.SlopeDistance);
                // A field that does not parse stays missing.
                Assert.True(double.IsNaN(angle.Zenith));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
