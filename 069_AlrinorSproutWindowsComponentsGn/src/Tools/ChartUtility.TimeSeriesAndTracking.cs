using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Windows.UserControls.Chart3D;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using Dom = Alrinor.Sprout.Dom;
using DomAnalysis = Alrinor.Sprout.Dom.Analysis;

namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    internal abstract partial class ChartUtility
    {
        internal static void AddTimeSeriesDataItems(object timeSeriesPointKernelResult,
            object timeSeriesChartTemplate,
            object documentContext,
            LinearUnit linearUnit,
            object colormap,
            object item,
            object dateTimeFormat)
        {
            DateTimeFormat format = (DateTimeFormat)dateTimeFormat;
            IDocumentContext context = (IDocumentContext)documentContext;
            TimeSeriesChartTemplate chartTemplate = (TimeSeriesChartTemplate)timeSeriesChartTemplate;

            var timeSeriesResult = (DomAnalysis.ITimeSeriesPointKernelResult)timeSeriesPointKernelResult;

            // Technical points and position differences are paired by index, so both lists must be
            // present.
            if (timeSeriesResult.PositionDifferences == null || timeSeriesResult.TechnicalPoints == null)
                return;

            // Differing counts would pair a point with the wrong position difference, so nothing
            // is charted.
            if (timeSeriesResult.TechnicalPoints.Count != timeSeriesResult.PositionDifferences.Count)
                return;

            //if unit is 0,give default value
            linearUnit = linearUnit == LinearUnit.Undefined ? LinearUnit.Meter : linearUnit;

            // Each entry keeps the point's position difference, its planimetric shift as zValue
            // and its curvature as zLegendValue.
            var results = new EntityDictionary<ITechnicalPoint, (IPositionDifference positionDifference, double zValue, double zLegendValue)>();

            // These are passed by ref into every quality computation, so each point overwrites the
            // previous point's values.
            double planimetricShift = default;
            double curvature = default;
            double height = default;

            for (int index = 0; index < timeSeriesResult.TechnicalPoints.Count; index++)
            {
                ITechnicalPoint technicalPoint = timeSeriesResult.TechnicalPoints[index];

                // A point without coordinates or with an uncomputable quality gets NaN values.
                // Otherwise it would keep the previous point's values.
                if (technicalPoint.Position == null
                    || !QualityExtensions.ComputeCoordinateQuality((IQuality)technicalPoint.Position.Quality, out planimetricShift, out curvature, out height))
                {
                    planimetricShift = double.NaN;
                    curvature = double.NaN;
                }

                // TryAdd keeps the first entry for a point that appears twice, and later
                // duplicates are dropped.
                results.TryAdd(technicalPoint, (timeSeriesResult.PositionDifferences[index], planimetricShift, curvature));
            }

            // With no entries, no series and no export handler are attached to the item.
            if (results.Count == 0)
                return;

            // Local grid results are drawn as a filtered scatter. All other kinds are drawn as a
            // time series.
            if (chartTemplate.TimeSeriesResultKind == TimeSeriesResultKind.LocalGrid)
            {
                AddTimeSeriesScatterDataItems(results, linearUnit, context, item, FilterScatterPoint, null);
            }
            else
            {
                AddTimeSeriesDataItems(results, linearUnit, context, item, null, null);
            }

            ((ChartItem)item).ExportData = (stream, exportFormat) =>
            {
                stream.Flush();

                StringBuilder sb = new StringBuilder();

#if OTHER_DOMAIN_VERSION
                foreach ((ITechnicalPoint technicalPoint, (IPositionDifference positionDifference, double zValue, double zLegendValue)) in results)
                {
                    sb.Append($"{technicalPoint.Coordinates?.Y.ToString(linearUnit, context.ProjectDocumentContext.ProjectSettings.NumberFormat, true)}\t");

                    sb.Append($"{technicalPoint.Coordinates?.X.ToString(linearUnit, context.ProjectDocumentContext.ProjectSettings.NumberFormat, true)}\t");

                    sb.Append($"{technicalPoint.Coordinates?.Z.ToString(linearUnit, context.ProjectDocumentContext.ProjectSettings.NumberFormat, true)}\t");

                    sb.Append($"{technicalPoint.Description}\t");

                    // A missing reference leaves an empty field, so the column count stays the
                    // same for every row.
                    sb.Append($"{positionDifference.Ref1Coordinates?.Y.ToString(linearUnit, context.ProjectDocumentContext.ProjectSettings.NumberFormat, true)}\t");

                    sb.Append($"{positionDifference.Ref1Coordinates?.X.ToString(linearUnit, context.ProjectDocumentContext.ProjectSettings.NumberFormat, true)}\t");

                    sb.Append($"{positionDifference.Ref1Coordinates?.Z.ToString(linearUnit, context.ProjectDocumentContext.ProjectSettings.NumberFormat, true)}\t");

                    sb.Append($"{positionDifference.Ref2Coordinates?.Y.ToString(linearUnit, context.ProjectDocumentContext.ProjectSettings.NumberFormat, true)}\t");

                    sb.Append($"{positionDifference.Ref2Coordinates?.X.ToString(linearUnit, context.ProjectDocumentContext.ProjectSettings.NumberFormat, true)}\t");

                    sb.Append($"{positionDifference.Ref2Coordinates?.Z.ToString(linearUnit, context.ProjectDocumentContext.ProjectSettings.NumberFormat, true)}\t");

                    sb.Append($"{positionDifference.NeesSolution}\t");

                    // The original UtcDateTime value is cast to DateTime. Any other type throws
                    // while exporting.
                    sb.Append($"{((DateTime)technicalPoint.GetOriginalValue(nameof(IPointSource.UtcDateTime))).ToString(format)}{Environment.NewLine}");
                }
#endif

                // Encoding.UTF8.GetBytes writes no byte-order mark.
                byte[] byteData = Encoding.UTF8.GetBytes(sb.ToString());

                stream.Write(byteData, 0, byteData.Length);
            };
        }

        internal static void AddTrackedSatelliteCountDataItems(object gnssKernelResult, object item)
        {
            ((ChartItem)item).ChartKind = ChartKind.StepArea;

            // A null result or a zero count leaves the item as an empty step-area chart.
            SatelliteTracking satelliteTracking = GetTrackedSatelliteCount(gnssKernelResult);

            if (satelliteTracking == null)
            {
                return;
            }

            if (satelliteTracking.Count == 0)
            {
                return;
            }

            // One series is added per satellite system, always in this order.
            AddTrackedSatelliteCountDataItems(satelliteTracking, satelliteTracking.GPS, Alrinor.Sprout.Dom.Gnss.SatelliteSystem.GPS, item, false);
            AddTrackedSatelliteCountDataItems(satelliteTracking, satelliteTracking.Glonass, Alrinor.Sprout.Dom.Gnss.SatelliteSystem.Glonass, item, false);
            AddTrackedSatelliteCountDataItems(satelliteTracking, satelliteTracking.Galileo, Alrinor.Sprout.Dom.Gnss.SatelliteSystem.Galileo, item, false);
            AddTrackedSatelliteCountDataItems(satelliteTracking, satelliteTracking.BeiDou, Alrinor.Sprout.Dom.Gnss.SatelliteSystem.Beidou, item, false);
            AddTrackedSatelliteCountDataItems(satelliteTracking, satelliteTracking.Qzss, Alrinor.Sprout.Dom.Gnss.SatelliteSystem.QZSS, item, false);
        }

        internal static void AddTrackingStatusDataItems(object gnssKernelResult,
            object colormapBrush,
            object item)
        {
            ChartItem chartItem = (ChartItem)item;

            chartItem.ChartKind = ChartKind.RangeBar;

            int i = 0;

            // Sorting with the satellite id comparer gives every group a fixed position, and with
            // it a fixed colour.
            IOrderedEnumerable<KeyValuePair<GNSSSatelliteId, Dictionary<FrequencyBand, List<GNSSTrackingStatus>>>> satelliteGroups = ((IGNSSKernelResult)gnssKernelResult).TrackingStatus.OrderBy(x => x.Key, GNSSSatelliteIdComparer.Instance);

            foreach (var satelliteGroup in satelliteGroups)
            {
                // Nuance color based on the number of groups
                SolidColorBrush brush = (SolidColorBrush)ChartUtility.GetBrush(colormapBrush, ((IGNSSKernelResult)gnssKernelResult).TrackingStatus.Count - i, 0.0, ((IGNSSKernelResult)gnssKernelResult).TrackingStatus.Count);

                foreach (var list in satelliteGroup.Value)
                {
                    // There is one collection per satellite and frequency band, labelled with the
                    // satellite id and the band name.
                    string label = satelliteGroup.Key.ToString() + " " + GetFrequencyBandName(list.Key, satelliteGroup.Key.System);

                    var chartDataItemCollection = new ChartDataItemCollection(label)
                    {
                        LegendLabel = brush.Color.ToString(),
                    };

                    chartDataItemCollection.DisplayInLegend = false;

                    double minimumDataPoint = double.NaN;
                    double maximumDataPoint = double.NaN;

                    foreach (var trackingStatus in list.Value)
                    {
                        // Epochs without data are skipped
                        if (trackingStatus.Status == 0)
                        {
                            continue;
                        }

                        // Local-time ticks are used as the bar's low and high values, so the bars
                        // lie on a time axis.
                        var startTime = trackingStatus.StartEpoch.ToDateTime(DateTimeKind.Local);

                        var dataPointLow = startTime.Ticks;

                        var endTime = trackingStatus.EndEpoch.ToDateTime(DateTimeKind.Local);

                        var dataPointHigh = endTime.Ticks;

                        ChartDataItemRange<string, double> chartDataItemRange = new ChartDataItemRange<string, double>()
                        {
                            Label = label,
                            XValue = label,
                            YValueLow = dataPointLow,
                            YValueHigh = dataPointHigh
                        };

                        chartDataItemRange.SetPropertyValue(GetTrackingStatus(trackingStatus.Status));

                        // FLOAT is tested before FIXED, so FLOAT wins when both bits are set.
                        chartDataItemRange.SetStatus((trackingStatus.Status & TrackingStatus.FLOAT) == TrackingStatus.FLOAT ? TrackingStatus.FLOAT :
                            (trackingStatus.Status & TrackingStatus.FIXED) == TrackingStatus.FIXED ? TrackingStatus.FIXED : TrackingStatus.Unknown);

                        chartDataItemRange.SetLegendItemBrush(brush.Color);

                        chartDataItemCollection.Add(chartDataItemRange, false);

                        if (double.IsNaN(minimumDataPoint) || dataPointLow < minimumDataPoint)
                        {
                            minimumDataPoint = dataPointLow;
                        }

                        if (double.IsNaN(maximumDataPoint) || dataPointHigh > maximumDataPoint)
                        {
                            maximumDataPoint = dataPointHigh;
                        }
                    }

                    // The limits span the earliest start and the latest end of the bars that were
                    // added.
                    chartDataItemCollection.MinHorizontalAxis = (IComparable)minimumDataPoint;

                    chartDataItemCollection.MaxHorizontalAxis = (IComparable)maximumDataPoint;

                    chartItem.Add(chartDataItemCollection, false);
                }

                ++i;
            }
        }

        /// <summary>
        /// The set holds each frequency band once, however many observables use it.
        /// </summary>
        internal static HashSet<FrequencyBand> GetAvailableFrequencyBand(IEnumerable<GNSSObservable> gnssObservables)
        {
            var frequencyBands = new HashSet<FrequencyBand>();

            foreach (var gnssObservable in gnssObservables)
            {
                frequencyBands.Add(gnssObservable.FrequencyBand);
            }

            return frequencyBands;
        }

        /// <summary>
        /// The set holds each observable kind once, however many observables use it.
        /// </summary>
        internal static HashSet<ObservableKind> GetAvailableObservableKind(IEnumerable<GNSSObservable> gnssObservables)
        {
            var observableKinds = new HashSet<ObservableKind>();

            foreach (var gnssObservable in gnssObservables)
            {
                observableKinds.Add(gnssObservable.Observable);
            }

            return observableKinds;
        }

        internal static void CopyToClipboard(object frameworkElement)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                ((FrameworkElement)frameworkElement).SaveToStream(ms, new PngBitmapEncoder());

                // Passing true keeps the data on the clipboard after the application exits. The
                // "PNG" format name lets other programs read the image.
                System.Windows.Clipboard.SetDataObject(new DataObject("PNG", ms), true);
            }
        }

        internal static SolidColorBrush GetBrush(object colormap, double z, double zmin, double zmax)
        {
            int colormapIndex = 0;

            ((Alrinor.Sprout.Windows.UserControls.Chart3D.ColormapBrush)colormap).SetColormapIncrement((int)((zmax - zmin) / (((Alrinor.Sprout.Windows.UserControls.Chart3D.ColormapBrush)colormap).ColormapLength - 1)));

            ((Alrinor.Sprout.Windows.UserControls.Chart3D.ColormapBrush)colormap).SetColormapMin(zmin);

            ((Alrinor.Sprout.Windows.UserControls.Chart3D.ColormapBrush)colormap).SetColormapMax(zmax);

            ((Alrinor.Sprout.Windows.UserControls.Chart3D.ColormapBrush)colormap).SetColormapIncrement(((Alrinor.Sprout.Windows.UserControls.Chart3D.ColormapBrush)colormap).ColormapLength);

            // This maps z onto an index from 0 to ColormapLength - 1. With a length of 64, zmin 0
            // and zmax 4, z = 4 gives (63*4 + 0) / 4 = 63, and z = 1 gives (63 + 3) / 4 = 16.5,
            // which truncates to 16.
            colormapIndex = (int)(((((Alrinor.Sprout.Windows.UserControls.Chart3D.ColormapBrush)colormap).ColormapLength - 1) * (z - zmin) + zmax - z) / (zmax - zmin));

            // Values outside zmin to zmax are clamped to the first or last colour.
            if (colormapIndex < 0)
            {
                colormapIndex = 0;
            }
            if (colormapIndex >= ((Alrinor.Sprout.Windows.UserControls.Chart3D.ColormapBrush)colormap).ColormapLength)
            {
                colormapIndex = ((Alrinor.Sprout.Windows.UserControls.Chart3D.ColormapBrush)colormap).ColormapLength - 1;
            }

            SolidColorBrush solidColorBrush = ((Alrinor.Sprout.Windows.UserControls.Chart3D.ColormapBrush)colormap).ColormapBrushes()[colormapIndex];

            // Freezing lets the brush be shared across threads and elements. A frozen brush can no
            // longer be changed.
            if (solidColorBrush.CanFreeze)
            {
                solidColorBrush.Freeze();
            }

            return solidColorBrush;
        }

        internal static SolidColorBrush GetBrush(System.Windows.Media.Color color)
        {
            var brush = new SolidColorBrush(color);
            // Freezing makes the new brush read-only and shareable across threads.
            if (brush.CanFreeze)
            {
                brush.Freeze();
            }
            return brush;
        }
    }
}
