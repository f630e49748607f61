/*
 * Turns GNSS time-series results into chart series. Per-point coordinate differences and quality
 * values become sampled line series, and north/east differences become a scatter series with
 * symmetric axes. The file also builds per-system tracked-satellite counts and picks reference
 * satellites. Each sample is handed to a sampling helper twice: once converted to the chosen
 * linear unit for display and once raw. Many samples also carry a factory callback,
 * GetChartDataItem, which builds a data item with a label, a difference tooltip and read-only
 * selection data. Most builders add a collection to the ChartItem only when it holds items.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Media;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Contracts.Gnss;
using Alrinor.Sprout.Geomatics.Gnss;
using Alrinor.Sprout.Gnss;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Reporting;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    /// <summary>
    /// Contains utility methods for the setup of charts.
    /// </summary>
    internal abstract partial class ChartUtility
    {
        #region Private Methods

        /// <summary>
        /// Each result maps a point to a tuple: the position difference (which may be null), the
        /// position quality and the height quality. Each of the five values is sampled separately,
        /// so a NaN in one value drops only that series' sample for that point.
        /// </summary>
        private static void AddTimeSeriesDataItems(IDictionary<ITechnicalPoint, (IPositionDifference, double, double)> results, LinearUnit linearUnit, object documentContext, object item, Func<double, double, bool> forceSkipValue = null, Func<DateTime, DateTime, bool> forceAddEmptyValueByTimeSpan = null)
        {
            // The item must be a ChartItem, or the cast throws. The chart starts as a line chart
            // and offers line and point views.
            var deltaHAndQualityItem = (ChartItem)item;
            deltaHAndQualityItem.ChartKind = ChartKind.Line;
            deltaHAndQualityItem.AvailableChartKinds.AddRange(new List<ChartKind>() { ChartKind.Line, ChartKind.Point });

            // All five samplers receive the same skip and empty-gap predicates unchanged. Only the
            // colour and title differ between them.
            var deltaNorthingSampling = AddGenericSamplingItem(Alrinor.Sprout.Windows.Components.Gnss.Properties.Resources.Chart_DeltaNorthing, Colors.DeepSkyBlue, out _, forceSkipValue, forceAddEmptyValueByTimeSpan);
            var deltaEastingSampling = AddGenericSamplingItem(Alrinor.Sprout.Windows.Components.Gnss.Properties.Resources.Chart_DeltaEasting, Colors.Red, out _, forceSkipValue, forceAddEmptyValueByTimeSpan);
            var deltaHeightSampling = AddGenericSamplingItem(Alrinor.Sprout.Windows.Components.Gnss.Properties.Resources.Chart_DeltaHeight, Colors.LawnGreen, out _, forceSkipValue, forceAddEmptyValueByTimeSpan);
            var positionQualitySampling = AddGenericSamplingItem(Alrinor.Sprout.Windows.Components.Gnss.Properties.Resources.Chart_PositionQuality, Colors.DarkViolet, out _, forceSkipValue, forceAddEmptyValueByTimeSpan);
            var heightQualitySampling = AddGenericSamplingItem(Alrinor.Sprout.Windows.Components.Gnss.Properties.Resources.Chart_HeightQuality, Colors.Yellow, out _, forceSkipValue, forceAddEmptyValueByTimeSpan);

            foreach (var kv in results)
            {
                // A null difference removes the point from the three delta series only. Its
                // quality values are still sampled below.
                if (kv.Value.Item1 != null)
                {
                    if (!double.IsNaN(kv.Value.Item1.DX))
                    {
                        // DX is charted as northing and DY as easting, which matches the tooltip
                        // built in GetChartDataItem. For example, DX = 0.012 m in millimetres is
                        // displayed as 12, while 0.012 is kept as the raw value.
                        deltaNorthingSampling.AddSample(kv.Key.DateTime, kv.Value.Item1.DX.ToDistance(linearUnit), kv.Value.Item1.DX, () => GetChartDataItem<DateTime, double>(documentContext, kv.Key, kv.Value.Item1, linearUnit));
                    }

                    if (!double.IsNaN(kv.Value.Item1.DY))
                    {
                        deltaEastingSampling.AddSample(kv.Key.DateTime, kv.Value.Item1.DY.ToDistance(linearUnit), kv.Value.Item1.DY, () => GetChartDataItem<DateTime, double>(documentContext, kv.Key, kv.Value.Item1, linearUnit));
                    }

                    if (!double.IsNaN(kv.Value.Item1.DZ))
                    {
                        deltaHeightSampling.AddSample(kv.Key.DateTime, kv.Value.Item1.DZ.ToDistance(linearUnit), kv.Value.Item1.DZ, () => GetChartDataItem<DateTime, double>(documentContext, kv.Key, kv.Value.Item1, linearUnit));
                    }
                }

                // Quality values go through the same ToDistance conversion as the deltas, so they
                // are shown in the same linear unit.
                if (!double.IsNaN(kv.Value.Item2))
                {
                    // The factory still receives Item1, which may be null here. In that case
                    // GetChartDataItem produces an empty difference tooltip.
                    positionQualitySampling.AddSample(kv.Key.DateTime, kv.Value.Item2.ToDistance(linearUnit), kv.Value.Item2, () => GetChartDataItem<DateTime, double>(documentContext, kv.Key, kv.Value.Item1, linearUnit));
                }

                if (!double.IsNaN(kv.Value.Item3))
                {
                    heightQualitySampling.AddSample(kv.Key.DateTime, kv.Value.Item3.ToDistance(linearUnit), kv.Value.Item3, () => GetChartDataItem<DateTime, double>(documentContext, kv.Key, kv.Value.Item1, linearUnit));
                }
            }

            // DeltaEasting
            var deltaEasting = deltaEastingSampling.GetSampledChartDataItemCollection();
            // Series are attached in this order (easting, northing, height, position quality,
            // height quality), not in creation order. Any series left empty after sampling is
            // omitted.
            if (deltaEasting.Items.Count > 0)
            {
                deltaHAndQualityItem.Add(deltaEasting, false);
            }

            // DeltaNorthing
            var deltaNorthing = deltaNorthingSampling.GetSampledChartDataItemCollection();
            if (deltaNorthing.Items.Count > 0)
            {
                deltaHAndQualityItem.Add(deltaNorthing, false);
            }

            // DeltaHeight
            var deltaHeight = deltaHeightSampling.GetSampledChartDataItemCollection();
            if (deltaHeight.Items.Count > 0)
            {
                deltaHAndQualityItem.Add(deltaHeight, false);
            }

            // PositionQuality
            var positionQuality = positionQualitySampling.GetSampledChartDataItemCollection();
            if (positionQuality.Items.Count > 0)
            {
                deltaHAndQualityItem.Add(positionQuality, false);
            }

            // HeightQuality
            var heightQuality = heightQualitySampling.GetSampledChartDataItemCollection();
            if (heightQuality.Items.Count > 0)
            {
                deltaHAndQualityItem.Add(heightQuality, false);
            }
        }

        /// <summary>
        /// Scatter overload for raw GPS-time/vector results. Unlike the dictionary overload, it
        /// filters no NaN values, passes no data-item factory and always adds the series, even when
        /// it is empty.
        /// </summary>
        private static void AddTimeSeriesScatterDataItems(List<KeyValuePair<GPSTime, Vector3D>> results, LinearUnit linearUnit, object item, Func<double, double, bool> forceSkipValue = null, Func<DateTime, DateTime, bool> forceAddEmptyValueByTimeSpan = null)
        {
            ((ChartItem)item).ChartKind = ChartKind.ScatterPoint;

            // Position
            var deltaPositionSampling = AddGenericPairSamplingItem(Alrinor.Sprout.Windows.Components.Gnss.Properties.Resources.Chart_Position, Colors.Purple, results.Count, out _, forceSkipValue, forceAddEmptyValueByTimeSpan);
            // The bounds start as NaN and are widened by UpdateRange with each raw X and Y. With
            // an empty list they remain NaN when passed to the axis setters.
            var minX = double.NaN;
            var maxX = double.NaN;
            var minY = double.NaN;
            var maxY = double.NaN;
            foreach (var kv in results)
            {
                // X drives the horizontal axis and Y the vertical one. Each sample is stamped with
                // the GPS time converted to local DateTime.
                deltaPositionSampling.AddSample(
                    kv.Value.X.ToDistance(linearUnit),
                    kv.Value.X,
                    kv.Value.Y.ToDistance(linearUnit),
                    kv.Value.Y,
                    kv.Key.ToDateTime(DateTimeKind.Local));

                UpdateRange(kv.Value.X, ref minX, ref maxX);
                UpdateRange(kv.Value.Y, ref minY, ref maxY);
            }

            var scatterSeriesPosition = deltaPositionSampling.GetSampledChartDataItemCollection();
            // The vertical range uses the converted Y bounds directly. The horizontal range uses
            // the X bounds doubled: an X span of -0.01 to 0.03 m, in metres, is passed as -0.02 to
            // 0.06.
            SetSymmetricalVerticalAxisRange(minY.ToDistance(linearUnit), maxY.ToDistance(linearUnit), precision: 2, scatterSeriesPosition);
            SetSymmetricalHorizontalAxisRange((minX.ToDistance(linearUnit) * 2d), (maxX.ToDistance(linearUnit) * 2d), precision: 2, scatterSeriesPosition);

            ((ChartItem)item).Add(scatterSeriesPosition, false);
        }

        /// <summary>
        /// Scatter of north against east differences for points that carry a position difference
        /// whose DX and DY are both defined.
        /// </summary>
        private static void AddTimeSeriesScatterDataItems(IDictionary<ITechnicalPoint, (IPositionDifference, double, double)> results, LinearUnit linearUnit, object documentContext, object item, Func<double, double, bool> forceSkipValue = null, Func<DateTime, DateTime, bool> forceAddEmptyValueByTimeSpan = null)
        {
            ((ChartItem)item).ChartKind = ChartKind.ScatterPoint;

            // Position
            var deltaPositionSampling = AddGenericPairSamplingItem(Alrinor.Sprout.Windows.Components.Gnss.Properties.Resources.Chart_Position, Colors.Purple, results.Count, out _, forceSkipValue, forceAddEmptyValueByTimeSpan);
            // Bounds are updated only for accepted points, so skipped entries never widen the
            // axes.
            var minX = double.NaN;
            var maxX = double.NaN;
            var minY = double.NaN;
            var maxY = double.NaN;
            foreach (var kv in results)
            {
                // A point is plotted only if it has a difference with both DX and DY defined. DZ
                // is ignored here, and DX becomes the horizontal coordinate.
                if (kv.Value.Item1 != null && !double.IsNaN(kv.Value.Item1.DX) && !double.IsNaN(kv.Value.Item1.DY))
                {
                    deltaPositionSampling.AddSample(kv.Value.Item1.DX.ToDistance(linearUnit), kv.Value.Item1.DX, kv.Value.Item1.DY.ToDistance(linearUnit), kv.Value.Item1.DY, kv.Key.DateTime, () => GetChartDataItem<double, double>(documentContext, kv.Key, kv.Value.Item1, linearUnit));
                    UpdateRange(kv.Value.Item1.DX, ref minX, ref maxX);
                    UpdateRange(kv.Value.Item1.DY, ref minY, ref maxY);
                }
            }

            var scatterSeriesPosition = deltaPositionSampling.GetSampledChartDataItemCollection();
            // Axes are set and the series attached only when at least one point was accepted. As a
            // result, the NaN initial bounds never reach the axis setters in this overload.
            if (scatterSeriesPosition.Items.Count > 0)
            {
                SetSymmetricalVerticalAxisRange(minY.ToDistance(linearUnit), maxY.ToDistance(linearUnit), precision: 2, scatterSeriesPosition);
                SetSymmetricalHorizontalAxisRange((minX.ToDistance(linearUnit) * 2d), (maxX.ToDistance(linearUnit) * 2d), precision: 2, scatterSeriesPosition);

                ((ChartItem)item).Add(scatterSeriesPosition, false);
            }
        }

        /// <summary>
        /// The tracking object must be a SortedList keyed by GPS time, so points come out in time
        /// order. For each epoch, the count used is that of the first frequency entry belonging to
        /// the requested system.
        /// </summary>
        private static void AddTrackedSatelliteCountDataItems(object satelliteTracking, object name, SatelliteSystem satelliteSystem, object chartItem, bool isEditable)
        {
            var tracking = (SortedList<GPSTime, Dictionary<GNSSFrequency, int>>)satelliteTracking;
            var itemCollection = new ChartDataItemCollection((string)name)
            {
                Color = SatelliteSystemsColors[satelliteSystem],
                CanUpdateStatistics = false,
                Tag = satelliteSystem,
                IsEditable = isEditable
            };

            for (int i = 0; i < tracking.Count; i++)
            {
                // FirstOrDefault returns a default pair when the epoch has no entry for this
                // system. The system comparison on the next line is how that case is recognised
                // and skipped, leaving no point for that epoch.
                var valueItem = tracking.Values[i].FirstOrDefault(p => p.Key.System == satelliteSystem);
                if (valueItem.Key.System != satelliteSystem)
                {
                    continue;
                }

                var value = valueItem.Value;
                // Only the final epoch, with a zero count, borrows the previous epoch's count for
                // display. For example, counts 8, 9, 0 display as 8, 9, 9, while the raw value of
                // the last point stays 0. Nothing is borrowed if the previous epoch lacks this
                // system.
                if (i > 0 && i == tracking.Count - 1 && value == 0)
                {
                    var previousValueItem = tracking.Values[i - 1].FirstOrDefault(p => p.Key.System == satelliteSystem);
                    if (previousValueItem.Key.System == satelliteSystem)
                    {
                        value = previousValueItem.Value;
                    }
                }

                // A zero displayed count becomes a null Y value, which leaves a gap instead of a
                // point on the axis. The raw value always keeps the count as read from the list.
                var dataItem = new ChartDataItem<DateTime, int?>()
                {
                    XValue = tracking.Keys[i].ToDateTime(DateTimeKind.Local),
                    YValue = value == 0 ? (int?)null : value,
                    YRawValue = valueItem.Value,
                    Tag = itemCollection.Tag
                };
                itemCollection.Add(dataItem, false);
            }

            // Empty collections are dropped from non-editable charts. Editable charts still
            // receive them, but hidden, with the name recorded in the hidden-collections list.
            if (itemCollection.Items.Count > 0 || isEditable)
            {
                if (isEditable && itemCollection.Items.Count == 0)
                {
                    itemCollection.IsVisible = false;
                    ((ChartItem)chartItem).HiddenChartDataItemCollections.Add((string)name);
                }

                // Add data to chart item
                ((ChartItem)chartItem).Add(itemCollection, false);
            }
        }

        /// <summary>
        /// Builds the data item used when a sampled point is displayed or selected. The point must
        /// implement IMetadataProvider for the representation lookup, and the difference may be
        /// null.
        /// </summary>
        private static IChartDataItem GetChartDataItem<Tx, Ty>(object documentContext, object technicalPoint, object positionDifference, LinearUnit linearUnit)
        {
            // A null context, or a context without a live perspective, yields a bare item with no
            // label, tooltip or object reference.
            if (((IDocumentContext)documentContext)?.Perspective == null || ((IDocumentContext)documentContext).Perspective.IsDisposed)
            {
                // If the perspective was closed during GetChartDataItem, return an empty object. If it is not done the chart control searches for the perspective and crashes.
                return new ChartDataItem<Tx, Ty>();
            }

            var toolTip = new StringBuilder();
            // The tooltip has three lines in the order easting (DY), northing (DX), height (DZ).
            // The last line has no trailing line break.
            if (positionDifference != null)
            {
                toolTip.AppendLine(Alrinor.Sprout.Windows.Components.Gnss.Properties.Resources.Chart_DeltaEasting + ": " + ((IPositionDifference)positionDifference).DY.ToDistanceString(linearUnit));
                toolTip.AppendLine(Alrinor.Sprout.Windows.Components.Gnss.Properties.Resources.Chart_DeltaNorthing + ": " + ((IPositionDifference)positionDifference).DX.ToDistanceString(linearUnit));
                toolTip.Append(Alrinor.Sprout.Windows.Components.Gnss.Properties.Resources.Chart_DeltaHeight + ": " + ((IPositionDifference)positionDifference).DZ.ToDistanceString(linearUnit));
            }

            var representation = ((IDocumentContext)documentContext).Perspective.RepresentationProvider.GetRepresentation((IMetadataProvider)technicalPoint);
            // Keeps the entity's label and image but replaces its tooltip with the three
            // coordinate differences, or with an empty one when no difference is given.
            representation = new Alrinor.Sprout.Dom.Features.EntityRepresentation(representation.Label, representation.ImageKey, toolTip.ToString());

            // The item references the point through ObjectReference. Its selection extension is
            // read-only and carries the same difference, possibly null, so a selection can show
            // it.
            var startPointChartDataItem = new DomainObjectChartDataItem<Tx, Ty>()
            {
                ObjectReference = ObjectReference.Create(technicalPoint as Identifyable),
                SelectionExtension = new TimeSeriesPointResultSelectionExtension()
                {
                    IsReadOnlyMode = true,
                    PositionDifference = (IPositionDifference)positionDifference
                },
                Label = representation.Label,
                ImageKey = representation.ImageKey,
                ToolTip = representation.ToolTip
            };

            return startPointChartDataItem;
        }

        /// <summary>
        ///     Returns the <see cref="GNSSSatelliteId" /> of the (heighest) satellite with the largest elevation angle.
        /// </summary>
        /// <param name="elevationAzimuth">
        ///     A dictionary assigning <see cref="GNSSSatelliteId" /> and their
        ///     <see cref="GNSSElevationAzimuth" />.
        /// </param>
        /// <param name="availableGNSSSatelliteIds"> The available Satellite IDs.</param>
        /// <returns> The <see cref="GNSSSatelliteId" /> of the satellite with the largest elevation angle.</returns>
        private static GNSSSatelliteId GetReferenceSatelliteId(Dictionary<GNSSSatelliteId, List<GNSSElevationAzimuth>> elevationAzimuth, ICollection<GNSSSatelliteId> availableGNSSSatelliteIds)
        {
            // Starting at 0.0 means only a satellite whose highest elevation is strictly positive
            // can be chosen. If none qualifies, UndefinedGNSSSatelliteId is returned. On equal
            // maxima, the first satellite in enumeration order is kept.
            var result = 0.0;
            var referenceSatelliteId = UndefinedGNSSSatelliteId;
            foreach (var pair in elevationAzimuth)
            {
                // A null set of available satellites disables this filter, so every satellite in
                // the dictionary is considered.
                if (availableGNSSSatelliteIds != null && !availableGNSSSatelliteIds.Contains(pair.Key))
                {
                    // we don't have the reference satellite in our collection of available satellites
                    continue;
                }

                // Each elevation list must be non-empty, since Max on an empty sequence throws.
                var maxElevationAngle = pair.Value.Select(p => p.Elevation).Max();
                if (maxElevationAngle > result)
                {
                    result = maxElevationAngle;
                    referenceSatelliteId = pair.Key;
                }
            }

            return referenceSatelliteId;
        }

        /// <summary>
        /// Same highest-elevation rule as the overload above. Additionally, the satellite needs at
        /// least one L1 and one L2 residual, and both residual dictionaries must be non-null.
        /// </summary>
        private static GNSSSatelliteId GetReferenceSatelliteId(IReadOnlyDictionary<GNSSSatelliteId, List<GNSSElevationAzimuth>> elevationAzimuth, IReadOnlyDictionary<GNSSSatelliteId, List<GNSSResidual>> gnssResidualsL1, IReadOnlyDictionary<GNSSSatelliteId, List<GNSSResidual>> gnssResidualsL2, ICollection<GNSSSatelliteId> availableGNSSSatelliteIds)
        {
            var result = 0.0;
            var referenceSatelliteId = UndefinedGNSSSatelliteId;
            foreach (var pair in elevationAzimuth)
            {
                if (availableGNSSSatelliteIds != null && !availableGNSSSatelliteIds.Contains(pair.Key))
                {
                    // we don't have the reference satellite in our collection of available satellites
                    continue;
                }

                // A satellite missing from either residual dictionary, or having an empty list
                // there, is skipped before its elevation is examined.
                if (!gnssResidualsL1.TryGetValue(pair.Key, out var residualsL1) || residualsL1.Count == 0 || !gnssResidualsL2.TryGetValue(pair.Key, out var residualsL2) || residualsL2.Count == 0)
                {
                    // satellite did not survive the NLSQ
                    continue;
                }

                var maxElevationAngle = pair.Value.Select(p => p.Elevation).Max();
                if (maxElevationAngle > result)
                {
                    result = maxElevationAngle;
                    referenceSatelliteId = pair.Key;
                }
            }

            return referenceSatelliteId;
        }

        /// <summary>
        /// Ignores elevation entirely. It returns the first satellite, in dictionary enumeration
        /// order across observables, that has at least one residual and is available. It returns
        /// UndefinedGNSSSatelliteId when none matches, and a null available set accepts all
        /// satellites.
        /// </summary>
        private static GNSSSatelliteId GetReferenceSatelliteId(Dictionary<GNSSObservable, Dictionary<GNSSSatelliteId, List<GNSSResidual>>> residuals, HashSet<GNSSSatelliteId> availableGNSSSatelliteIds)
        {
            var id = (from valuePair in residuals
                      where valuePair.Value != null // Added because residuals can return null here
                      from residualsPair in valuePair.Value
                      where residualsPair.Value.Any()
                      where availableGNSSSatelliteIds == null || availableGNSSSatelliteIds.Contains(residualsPair.Key)
                      select residualsPair.Key).DefaultIfEmpty(UndefinedGNSSSatelliteId).First();

            return id;
        }
        #endregion
    }
}
