/*
 * Builds chart series from a GNSS result. One chart shows tracked satellite counts per
 * constellation as a step area, and the other shows each satellite's visible periods as range
 * bars. Both methods take untyped arguments, cast them to ChartItem and the GNSS result
 * interfaces, and read the processing parameters to decide which series get data. For a planning
 * result (IGNSSPlanning), a constellation or satellite that is switched off still gets a series,
 * but it is empty and listed as hidden, so it can be switched back on. For any other result, only
 * the computed series are added. Constellation colours come from SatelliteSystemsColors, and
 * satellite colours come from the colormap brush.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Media;

using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Windows.Components.Gnss.Properties;

namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    using Resources = Alrinor.Sprout.Windows.Components.Gnss.Properties.Resources;
    internal abstract partial class ChartUtility
    {
        /// <summary>
        /// Adds the satellite count data items.
        /// </summary>
        /// <param name="gnssKernelResult">The GNSS kernel result.</param>
        /// <param name="item">The item.</param>
        internal static void AddSatelliteCountDataItems(object gnssKernelResult, object item)
        {
            ((ChartItem)item).ChartKind = ChartKind.StepArea;

            var satelliteTracking = GetSatelliteCount(gnssKernelResult);

            // A null or empty count collection ends the method here, so the item keeps only its
            // StepArea kind and no series at all.
            if (satelliteTracking == null)
            {
                return;
            }

            if (satelliteTracking.Count == 0)
            {
                return;
            }

            SatelliteSystem? enabledSatelliteSystems;

            // With no processing parameters, enabledSatelliteSystems stays null, and every
            // constellation below takes the computed branch.
            var gnssProcessingParameters = GetProcessingParameters(gnssKernelResult);

            if (gnssProcessingParameters == null)
            {
                enabledSatelliteSystems = null;
            }
            else
            {
                enabledSatelliteSystems = gnssProcessingParameters.SatelliteSystem;
            }

            // The enabled-systems mask only matters for planning results. Any other result gets
            // computed series for all five constellations, whatever the mask says.
            bool mustInit = gnssKernelResult is IGNSSPlanning;

            // Example: for a planning result with the mask GPS|Galileo, GPS and Galileo get
            // computed series. Glonass, Beidou and QZSS get empty hidden placeholders that keep
            // their colour and system tag.
            if (!mustInit || !enabledSatelliteSystems.HasValue || enabledSatelliteSystems.Value.HasFlag(SatelliteSystem.GPS))
            {
                AddTrackedSatelliteCountDataItems(satelliteTracking, Resources.TrackingSummaryGpsLabel, SatelliteSystem.GPS, item, mustInit);
            }
            else
            {
                ((ChartItem)item).HiddenChartDataItemCollections.Add(Resources.TrackingSummaryGpsLabel);
                ((ChartItem)item).Add(new ChartDataItemCollection(Resources.TrackingSummaryGpsLabel, false)
                {
                    Color = SatelliteSystemsColors[SatelliteSystem.GPS],
                    CanUpdateStatistics = false,
                    Tag = SatelliteSystem.GPS,
                    IsEditable = true,
                }, false);
            }

            // Same rule as for GPS, applied to the Glonass flag.
            if (!mustInit || !enabledSatelliteSystems.HasValue || enabledSatelliteSystems.Value.HasFlag(SatelliteSystem.Glonass))
            {
                AddTrackedSatelliteCountDataItems(satelliteTracking, Resources.TrackingSummaryGlonassLabel, SatelliteSystem.Glonass, item, mustInit);
            }
            else
            {
                ((ChartItem)item).HiddenChartDataItemCollections.Add(Resources.TrackingSummaryGlonassLabel);
                ((ChartItem)item).Add(new ChartDataItemCollection(Resources.TrackingSummaryGlonassLabel, false)
                {
                    Color = SatelliteSystemsColors[SatelliteSystem.Glonass],
                    CanUpdateStatistics = false,
                    Tag = SatelliteSystem.Glonass,
                    IsEditable = true,
                }, false);
            }

            // The Beidou flag uses the Compass label for both the computed series and the hidden
            // placeholder.
            if (!mustInit || !enabledSatelliteSystems.HasValue || enabledSatelliteSystems.Value.HasFlag(SatelliteSystem.Beidou))
            {
                AddTrackedSatelliteCountDataItems(satelliteTracking, Resources.TrackingSummaryCompassLabel, SatelliteSystem.Beidou, item, mustInit);
            }
            else
            {
                ((ChartItem)item).HiddenChartDataItemCollections.Add(Resources.TrackingSummaryCompassLabel);
                ((ChartItem)item).Add(new ChartDataItemCollection(Resources.TrackingSummaryCompassLabel, false)
                {
                    Color = SatelliteSystemsColors[SatelliteSystem.Beidou],
                    CanUpdateStatistics = false,
                    Tag = SatelliteSystem.Beidou,
                    IsEditable = true,
                }, false);
            }

            // Same rule as for GPS, applied to the Galileo flag.
            if (!mustInit || !enabledSatelliteSystems.HasValue || enabledSatelliteSystems.Value.HasFlag(SatelliteSystem.Galileo))
            {
                AddTrackedSatelliteCountDataItems(satelliteTracking, Resources.TrackingSummaryGalileoLabel, SatelliteSystem.Galileo, item, mustInit);
            }
            else
            {
                ((ChartItem)item).HiddenChartDataItemCollections.Add(Resources.TrackingSummaryGalileoLabel);
                ((ChartItem)item).Add(new ChartDataItemCollection(Resources.TrackingSummaryGalileoLabel, false)
                {
                    Color = SatelliteSystemsColors[SatelliteSystem.Galileo],
                    CanUpdateStatistics = false,
                    Tag = SatelliteSystem.Galileo,
                    IsEditable = true,
                }, false);
            }

            // Same rule as for GPS, applied to the QZSS flag.
            if (!mustInit || !enabledSatelliteSystems.HasValue || enabledSatelliteSystems.Value.HasFlag(SatelliteSystem.QZSS))
            {
                AddTrackedSatelliteCountDataItems(satelliteTracking, Resources.TrackingSummaryQzssLabel, SatelliteSystem.QZSS, item, mustInit);
            }
            else
            {
                ((ChartItem)item).HiddenChartDataItemCollections.Add(Resources.TrackingSummaryQzssLabel);
                ((ChartItem)item).Add(new ChartDataItemCollection(Resources.TrackingSummaryQzssLabel, false)
                {
                    Color = SatelliteSystemsColors[SatelliteSystem.QZSS],
                    CanUpdateStatistics = false,
                    Tag = SatelliteSystem.QZSS,
                    IsEditable = true,
                }, false);
            }
        }

        /// <summary>
        /// Adds the satellite visibility data items.
        /// </summary>
        /// <param name="gnssKernelResult">The GNSS kernel result.</param>
        /// <param name="colormapBrush">The colormap brush.</param>
        /// <param name="item">The item.</param>
        internal static void AddSatelliteVisibilityDataItems(object gnssKernelResult, object colormapBrush, object item)
        {
            // Returning here leaves the item's ChartKind unchanged, unlike a result that merely
            // has no elevation data.
            if (gnssKernelResult == null)
            {
                return;
            }

            var processingParameters = GetProcessingParameters(gnssKernelResult);

            // When there are no parameters, or their DisabledSatellites is null, this falls back
            // to an empty set, so the Contains checks below never see null.
            ISet<GNSSSatelliteId> disabledSatellites = (processingParameters == null
                                          ? null
                                          : ((IGNSSProcessingParameters)processingParameters).DisabledSatellites) ??
                                     new HashSet<GNSSSatelliteId>();

            bool mustInit = gnssKernelResult is IGNSSPlanning;

            // The dictionary is copied so that the entries added for disabled satellites do not
            // change the result's own ElevationAzimuth map.
            var elevationAzimuths = new Dictionary<GNSSSatelliteId, List<GNSSElevationAzimuth>>(((IGNSSKernelResult)gnssKernelResult).ElevationAzimuth);

            if (mustInit)
            {
                foreach (var disabledSatellite in disabledSatellites)
                {
                    // TryAdd keeps any existing track. A disabled satellite that has no data still
                    // gets a row, so it can appear as a hidden series.
                    elevationAzimuths.TryAdd(disabledSatellite, new List<GNSSElevationAzimuth>());
                }
            }

            ((ChartItem)item).ChartKind = ChartKind.RangeBar;

            int i = 0;

            // Sorting with GNSSSatelliteIdComparer fixes the row order, and with it the colour
            // each satellite receives. Hidden rows count toward i as well.
            foreach (var kvp in elevationAzimuths.OrderBy(k => k.Key, new GNSSSatelliteIdComparer()))
            {
                // The colour index runs downward from Count to 1 over the range 0 to Count. With
                // three satellites, the rows get 3, 2 and 1.
                var brush = (SolidColorBrush)GetBrush(colormapBrush, elevationAzimuths.Count - i, 0, elevationAzimuths.Count);

                var dataItemTitle = kvp.Key.ToString();

                // In planning mode, a disabled satellite becomes an empty hidden series even if it
                // has visibility samples.
                if (mustInit && disabledSatellites.Contains(kvp.Key))
                {
                    ((ChartItem)item).HiddenChartDataItemCollections.Add(dataItemTitle);
                    ((ChartItem)item).Add(new ChartDataItemCollection(dataItemTitle, false)
                    {
                        Color = brush.Color,
                        TrackGroup = kvp.Key.System,
                        CanUpdateStatistics = false,
                        Tag = kvp.Key,
                        IsEditable = true,
                    }, false);

                    i++;
                    continue;
                }

                ChartDataItemCollection dataItem = new ChartDataItemCollection(dataItemTitle)
                {
                    Color = brush.Color,
                    TrackGroup = kvp.Key.System,
                    CanUpdateStatistics = false,
                    Tag = kvp.Key,
                };

                // These bounds are passed by ref for each interval that is added. If the satellite
                // has no interval, they stay NaN.
                var minHorizontalAxisValue = double.NaN;
                var maxHorizontalAxisValue = double.NaN;

                // The loop below works as a small state machine. start is the epoch of the first
                // Visible sample in a run, and end is the epoch of the latest Visible sample after
                // it.
                GPSTime start = null, end = null;
                foreach (var elevationAzimuth in kvp.Value)
                {
                    // Because of the continue, the opening sample never sets end. A run made of a
                    // single Visible sample at the very end of the data therefore leaves end null
                    // and is dropped.
                    if (start == null && elevationAzimuth.Status == GNSSElevationAzimuth.Visibility.Visible)
                    {
                        start = elevationAzimuth.Epoch;
                        continue;
                    }

                    // A run closes at the epoch of the Setting or Invisible sample, not at the
                    // last Visible one. Any other status neither opens nor closes a run.
                    if (start != null &&
                        (elevationAzimuth.Status == GNSSElevationAzimuth.Visibility.Setting ||
                         elevationAzimuth.Status == GNSSElevationAzimuth.Visibility.Invisible))
                    {
                        AddSatelliteVisibilityDataItem(dataItem, dataItemTitle, start, elevationAzimuth.Epoch, brush, ref minHorizontalAxisValue, ref maxHorizontalAxisValue);
                        start = null;
                        end = null;
                    }

                    // Example: with V(t1), V(t2), Setting(t3), V(t4), V(t5), the interval t1 to t3
                    // is added inside the loop, and t4 to t5 is added after it.
                    if (elevationAzimuth.Status == GNSSElevationAzimuth.Visibility.Visible)
                    {
                        end = elevationAzimuth.Epoch;
                    }
                }

                // A run still open when the samples end is closed at its last Visible epoch.
                if (start != null && end != null)
                {
                    AddSatelliteVisibilityDataItem(dataItem, dataItemTitle, start, end, brush, ref minHorizontalAxisValue, ref maxHorizontalAxisValue);
                }

                dataItem.MinHorizontalAxis = minHorizontalAxisValue;
                dataItem.MaxHorizontalAxis = maxHorizontalAxisValue;
                // Computed visibility series are editable only for planning results.
                dataItem.IsEditable = mustInit;

                ((ChartItem)item).Add(dataItem, false);

                // i is incremented for every row, including hidden ones, so each colour index
                // matches the row's sorted position.
                i++;
            }
        }
    }
}
