using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Windows.Components.Gnss.Tools;
using Alrinor.Sprout.Windows.UserControls.Chart3D;
using Xunit;
using WpfFactAttribute = Alrinor.Sprout.Windows.Components.Tests.WpfFactAttribute;

namespace Alrinor.Sprout.Windows.Components.Gnss.Tests
{
    public class SkyplotTests
    {
        /// <summary>
        /// A satellite's track of valid samples above the cut-off angle is drawn whole in the sky plot, as the GNSS chart
        /// fills it. A WpfFact: the chart series carry System.Windows.Media colours and brushes (PresentationCore).
        /// </summary>
        [WpfFact]
        public void Skyplot_KeepsEveryValidSample()
        {
            var start = new DateTime(2024, 5, 4, 10, 0, 0, DateTimeKind.Utc);
            var track = Enumerable.Range(0, 4)
                .Select(i => new GNSSElevationAzimuth(new GPSTime(start.AddMinutes(i)), GNSSElevationAzimuth.Visibility.Visible, 0.5 + 0.01 * i, 1.0 + 0.01 * i))
                .ToList();
            var result = new GNSSKernelResult { ElevationAzimuth = new Dictionary<GNSSSatelliteId, List<GNSSElevationAzimuth>> { [new GNSSSatelliteId(SatelliteSystem.GPS, 5)] = track } };
            var item = new ChartItem();

            ChartUtility.AddSkyplotDataItems(result, new ColormapBrush(128, ColormapKind.RedToGreenHsv), item);

            var azimuths = item.DataItemCollection.Single().Items.Cast<ChartDataItem<double?, double?>>().Select(p => System.Math.Round(p.XValue.Value, 6));
            Assert.Equal(track.Select(s => System.Math.Round(s.Azimuth * 180 / System.Math.PI, 6)), azimuths);
        }
    }
}
