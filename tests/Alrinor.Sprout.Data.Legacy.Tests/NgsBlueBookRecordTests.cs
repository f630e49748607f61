/*
 * Checks how a BFileStation formats itself as key=value lines and that its index is validated when
 * the station is constructed.
 */
using System;
using Alrinor.Sprout.Data.Legacy.Models.NGS;
using Xunit;

namespace Alrinor.Sprout.Data.Legacy.Tests
{
    public class NgsBlueBookRecordTests
    {
        [Fact]
        public void A_station_of_the_B_file_input_is_written_in_degrees()
        {
            // Angles are held in radians and written in degrees, so π/4 gives wgs84lat=45. A NaN
            // value is written as its key with nothing after the equals sign. The first line's
            // prefix repeats the index, 3.
            var station = new BFileStation(3)
            {
                PointId = "P1",
                WGS84Latitude = System.Math.PI / 4,
                WGS84Longitude = double.NaN,
                OrthometricHeight = 10.5,
                GeoidSeparation = double.NaN,
                WGS84EllipsoidalHeight = double.NaN,
            };

            var lines = station.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

            Assert.Equal(new[] { "3.index=3", "pointid=P1", "wgs84lat=45", "wgs84long=", "orthoheight=10.5", "geoidsep=", "wgs84ellipht=" }, lines);
        }

        [Fact]
        public void Station_indexes_start_at_one()
        {
            // Index 0 throws ArgumentException, so 1 is the lowest index the constructor accepts.
            Assert.Throws<ArgumentException>(() => new BFileStation(0));
        }
    }
}
