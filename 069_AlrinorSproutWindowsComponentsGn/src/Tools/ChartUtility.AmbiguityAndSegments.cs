/*
 * Turns GNSS processing statistics into series for the chart items: ambiguity coverage per
 * frequency band, ambiguity counts per satellite system, satellite visibility ranges, flat
 * segments, and coordinate time series with optional quality curves. Every method takes the chart
 * objects as object and casts them to ChartItem, ChartDataItemCollection or a template type, so a
 * wrong argument type fails at the cast. Items are added with the second argument false, and the
 * bar-chart series turn off CanUpdateStatistics. The visibility helper widens a minimum and
 * maximum shared with the caller through ref parameters. The time-series helper also fills a
 * caller-supplied dictionary with the quality values it computes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Media;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility;
using Telerik.Windows.Controls.ChartView;
using Colors = System.Windows.Media.Colors;

namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    /// <summary>
    /// Helper class to create and update telerik charts.
    /// </summary>
    internal abstract partial class ChartUtility
    {
        #region Private Methods

        /// <summary>
        /// Builds a stacked bar chart with one bar per valid frequency band. The statistic must be
        /// an IGNSSAmbiguityStatistic. Bands with no entry in AmbiguityFrequencyBandCoverage are
        /// skipped for all four series, so every series has the same set of X categories.
        /// </summary>
        private static void AddAmbiguityFrequencyGroupCoverage(object item, object ambiguityStatistic)
        {
            ChartItem chartItem = (ChartItem)item;
            chartItem.ChartKind = ChartKind.BarStacked;

            // The four colors come from AmbiguityGNSSFrequency indices 0, 1, 3 and 2, so the
            // palette needs at least four entries.
            ChartDataItemCollection fixedDataCategory = new ChartDataItemCollection(Properties.Resources.Chart_Fixed) { Color = AmbiguityGNSSFrequency[0] };
            fixedDataCategory.CanUpdateStatistics = false;

            ChartDataItemCollection notFixedWithPhaseDataCategory = new ChartDataItemCollection(Properties.Resources.Chart_InitialFixWithContradiction) { Color = AmbiguityGNSSFrequency[1] };
            notFixedWithPhaseDataCategory.Description = Properties.Resources.Chart_PercentageOfNotFixedAmbiguities;
            notFixedWithPhaseDataCategory.CanUpdateStatistics = false;

            ChartDataItemCollection notFixedWithoutPhaseDataCategory = new ChartDataItemCollection(Properties.Resources.Chart_UnknownOrIncorrect) { Color = AmbiguityGNSSFrequency[3], Description = Properties.Resources.Chart_PercentageOfNotFixedAmbiguitiesBecasueOfMissingPhase };
            notFixedWithoutPhaseDataCategory.CanUpdateStatistics = false;

            ChartDataItemCollection totalDataCategory = new ChartDataItemCollection(Properties.Resources.Chart_Total) { Color = AmbiguityGNSSFrequency[2] };
            totalDataCategory.CanUpdateStatistics = false;

            foreach (var frequencyBand in AmbiguityStatisticsChartTemplate.GetValidFrequencyBands())
            {
                // The same lookup runs against the statistic for every band that
                // GetValidFrequencyBands returns.
                if (((IGNSSAmbiguityStatistic)ambiguityStatistic).AmbiguityFrequencyBandCoverage.TryGetValue(frequencyBand, out GNSSAmbiguityCoverage coverage))
                {
                    string frequencyBandTranslation = ResidualChartTemplate.GetTranslation(frequencyBand);
                    // YValue scales the stored fraction by 100, but the label prints the unscaled
                    // fraction with two decimals. For a coverage of 0.256 the bar height is 25.6
                    // and the label is "0.26". A value that rounds to zero gets an empty label, so
                    // no "0.00" text appears on an empty stack.
                    fixedDataCategory.Add(new ChartDataItem<string, double> { Label = MathPrecision.AlmostZero(coverage.PercentageOfFixedAmbiguities) ? string.Empty : coverage.PercentageOfFixedAmbiguities.ToString(@"F2", CultureInfo.InvariantCulture), XValue = frequencyBandTranslation, YValue = coverage.PercentageOfFixedAmbiguities * 100, Color = fixedDataCategory.Color}, false);
                    notFixedWithPhaseDataCategory.Add(new ChartDataItem<string, double> { Label = MathPrecision.IsZero(coverage.PercentageOfNotFixedAmbiguities) ? string.Empty : coverage.PercentageOfNotFixedAmbiguities.ToString(@"F2", CultureInfo.InvariantCulture), XValue = frequencyBandTranslation, YValue = coverage.PercentageOfNotFixedAmbiguities * 100, Color = notFixedWithPhaseDataCategory.Color}, false);
                    notFixedWithoutPhaseDataCategory.Add(new ChartDataItem<string, double> { Label = MathPrecision.IsZero(coverage.PercentageOfNotFixedAmbiguitiesBecasueOfMissingPhase) ? string.Empty : coverage.PercentageOfNotFixedAmbiguitiesBecasueOfMissingPhase.ToString(@"F2", CultureInfo.InvariantCulture), XValue = frequencyBandTranslation, YValue = coverage.PercentageOfNotFixedAmbiguitiesBecasueOfMissingPhase * 100, Color = notFixedWithoutPhaseDataCategory.Color}, false);
                    // The series labelled Chart_Total holds
                    // PercentageOfNotFixedAmbiguitiesWithContradiction, not a sum of the other
                    // series.
                    totalDataCategory.Add(new ChartDataItem<string, double> { Label = MathPrecision.IsZero(coverage.PercentageOfNotFixedAmbiguitiesWithContradiction) ? string.Empty : coverage.PercentageOfNotFixedAmbiguitiesWithContradiction.ToString(@"F2", CultureInfo.InvariantCulture), XValue = frequencyBandTranslation, YValue = coverage.PercentageOfNotFixedAmbiguitiesWithContradiction * 100, Color = totalDataCategory.Color}, false);
                }
            }

            // The stacking order comes from the order in which series are added here, not the
            // order they were created. The third slice is the total/contradiction series, and the
            // missing-phase series is on top.
            chartItem.DataItemCollection.Add(fixedDataCategory);
            chartItem.DataItemCollection.Add(notFixedWithPhaseDataCategory);
            chartItem.DataItemCollection.Add(totalDataCategory);
            chartItem.DataItemCollection.Add(notFixedWithoutPhaseDataCategory);
        }

        /// <summary>
        /// Builds a clustered bar chart with four counts for each valid satellite system that has
        /// an entry in AmbiguityNumeration. Systems without an entry get no bars at all.
        /// </summary>
        private static void AddAmbiguityNumeration(object item, object ambiguityStatistic)
        {
            ChartItem chartItem = (ChartItem)item;
            chartItem.ChartKind = ChartKind.BarCluster;

            ChartDataItemCollection fixedDataCategory = new ChartDataItemCollection(Properties.Resources.Chart_Fixed) { Color = AmbiguityNumeration[0], Description = Properties.Resources.Chart_NumberOfFixedAmbiguities };
            fixedDataCategory.CanUpdateStatistics = false;

            ChartDataItemCollection possibleFixesDataCategory = new ChartDataItemCollection(Properties.Resources.Chart_PossibleIndependentFixes) { Color = AmbiguityNumeration[1], Description = Properties.Resources.Chart_NumberOfPossibleFixedAmbiguities };
            possibleFixesDataCategory.CanUpdateStatistics = false;

            ChartDataItemCollection fixesDataCategory = new ChartDataItemCollection(Properties.Resources.Chart_IndependentFixes) { Color = AmbiguityNumeration[2] };
            fixesDataCategory.CanUpdateStatistics = false;

            ChartDataItemCollection totalDataCategory = new ChartDataItemCollection(Properties.Resources.Chart_Total) { Color = AmbiguityNumeration[3] };
            totalDataCategory.CanUpdateStatistics = false;

            foreach (var satelliteSystem in AmbiguityStatisticsChartTemplate.GetValidSatelliteSystems())
            {
                if (((IGNSSAmbiguityStatistic)ambiguityStatistic).AmbiguityNumeration.TryGetValue(satelliteSystem, out GNSSAmbiguityNumeration numeration))
                {
                    // GetFlagsTranslation is used because satellite systems are translated as a
                    // flags enum. The result is the shared X category for all four bars of this
                    // system.
                    string satelliteSystemTranslation = EnumTranslationProvider.GetFlagsTranslation(satelliteSystem);
                    // Each count becomes the bar height directly, and its text label is left empty
                    // when the count is 0.
                    fixedDataCategory.Add(new ChartDataItem<string, double> { Label = numeration.NumberOfFixedAmbiguities == 0 ? string.Empty : numeration.NumberOfFixedAmbiguities.ToString(), XValue = satelliteSystemTranslation, YValue = numeration.NumberOfFixedAmbiguities, Color = fixedDataCategory.Color}, false);
                    fixesDataCategory.Add(new ChartDataItem<string, double> { Label = numeration.NumberOfIndependentFixedAmbiguities == 0 ? string.Empty : numeration.NumberOfIndependentFixedAmbiguities.ToString(), XValue = satelliteSystemTranslation, YValue = numeration.NumberOfIndependentFixedAmbiguities, Color = fixesDataCategory.Color}, false);
                    totalDataCategory.Add(new ChartDataItem<string, double> { Label = numeration.NumberOfUnknownAmbiguities == 0 ? string.Empty : numeration.NumberOfUnknownAmbiguities.ToString(), XValue = satelliteSystemTranslation, YValue = numeration.NumberOfUnknownAmbiguities, Color = totalDataCategory.Color}, false);
                    possibleFixesDataCategory.Add(new ChartDataItem<string, double> { Label = numeration.PossibleNumberOfIndependentFixedAmbiguities == 0 ? string.Empty : numeration.PossibleNumberOfIndependentFixedAmbiguities.ToString(), XValue = satelliteSystemTranslation, YValue = numeration.PossibleNumberOfIndependentFixedAmbiguities, Color = possibleFixesDataCategory.Color}, false);
                }
            }

            // Adding the series in this order places the bars fixed, total, independent fixes,
            // possible independent fixes from left to right in each cluster. This order differs
            // from the order the series were created.
            chartItem.DataItemCollection.Add(fixedDataCategory);
            chartItem.DataItemCollection.Add(totalDataCategory);
            chartItem.DataItemCollection.Add(fixesDataCategory);
            chartItem.DataItemCollection.Add(possibleFixesDataCategory);
        }

        /// <summary>
        /// Adds one horizontal range bar for a satellite, from startEpoch to endEpoch, as
        /// local-time DateTime ticks. It also widens the running time range held by the caller. The
        /// caller should start minValue and maxValue as NaN, or as the result of an earlier call,
        /// because NaN is how the method marks a value not yet set.
        /// </summary>
        private static void AddSatelliteVisibilityDataItem(object dataCollection, object category, object startEpoch, object endEpoch, object brush, ref double minValue, ref double maxValue)
        {
            // Both epochs are converted to local time before taking Ticks, so the values match the
            // local DateTime axis used elsewhere.
            long start = ((GPSTime)startEpoch).ToDateTime(DateTimeKind.Local).Ticks;
            long end = ((GPSTime)endEpoch).ToDateTime(DateTimeKind.Local).Ticks;

            ((ChartDataItemCollection)dataCollection).Add(new ChartDataItemRange<string, double>
            {
                Label = (string)category,
                XValue = (string)category,
                YValueLow = start,
                YValueHigh = end,
                AvailabilityStatus = TrackingStatus.NoChange,
                Color = ((Brush)brush).EnsureDerivedClass<SolidColorBrush>().Color
            }, false);

            // The first call replaces NaN. Later calls only lower the bound. For example, with
            // ranges at ticks 100–200 and then 50–150, minValue ends at 50 and maxValue at 200.
            if (double.IsNaN(minValue) || start < minValue)
            {
                minValue = start;
            }

            if (double.IsNaN(maxValue) || end > maxValue)
            {
                maxValue = end;
            }
        }

        /// <summary>
        /// Adds three points under one label: the origin (0, 0), then (minValue, value) and
        /// (maxValue, value). A line series drawn from these points rises from the origin to a flat
        /// level at value across the X range. Only the two level points carry the tooltip.
        /// </summary>
        private static void AddSegment(object dataCollection, object label, object tooltip, double value, double minValue, double maxValue)
        {
            ((ChartDataItemCollection)dataCollection).Add(new ChartDataItem<double?, double?>
            {
                Label = ((string)label),
                XValue = 0,
                YValue = 0
            }, false);

            ((ChartDataItemCollection)dataCollection).Add(new ChartDataItem<double?, double?>
            {
                Label = ((string)label),
                XValue = minValue,
                YValue = value,
            }.Tee(c => c.SetTooltip(tooltip)), false);

            ((ChartDataItemCollection)dataCollection).Add(new ChartDataItem<double?, double?>
            {
                Label = ((string)label),
                XValue = maxValue,
                YValue = value,
            }.Tee(c => c.SetTooltip(tooltip)), false);
        }

        /// <summary>
        /// Fills a line chart with three coordinate-difference series from results. For
        /// LocalGridByTime it also adds position and height quality series built from
        /// gnssPositions. forceSkipValue and forceAddEmptyValueByTimeSpan default to null and are
        /// handed unchanged to every sampling collection. gnssPositions and coordinateQuality are
        /// only used in the LocalGridByTime case.
        /// </summary>
        private static void AddTimeSeriesDataItems(
            IEnumerable<KeyValuePair<GPSTime, Vector3D>> results, 
            IEnumerable<IGNSSPosition> gnssPositions, 
            object timeSeriesChartTemplate, 
            LinearUnit linearUnit, 
            object item, 
            Dictionary<GPSTime, (double QualityPosition, double QualityHeight)> coordinateQuality,
            Func<double, double, bool> forceSkipValue = null, 
            Func<DateTime, DateTime, bool> forceAddEmptyValueByTimeSpan = null)
        {
            ((ChartItem)item).ChartKind = ChartKind.Line;
            ((ChartItem)item).AvailableChartKinds.AddRange(new List<ChartKind> { ChartKind.Line, ChartKind.Point });

            // For WGS84CartesianByTime the series are named ΔX, ΔY and ΔZ. For every other result
            // kind they are named northing, easting and height, while still reading the vector's
            // X, Y and Z components.
            var deltaXCollection = AverageNullableSampling.CreateDataItemCollection(((TimeSeriesChartTemplate)timeSeriesChartTemplate).ResultKind == TimeSeriesResultKind.WGS84CartesianByTime ? Properties.Resources.Chart_DeltaX : Properties.Resources.Chart_DeltaNorthing, Colors.DeepSkyBlue);
            deltaXCollection.ForceAddEmptyValueByTimeSpanFunc = forceAddEmptyValueByTimeSpan;
            deltaXCollection.ForceSkipValue = forceSkipValue;

            var deltaYCollection = AverageNullableSampling.CreateDataItemCollection(((TimeSeriesChartTemplate)timeSeriesChartTemplate).ResultKind == TimeSeriesResultKind.WGS84CartesianByTime ? Properties.Resources.Chart_DeltaY : Properties.Resources.Chart_DeltaEasting, Colors.Red);
            deltaYCollection.ForceAddEmptyValueByTimeSpanFunc = forceAddEmptyValueByTimeSpan;
            deltaYCollection.ForceSkipValue = forceSkipValue;

            var deltaZCollection = AverageNullableSampling.CreateDataItemCollection(((TimeSeriesChartTemplate)timeSeriesChartTemplate).ResultKind == TimeSeriesResultKind.WGS84CartesianByTime ? Properties.Resources.Chart_DeltaZ : Properties.Resources.Chart_DeltaHeight, Colors.LawnGreen);
            deltaZCollection.ForceAddEmptyValueByTimeSpanFunc = forceAddEmptyValueByTimeSpan;
            deltaZCollection.ForceSkipValue = forceSkipValue;

            foreach (KeyValuePair<GPSTime, Vector3D> result in results)
            {
                // Each sample stores the component converted with ToDistance into the requested
                // unit, plus the raw component value. All three samples for a result share the
                // same local-time timestamp.
                deltaXCollection.AddSample(result.Key.ToDateTime(DateTimeKind.Local), result.Value.X.ToDistance(linearUnit), result.Value.X);
                deltaYCollection.AddSample(result.Key.ToDateTime(DateTimeKind.Local), result.Value.Y.ToDistance(linearUnit), result.Value.Y);
                deltaZCollection.AddSample(result.Key.ToDateTime(DateTimeKind.Local), result.Value.Z.ToDistance(linearUnit), result.Value.Z);
            }

            // In grid mode easting (Y) is added before northing (X), so the series order differs
            // between the two modes. The height/Z series is always added last.
            if (((TimeSeriesChartTemplate)timeSeriesChartTemplate).ResultKind == TimeSeriesResultKind.WGS84CartesianByTime)
            {
                ((ChartItem)item).Add(deltaXCollection.GetSampledChartDataItemCollection(), false);
                ((ChartItem)item).Add(deltaYCollection.GetSampledChartDataItemCollection(), false);
            }
            else
            {
                ((ChartItem)item).Add(deltaYCollection.GetSampledChartDataItemCollection(), false);
                ((ChartItem)item).Add(deltaXCollection.GetSampledChartDataItemCollection(), false);
            }

            ((ChartItem)item).Add(deltaZCollection.GetSampledChartDataItemCollection(), false);

            // Quality curves are added only for LocalGridByTime, not for any other non-Cartesian
            // kind.
            if (((TimeSeriesChartTemplate)timeSeriesChartTemplate).ResultKind == TimeSeriesResultKind.LocalGridByTime)
            {
                AverageNullableSampling qualityPositionCollection = AverageNullableSampling.CreateDataItemCollection(Properties.Resources.Chart_PositionQuality, Colors.DarkViolet);
                qualityPositionCollection.ForceAddEmptyValueByTimeSpanFunc = forceAddEmptyValueByTimeSpan;
                qualityPositionCollection.ForceSkipValue = forceSkipValue;

                AverageNullableSampling qualityHeightCollection = AverageNullableSampling.CreateDataItemCollection(Properties.Resources.Chart_HeightQuality, Colors.Yellow);
                qualityHeightCollection.ForceAddEmptyValueByTimeSpanFunc = forceAddEmptyValueByTimeSpan;
                qualityHeightCollection.ForceSkipValue = forceSkipValue;

                foreach (IGNSSPosition gnssPosition in gnssPositions)
                {
                    // Positions with no Quality object add nothing, neither to the chart nor to
                    // coordinateQuality.
                    IQuality quality = gnssPosition.Quality;
                    if (quality != null)
                    {
                        // Horizontal quality is MeanError × √(Q11 + Q22). For example, MeanError
                        // 0.002 with Q11 0.5 and Q22 0.5 gives 0.002 × √1 = 0.002. A negative sum
                        // yields NaN instead of calling Sqrt.
                        double qualityVarianceQ1 = quality.Q11 + quality.Q22;
                        double qualityPosition = qualityVarianceQ1 >= 0 ? quality.MeanError * System.Math.Sqrt(qualityVarianceQ1) : double.NaN;
                        // A NaN quality is not sampled, which leaves that point out of the
                        // position curve.
                        if (!double.IsNaN(qualityPosition))
                        {
                            qualityPositionCollection.AddSample(
                                gnssPosition.StartOfOccupation.ToDateTime(DateTimeKind.Local),
                                qualityPosition.ToDistance(linearUnit),
                                qualityPosition);
                        }

                        // Height quality is MeanError × √Q33, using the same negative check as the
                        // horizontal value.
                        double qualityVarianceQ3 = quality.Q33;
                        double qualityHeight = qualityVarianceQ3 >= 0 ? quality.MeanError * System.Math.Sqrt(quality.Q33) : double.NaN;
                        if (!double.IsNaN(qualityHeight))
                        {
                            qualityHeightCollection.AddSample(
                                gnssPosition.StartOfOccupation.ToDateTime(DateTimeKind.Local),
                                qualityHeight.ToDistance(linearUnit),
                                qualityHeight);
                        }

                        // The pair is stored even when one part was NaN and was not sampled.
                        // TryAdd keeps the first entry for each StartOfOccupation, so a later
                        // position with the same start time, or a key already in the dictionary,
                        // is ignored rather than throwing.
                        coordinateQuality.TryAdd(gnssPosition.StartOfOccupation, (qualityPosition.ToDistance(linearUnit), qualityHeight.ToDistance(linearUnit)));
                    }
                }

                ((ChartItem)item).Add(qualityPositionCollection.GetSampledChartDataItemCollection(), false);
                ((ChartItem)item).Add(qualityHeightCollection.GetSampledChartDataItemCollection(), false);
            }
        }
        #endregion
    }
}
