/*
 * Turns a GNSS processing result into chart series. It handles three cases: ambiguity statistics
 * chosen by a template kind, one azimuth line per satellite, and four dilution-of-precision lines.
 * Each entry point takes untyped arguments and casts them to IGNSSKernelResult and ChartItem, so a
 * wrong type throws InvalidCastException. Series colors come from GetBrush, which takes a position
 * within a colormap range. Raw epochs pass through a sampler object, which builds the collection
 * that is finally added to the chart item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Windows.Components.Gnss.Properties;
using Logger = NLog.Logger;

namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    using Resources = Alrinor.Sprout.Windows.Components.Gnss.Properties.Resources;
    /// <summary>
    /// Chart utility class.
    /// </summary>
    internal abstract partial class ChartUtility
    {
        internal static readonly GNSSSatelliteId UndefinedGNSSSatelliteId = new GNSSSatelliteId("--");
        private static readonly List<Color> AmbiguityGNSSFrequency;
        private static readonly List<Color> AmbiguityNumeration;
        private static readonly Logger Logger = NLog.LogManager.GetLogger(typeof (ChartUtility).FullName);

        /// <summary>
        /// Maps each satellite system to one fixed color.
        /// </summary>
        private static readonly Dictionary<SatelliteSystem, Color> SatelliteSystemsColors = new Dictionary
            <SatelliteSystem, Color>
        {
            {SatelliteSystem.GPS, Colors.DarkOrange},
            {SatelliteSystem.Glonass, Colors.DarkViolet},
            {SatelliteSystem.Galileo, Colors.Blue},
            {SatelliteSystem.Beidou, Colors.Green},
            {SatelliteSystem.QZSS, Colors.DarkRed},
            {SatelliteSystem.IRNSS, Colors.DarkSeaGreen},
            {SatelliteSystem.SBAS, Colors.DarkTurquoise}
        };

        /// <summary>
        /// Dispatches on the kind read from the template. Each of the four kinds reads the same
        /// AmbiguityStatistic from the result. A kind outside the four cases adds nothing to the
        /// item.
        /// </summary>
        internal static void AddAmbiguityStatistic(object gnssKernelResult, object ambiguityStatisticsChartTemplate, object item)
        {
            var statistic = ((IGNSSKernelResult) gnssKernelResult).AmbiguityStatistic;
            var kind = GetAmbiguityStatisticsKind(ambiguityStatisticsChartTemplate);
            switch (kind)
            {
                case AmbiguityStatisticsKind.SatelliteAmbiguityStatus:
                    AddSatelliteAmbiguityStatus(item, statistic);
                    break;
                case AmbiguityStatisticsKind.AmbiguityNumeration:
                    AddAmbiguityNumeration(item, statistic);
                    break;
                case AmbiguityStatisticsKind.AmbiguityFrequencyGroupCoverage:
                    AddAmbiguityFrequencyGroupCoverage(item, statistic);
                    break;
                case AmbiguityStatisticsKind.AmbiguityFrequencyCoverage:
                    AddAmbiguityFrequencyCoverage(item, statistic);
                    break;
            }
        }

        internal static void AddAzimuthDataItems(object gnssKernelResult, object colormapBrush, object item)
        {
            ChartItem chartItem = (ChartItem) item;

            // Treats two consecutive values as continuous when they differ by no more than
            // ChartHelper.MaximumElevationJumpTime.
            Func<double, double, bool> filter = (prev, curr) =>
                System.Math.Abs(curr - prev) <= ChartHelper.MaximumElevationJumpTime;

            // The parameters arrive as (curr, prev). The function returns true when two epochs are
            // more than ChartHelper.MaximumConnectionTime hours apart.
            Func<DateTime, DateTime, bool> limit = (curr, prev) => curr - prev > TimeSpan.FromHours(ChartHelper.MaximumConnectionTime);

            // It is assumed that satellite azimuth values typically change in a steady smooth manner from epoch to epoch. 
            // A significant step in the azimuth may be a sign of a data inconsistency - this can be observed on raw data, 
            // e.g. where satellite switching occurred and the rover is still using the previous master as a reference.
            Func<double, double, bool> singleAzimuthfilter = (prev, curr) => System.Math.Abs(curr - prev) > ChartHelper.MaximumVisibilityAzimuthJumpAngle;

            // Falls back to an empty set when the processing parameters or their disabled set is
            // null, so the later Contains calls never meet a null set.
            ISet<GNSSSatelliteId> disabledSatellites;
            if (((IGNSSKernelResult)gnssKernelResult).UsedProcessingParameters == null)
            {
                disabledSatellites = new HashSet<GNSSSatelliteId>();
            }
            else
            {
                disabledSatellites =
                    ((IGNSSKernelResult)gnssKernelResult).UsedProcessingParameters.DisabledSatellites ?? new HashSet<GNSSSatelliteId>();
            }

            bool isPlanning = gnssKernelResult is IGNSSPlanning;
            var azimuth = ((IGNSSKernelResult)gnssKernelResult).ElevationAzimuth;
            // Works on a copy, so the planning placeholders added below never reach the result's
            // own ElevationAzimuth dictionary.
            var data = new Dictionary<GNSSSatelliteId, List<GNSSElevationAzimuth>>(azimuth);
            if (isPlanning)
            {
                // TryAdd leaves satellites that already have epochs untouched. A disabled
                // satellite with no data gets an empty list, so it still shows up as a hidden
                // series.
                foreach (var id in disabledSatellites)
                {
                    data.TryAdd(id, new List<GNSSElevationAzimuth>());
                }
            }

            chartItem.Kind = ChartKind.Line;
            int indexer = 0;
            // Satellites are ordered by id. The color position counts down from data.Count. For
            // example, with 3 satellites the first gets position 3, then 2, then 1, on the range 0
            // to 3.
            foreach (var kv in data.OrderBy(x => x.Key, Comparer<GNSSSatelliteId>.Default))
            {
                var brush = (SolidColorBrush) GetBrush(colormapBrush, data.Count - indexer, 0, data.Count);
                string key = kv.Key.ToString();
                // In planning mode, a disabled satellite gets a hidden, editable, empty collection
                // whose statistics are not updated. Any epochs it has are not plotted.
                if (isPlanning && disabledSatellites.Contains(kv.Key))
                {
                    chartItem.HiddenChartDataItemCollections.Add(key);
                    var collection = new ChartDataItemCollection(key, false);
                    collection.SetColor(brush.Color);
                    collection.SetSecondaryColor(GetSatelliteSystemColor(kv.Key));
                    collection.CanUpdateStatistics = false;
                    collection.Extension = kv.Key;
                    collection.IsEditable = true;
                    chartItem.Add(collection, false);
                    // The index must advance before continue, or every later satellite would shift
                    // to a different color.
                    indexer++;
                    continue;
                }

                // Limits each series to roughly 500 points. For example, 1200 epochs give a step
                // of 1200/500+1 = 3, which is about 400 points. A count of 500 or fewer keeps step
                // 1.
                int samplingStep = kv.Value.Count > 500 ? kv.Value.Count / 500 + 1 : 1;
                var sampledCollection = new ChartDataItemCollection(key);
                sampledCollection.SetColor(brush.Color);
                sampledCollection.SetSecondaryColor(GetSatelliteSystemColor(kv.Key));
                sampledCollection.IsEditable = false;
                sampledCollection.Extension = kv.Key;
                // The sampler receives the step, the target collection, the continuity filter, the
                // azimuth-jump filter and the time-gap limit. It produces the collection that gets
                // added below.
                GenericNullableSampling generic = new GenericNullableSampling(samplingStep,
                                                 sampledCollection,
                                                 filter,
                                                 singleAzimuthfilter,
                                                 limit);
                foreach (GNSSElevationAzimuth value in kv.Value)
                {
                    DateTime timestamp = value.Epoch.ToDateTime(DateTimeKind.Local);
                    // A non-visible epoch becomes null, so its timestamp still reaches the sampler
                    // but carries no azimuth in degrees. The raw angle is passed alongside it.
                    double? azim = value.Status == GNSSElevationAzimuth.Visibility.Visible
                                       ? value.Azimuth.ToAngleInUnit(AngularUnit.DecimalDegrees)
                                       : (double?) null;
                    generic.AddSample(timestamp, azim, value.Azimuth);
                }
                // After sampling, the result is editable only for planning results. The isEditable
                // flag set on sampledCollection earlier only applies before this point.
                var result = (ChartDataItemCollection) generic.GetSampledChartDataItemCollection();
                result.IsEditable = isPlanning;
                chartItem.Add(result, false);
                indexer++;
            }
        }

        /// <summary>
        /// Builds four DOP series from one pass over the result's DOPs. Their colors are fixed
        /// positions in the colormap range 0 to 4: GDOP 4, PDOP 3, VDOP 2 and HDOP 1.
        /// </summary>
        internal static void AddDilutionOfPrecisionDataItems(object gnssKernelResult, object colormapBrush, object item)
        {
            var chartItem = (ChartItem) item;
            chartItem.Kind = ChartKind.Line;

            GenericStepSampling gdopGeneric, hdopGeneric, pdopGeneric, vdopGeneric;
            ChartDataItemCollection gdopCollection = new ChartDataItemCollection(Resources.Chart_GDOP);
            gdopCollection.SetColor(((SolidColorBrush) GetBrush(colormapBrush, 4, 0, 4)).Color);
            gdopGeneric = new GenericStepSampling(gdopCollection, 2);

            ChartDataItemCollection pdopCollection = new ChartDataItemCollection(Resources.Chart_PDOP);
            pdopCollection.SetColor(((SolidColorBrush)GetBrush(colormapBrush, 3, 0, 4)).Color);
            pdopGeneric = new GenericStepSampling(pdopCollection, 2);

            ChartDataItemCollection vdopCollection = new ChartDataItemCollection(Resources.Chart_VDOP);
            vdopCollection.SetColor(((SolidColorBrush)GetBrush(colormapBrush, 2, 0, 4)).Color);
            vdopGeneric = new GenericStepSampling(vdopCollection, 2);
            
            ChartDataItemCollection hdopCollection = new ChartDataItemCollection(Resources.Chart_HDOP);
            hdopCollection.SetColor(((SolidColorBrush)GetBrush(colormapBrush, 1, 0, 4)).Color);
            hdopGeneric = new GenericStepSampling(hdopCollection, 2);            

            // Each DOP record feeds all four samplers with the same local timestamp, so the series
            // share their epochs.
            using (var enumerator = ((IGNSSKernelResult) gnssKernelResult).DOPs.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    var dop = enumerator.Current;
                    gdopGeneric.AddSample(dop.Epoch.ToDateTime(DateTimeKind.Local), dop.GDOP);
                    pdopGeneric.AddSample(dop.Epoch.ToDateTime(DateTimeKind.Local), dop.PDOP);
                    vdopGeneric.AddSample(dop.Epoch.ToDateTime(DateTimeKind.Local), dop.VDOP);
                    hdopGeneric.AddSample(dop.Epoch.ToDateTime(DateTimeKind.Local), dop.HDOP);
                }
            }
            // The add order sets the series order in the chart item: GDOP, PDOP, VDOP, HDOP.
            chartItem.Add(gdopGeneric.GetSampledChartDataItemCollection(), false);            
            chartItem.Add(pdopGeneric.GetSampledChartDataItemCollection(), false);
            chartItem.Add(vdopGeneric.GetSampledChartDataItemCollection(), false);
            chartItem.Add(hdopGeneric.GetSampledChartDataItemCollection(), false);
        }
    }
}
