// Helpers ChartUtility.cs (satellite colour) and ChartUtility.TimeSeriesSampling (time-series sampling) call, written from those callers on the same construction as
// GetAverageNullableSampling / GetGenericNullablePairSampling (ChartUtility.ExportAndSamplers), also handing back the series collection.
using System;
using System.Windows.Media;

namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    internal abstract partial class ChartUtility
    {
        /// <summary>Secondary (constellation) colour of a satellite's series: the timeline's colour of its satellite system.</summary>
        internal static Color GetSatelliteSystemColor(Alrinor.Sprout.Dom.Gnss.GNSSSatelliteId satelliteId)
        {
            return Alrinor.Sprout.Windows.Components.Gnss.TimeLine.SatelliteSystemToColorConverter.FromSatelliteSystem(satelliteId.System);
        }

        private static ChartDataItemCollection NewSampledCollection(string name, Color color)
        {
            return new ChartDataItemCollection(name) { Color = color, CanUpdateStatistics = false, Tag = name };
        }

        /// <summary>One series sampled with a step of 1 (every point kept, runs averaged), as GetAverageNullableSampling.</summary>
        internal static AverageNullableSampling AddGenericSamplingItem(
            string name,
            Color color,
            out ChartDataItemCollection collection,
            Func<double, double, bool> forceSkipValue = null,
            Func<DateTime, DateTime, bool> forceAddEmptyValueByTimeSpan = null)
        {
            collection = NewSampledCollection(name, color);
            return new AverageNullableSampling(collection, 1, forceSkipValue, forceAddEmptyValueByTimeSpan);
        }

        /// <summary>One x/y pair series down-sampled to about 700 points, as GetGenericNullablePairSampling.</summary>
        internal static GenericNullablePairSampling AddGenericPairSamplingItem(
            string name,
            Color color,
            int count,
            out ChartDataItemCollection collection,
            Func<double, double, bool> forceSkipValue = null,
            Func<DateTime, DateTime, bool> forceAddEmptyValueByTimeSpan = null)
        {
            int step = count > 700 ? count / 700 + 1 : 1;
            collection = NewSampledCollection(name, color);
            return new GenericNullablePairSampling(step, collection, forceSkipValue, null, forceAddEmptyValueByTimeSpan, forceSkipValue, null, forceAddEmptyValueByTimeSpan);
        }
    }
}

namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    // The series collection a sampler fills (GNSSChart.cs and ChartUtility.Skyplot add it to the chart item).
    internal sealed partial class AverageNullableSampling
    {
        internal ChartDataItemCollection Collection => this.chartDataItemCollection;
    }

    internal sealed partial class GenericNullablePairSampling
    {
        // Written out with its last pending sample, as the other charts take theirs.
        internal object Collection => this.GetSampledChartDataItemCollection();
    }
}
