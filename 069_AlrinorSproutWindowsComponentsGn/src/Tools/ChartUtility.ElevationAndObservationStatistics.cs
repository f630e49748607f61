/*
 * Fills chart items from GNSS kernel results: one method draws each satellite's elevation over
 * time as a line series, the other draws available versus used observation counts per satellite
 * and frequency band as a polar-area chart. Both cast their object arguments to IGNSSKernelResult
 * and ChartItem, and take series colors from GetBrush based on each series' position. For planning
 * results (IGNSSPlanning), disabled satellites are added as hidden, empty series that still appear
 * in the legend.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Windows.Components.Gnss.Properties;
using Alrinor.Sprout.Dom;
using System.Linq;
using System.Globalization;

namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    internal abstract partial class ChartUtility
    {
        #region Methods

        #region Internal Methods

        /// <summary>
        /// Builds one series per satellite, ordered by GNSSSatelliteIdComparer, so colors and
        /// series order match that sorted order.
        /// </summary>
        internal static void AddElevationDataItems(object gnssKernelResult, object colormapBrush, object item)
        {
            // Falls back to an empty set when the result is not an IGNSSKernelResult, has no
            // IGNSSProcessingParameters, or has no disabled satellites, so the membership checks
            // below never see null.
            var disabledSatellites = ((gnssKernelResult as IGNSSKernelResult)?.UsedProcessingParameters
                as IGNSSProcessingParameters)?.DisabledSatellites ?? new HashSet<GNSSSatelliteId>();
            var isPriori = (gnssKernelResult is IGNSSPlanning);
            var observationElevation = ((IGNSSKernelResult)gnssKernelResult).ElevationAzimuth;

            // Works on a copy so that adding disabled satellites does not change the result's own
            // dictionary; TryAdd keeps any existing data list for a satellite that is already
            // present.
            var sortedObservationElevation = new Dictionary<GNSSSatelliteId, List<GNSSElevationAzimuth>>(observationElevation);
            if (isPriori)
            {
                foreach (GNSSSatelliteId satelliteId in disabledSatellites)
                {
                    sortedObservationElevation.TryAdd(satelliteId, new List<GNSSElevationAzimuth>());
                }
            }

            ((ChartItem)item).ChartKind = ChartKind.Line;

            var index = 0;
            foreach (var valuePair in sortedObservationElevation.OrderBy(i => i.Key, GNSSSatelliteIdComparer.Instance))
            {
                // Colors count down from the series total: with 3 satellites, the first gets 3,
                // then 2, then 1, each within the range 0 to 3.
                var brush = GetBrush(colormapBrush, sortedObservationElevation.Count - index, 0, sortedObservationElevation.Count);
                var name = valuePair.Key.ToString();

                // A disabled satellite in a planning result is always drawn as an empty hidden
                // series, even if it has elevation samples.
                if (isPriori && disabledSatellites.Contains(valuePair.Key))
                {
                    ((ChartItem)item).HiddenChartDataItemCollections.Add(name);

                    var emptyCollection = new ChartDataItemCollection(name, false);
                    emptyCollection.SetBrush(brush.Color);
                    emptyCollection.SortingKey = GNSSSatelliteIdComparer.GetSortableValue(valuePair.Key);
                    emptyCollection.ShowIdentifier = false;
                    emptyCollection.Tag = valuePair.Key;
                    emptyCollection.ShowInLegend = true;
                    ((ChartItem)item).Add(emptyCollection, false);
                }
                else
                {
                    // Sampling step that thins long series to about 500 points: 500 samples give
                    // 1, 1200 give 1200/500+1 = 3.
                    var modulo = valuePair.Value.Count <= 500 ? 1 : (valuePair.Value.Count / 500) + 1;

                    var itemCollection = new ChartDataItemCollection(name) { Tag = valuePair.Key };
                    itemCollection.SetBrush(brush.Color);
                    itemCollection.SortingKey = GNSSSatelliteIdComparer.GetSortableValue(valuePair.Key);
                    itemCollection.ShowIdentifier = false;
                    var betweenTwoSamples = new GenericNullableSampling(modulo, itemCollection,
                        (v1, v2) => { return true; },
                        null,
                        (d1, d2) => { return true; });

                    foreach (var sample in valuePair.Value)
                    {
                        // Samples that are not visible pass a null value, which leaves a gap in
                        // the line; epochs are converted to local DateTime and elevations to
                        // decimal degrees.
                        betweenTwoSamples.AddSample(sample.Epoch.ToDateTime(DateTimeKind.Local), sample.Status == GNSSElevationAzimuth.Visibility.Visible ? (double?)sample.Elevation.ToAngleInUnit(AngularUnit.DecimalDegrees) : null, sample.Elevation);
                    }

                    var collection = (ChartDataItemCollection)betweenTwoSamples.GetSampledChartDataItemCollection();
                    // Only planning results list the satellite series in the legend.
                    collection.ShowInLegend = isPriori;
                    ((ChartItem)item).Add(collection, false);
                }

                index++;
            }
        }

        /// <summary>
        /// Gives each satellite an equal angular sector; each band inside it gets a slot whose
        /// first half shows available observations and whose second half shows used observations.
        /// </summary>
        internal static void AddObservationStatisticsDataItems(object gnssKernelResult, object colormapBrush, object item)
        {
            ((ChartItem)item).ChartKind = ChartKind.PolarArea;

            // With no statistics, the item keeps the PolarArea kind but gets no data.
            if (!(((IGNSSKernelResult)gnssKernelResult).ObservationStatistic.Count == 0))
            {
                var angleStep = 360.0 / ((IGNSSKernelResult)gnssKernelResult).ObservationStatistic.Count;

                var index = 0;
                GNSSSatelliteId satelliteId;
                var dictionary = new Dictionary<FrequencyBand, ChartDataItemCollection>();
                foreach (var frequency in ((IGNSSKernelResult)gnssKernelResult).ObservationStatistic)
                {
                    // Each sector is centred on index*angleStep: with 4 satellites the step is 90,
                    // so satellite 0 starts at -45 before NormalizeAngle.
                    var angle = NormalizeAngle((index * angleStep) - (angleStep / 2.0));
                    double numberOfFrequencyBand = frequency.Value.Count;
                    // Slot width counts every band, including skipped ones: 90 degrees with 3
                    // bands gives 30-degree slots split into 15-degree halves. Because bandIndex
                    // is not advanced for skipped bands, the bands after them move into earlier
                    // slots.
                    var angleDecalage = angleStep / numberOfFrequencyBand;
                    var bandIndex = 0;

                    foreach (var frequencyBand in frequency.Value)
                    {
                        if (frequencyBand.Value.NumberOfAvailableObservations == 0)
                        {
                            continue;
                        }

                        ChartDataItemCollection group;
                        // Uses one collection per frequency band across all satellites, so each
                        // band becomes a single colored series.
                        if (!dictionary.TryGetValue(frequencyBand.Key, out group))
                        {
                            group = new ChartDataItemCollection(frequencyBand.Key.ToString()) { ShowIdentifier = false };
                            dictionary.Add(frequencyBand.Key, group);
                        }

                        satelliteId = frequency.Key;
                        string label = satelliteId.ToString() + Sprout.Dom.FrequencyBandExtensions.ToString(frequencyBand.Key, frequency.Key.System);
                        // Formats the tooltip from the resource string with the used count first,
                        // then the available count.
                        string tooltip = string.Format(CultureInfo.InvariantCulture, (string)Alrinor.Sprout.Windows.Components.Gnss.Properties.Resources.ToolTip_Used_Available, (object)frequencyBand.Value.NumberOfUsedObservations, (object)frequencyBand.Value.NumberOfAvailableObservations);

                        AddSegment(group, label, tooltip, frequencyBand.Value.NumberOfAvailableObservations, angle + bandIndex * angleDecalage, angle + bandIndex * angleDecalage + angleDecalage / 2.0);
                        AddSegment(group, label, tooltip, frequencyBand.Value.NumberOfUsedObservations, angle + bandIndex * angleDecalage + angleDecalage / 2.0, angle + bandIndex * angleDecalage + angleDecalage);

                        bandIndex++;
                    }

                    index++;
                }

                var categoryIndex = 0;
                foreach (var group in dictionary.Values)
                {
                    // Colors are assigned by the band's position in the dictionary, counting down
                    // from the number of bands; each segment's own color is also overwritten to
                    // match.
                    var brush = (System.Windows.Media.SolidColorBrush)GetBrush(colormapBrush, dictionary.Values.Count() - categoryIndex, 0, dictionary.Values.Count());
                    group.SetBrush(brush.Color);
                    foreach (var item2 in group.Items)
                    {
                        item2.Color = brush.Color;
                    }

                    ((ChartItem)item).Add(group, false);
                    categoryIndex++;
                }
            }
        }

        #endregion Internal Methods

        #endregion Methods
    }
}
