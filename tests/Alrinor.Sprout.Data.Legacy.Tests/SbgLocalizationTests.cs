/*
 * Writes and reads SBG localization files on temporary paths. One test checks that a datum
 * transformation record survives the round trip; the other checks that an incomplete block is read
 * as no record at all.
 */
using System.IO;
using Alrinor.Sprout.Data.Legacy.Models.SBG;
using Xunit;

namespace Alrinor.Sprout.Data.Legacy.Tests
{
    public class SbgLocalizationTests
    {
        [Fact]
        public void A_written_localization_reads_back()
        {
            string path = Path.GetTempFileName();
            try
            {
                var localization = new Localization();
                localization.DatumTransformationRecord.ShiftX = 12.3456;
                localization.DatumTransformationRecord.ShiftY = -4.5;
                localization.DatumTransformationRecord.Description = "Local datum";
                localization.Write(path);

                var read = Localization.Read(path);

                // ShiftX 12.3456 comes back as 12.346 to six places, so it is rounded to three
                // decimals on the way through the file; ShiftY −4.5 needs no rounding.
                Assert.Equal(12.346, read.DatumTransformationRecord.ShiftX, 6);
                Assert.Equal(-4.5, read.DatumTransformationRecord.ShiftY, 6);
                Assert.Equal("Local datum", read.DatumTransformationRecord.Description);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void A_block_with_missing_lines_is_dropped()
        {
            string path = Path.GetTempFileName();
            // A "// Gtr data" header followed by only two value lines, which is fewer than a full
            // block.
            File.WriteAllLines(path, new[] { "// Gtr data", "+1.000", "+2.000" });
            try
            {
                // The short block yields a null DatumTransformationRecord rather than an exception
                // or a partly filled record.
                Assert.Null(Localization.Read(path).DatumTransformationRecord);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
