/*
 * Checks how GNSSObservationBuffer stores epochs: times are kept to whole milliseconds, each
 * FinalizeBuffer call reports the first and last epoch since the previous call, and the buffer's
 * own first week and epoch count run across all slices.
 */
using Alrinor.Sprout.Math.Units;
using Xunit;

namespace Alrinor.Sprout.Geomatics.Gnss.Tests
{
    using GNSSObservationBuffer = Alrinor.Sprout.Gnss.Core.GNSSObservationBuffer;

    public class ObservationBufferTests
    {
        [Fact]
        public void Epochs_are_kept_per_slice_in_whole_milliseconds()
        {
            var buffer = new GNSSObservationBuffer();
            buffer.UpdateEpoch(new GPSTime(2100, 345600.5));
            // The 0.2344 s past 345601 is held as 0.234, so the last epoch of the first slice
            // reads 345601.234.
            buffer.UpdateEpoch(new GPSTime(2100, 345601.2344));
            GPSTime first = default(GPSTime), last = default(GPSTime);

            buffer.FinalizeBuffer(ref first, ref last);

            Assert.Equal(2100, first.GPSWeek);
            Assert.Equal(345600.5, first.TimeOfWeek, 9);
            Assert.Equal(345601.234, last.TimeOfWeek, 9);

            // The next epoch opens a new slice; the buffer's own first epoch stays.
            buffer.UpdateEpoch(new GPSTime(2101, 10));
            buffer.FinalizeBuffer(ref first, ref last);

            Assert.Equal(2101, first.GPSWeek);
            Assert.Equal(10, first.TimeOfWeek, 9);
            Assert.Equal(2100u, buffer.firstEpochGPSWeek);
            Assert.Equal(3u, buffer.epochCount);
        }
    }
}
