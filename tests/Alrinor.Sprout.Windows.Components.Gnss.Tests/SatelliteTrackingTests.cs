using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Windows.Components.Gnss.Tools;
using Xunit;

namespace Alrinor.Sprout.Windows.Components.Gnss.Tests
{
    public class SatelliteTrackingTests
    {
        /// <summary>
        /// A GLONASS interval that starts before every GPS epoch opens the tracking list: the satellite count
        /// chart gets no GPS satellite there, not a negative count.
        /// </summary>
        [Fact]
        public void EarlierIntervalOfAnotherSystem_CountsNoSatelliteOfTheFirst()
        {
            var gps = new GNSSFrequency(SatelliteSystem.GPS, FrequencyBand.Unknown);
            var glonass = new GNSSFrequency(SatelliteSystem.Glonass, FrequencyBand.Unknown);
            var tracking = new SatelliteTracking();

            tracking.Add(gps, new GPSTime(2300, 100), new GPSTime(2300, 200));
            tracking.Add(glonass, new GPSTime(2300, 50), new GPSTime(2300, 150));

            Assert.Equal(0, tracking[new GPSTime(2300, 50)][gps]);
            Assert.Equal(1, tracking[new GPSTime(2300, 50)][glonass]);
        }
    }
}
