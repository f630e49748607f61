using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Windows.UserControls.Chart3D;
using Alrinor.Sprout.Windows.UserControls.TaskDialog;
using Telerik.Windows.Controls;
using Alrinor.Sprout.Utility.Caching;
using Alrinor.Sprout.Windows.Components.Gnss.Properties;
using Alrinor.Sprout.Operations.Gnss;
using NLog;
using Telerik.Charting;
using Telerik.Windows.Controls.ChartView;
using Telerik.Windows.Media.Imaging;
using Point = System.Windows.Point;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Windows.Controls.Telerik;

namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    /// <summary>
    /// Utility class for chart building and basic visualization of data.
    /// </summary>
    internal abstract partial class ChartUtility
    {
        #region Inner Types
        /// <summary>
        /// Carries optional settings for an average-sampled series; null leaves the sampler's own
        /// choice in place. The parameters are passed by ref so the struct is not copied.
        /// </summary>
        private struct AverageSamplingParameters
        {
            #region Fields

            /// <summary>
            /// Null means this setting is not forced either way.
            /// </summary>
            public bool? forceSkipValue;

            /// <summary>
            /// Null means no empty value is forced in on a time-span gap.
            /// </summary>
            public bool? forceAddEmptyValueByTimeSpan;

            #endregion
        }

        /// <summary>
        /// Carries optional settings for a pair-sampled series; each value is applied to both the
        /// first and the second value of a pair.
        /// </summary>
        private struct PairSamplingParameters
        {
            #region Fields

            /// <summary>
            /// Null means this setting is not forced either way.
            /// </summary>
            public bool? forceSkipValue;

            /// <summary>
            /// Null means no empty value is forced in on a time-span gap.
            /// </summary>
            public bool? forceAddEmptyValueByTimeSpan;

            #endregion
        }
        #endregion

        #region Methods

        /// <summary>
        /// Creates the chart data item collection that describes the <paramref name="gnssObstruction"/> vertices.
        /// </summary>
        /// <param name="gnssObstruction">The <see cref="IGNSSObstruction">GNSS obstruction.</see></param>
        /// <param name="color">The <see cref="Color"/> for the returned <see cref="ChartDataItemCollection"/>.</param>
        /// <param name="forceClose"><value>true</value> to force closing of the obstruction, <value>false</value> to leave open.</param>
        /// <returns>A <see cref="ChartDataItemCollection"/> which describes the vertices.</returns>
        internal static ChartDataItemCollection CreateObstructionChartDataItemCollection(IGNSSObstruction gnssObstruction, Color color, bool forceClose)
        {
            // retrieve the obstruction vertices
            var vertices = GetGNSSObstructionVertices(gnssObstruction);

            // create the series
            var chartDataItemCollection = new GenericNullablePairSampling(
                                              vertices.Count > 500
                                                  ? (vertices.Count / 500) + 1
                                                  : 1,
                                              new ChartDataItemCollection(gnssObstruction.Name) { Color = color, CanUpdateStatistics = false });

            // iterate over the obstruction vertices
            if (vertices.Count > 0)
            {
                // Every vertex passes DateTime.MinValue as its time, so the time values carry no
                // meaning here and any gap decision must come from the angles alone.
                using (var box = vertices.GetEnumerator())
                    while (box.MoveNext())
                    {
                        // store the vertex
                        var vertex = box.Current;

                        // add the vertex
                        chartDataItemCollection.AddSample(vertex.Item1.ToRawAngleInUnit(AngularUnit.Radians), vertex.Item1, vertex.Item2.ToRawAngleInUnit(AngularUnit.Radians), vertex.Item2, DateTime.MinValue);
                    }

                // if enabled, force close the series by repeating the first vertex
                if (forceClose)
                {
                    // Repeats the first vertex after the loop so the outline ends where it began;
                    // this runs only when at least one vertex exists, since First() would throw on
                    // an empty sequence.
                    var first = vertices.First();
                    // The closing vertex goes through the same sampler as the others, so with a
                    // step above 1 it may be thinned away and leave the outline open.
                    chartDataItemCollection.AddSample(first.Item1.ToRawAngleInUnit(AngularUnit.Radians), first.Item1, first.Item2.ToRawAngleInUnit(AngularUnit.Radians), first.Item2, DateTime.MinValue);
                }
            }

            // return the series
            return chartDataItemCollection.GetSampledChartDataItemCollection();
        }
        /// <summary>
        /// Gets a value that indicates whether the travelled distance should trigger a gap in a time series.
        /// </summary>
        /// <param name="current">The current position <see cref="Angle"/>.</param>
        /// <param name="previous">The previous position <see cref="Angle"/>.</param>
        /// <returns><value>true</value> if a time series gap should be triggered, <value>false</value> if the two samples can be combined.</returns>
        internal static bool ShouldTriggerTimeSeriesGap(double current, double previous)
        {
            // Fixes the threshold at 5 for the two-argument overload; the three-argument overload
            // receives the raw values as given, so current and previous must be in the same unit.
            return ShouldTriggerTimeSeriesGap(current, previous, 5);
        }
        /// <summary>
        /// Gets a value that indicates whether the date time should trigger a gap in a time series.
        /// </summary>
        /// <param name="current">The current <see cref="DateTime"/>.</param>
        /// <param name="previous">The previous <see cref="DateTime"/>.</param>
        /// <returns><value>true</value> if a time series gap should be triggered, <value>false</value> if the two samples can be combined.</returns>
        internal static bool ShouldTriggerTimeSeriesGap(DateTime current, DateTime previous)
        {
            // calculate the time span by subtracting the epoches
            var timeSpan = current - previous;

            // if more than 30 minutes have passed, a gap should be triggered
            return timeSpan.TotalMinutes > 30;
        }
        /// <summary>
        /// Gets a value that indicates whether the travelled distance should trigger a data item value discontinuity.
        /// </summary>
        /// <param name="current">The current position <see cref="Angle"/>.</param>
        /// <param name="previous">The previous position <see cref="Angle"/>.</param>
        /// <returns><value>true</value> if a value should be skipped, <value>false</value> if the two samples can be combined.</returns>
        internal static bool ShouldTriggerValueSkip(double current, double previous)
        {
            // Uses the same three-argument check and the same threshold of 5 as the time-series
            // gap test, so a position jump that breaks a series also skips the value; changing one
            // threshold without the other lets the two decisions disagree.
            return ShouldTriggerTimeSeriesGap(current, previous, 5);

        }

        /// <summary>
        /// Creates a new timeseries chart using an <see cref="AverageNullableSampling"/>.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="color">The color.</param>
        /// <param name="timeSeriesParameters">The time series parameters.</param>
        /// <returns></returns>
        private static AverageNullableSampling CreateAverageNullableSamplingChart(object name, Color color, ref AverageSamplingParameters timeSeriesParameters)
        {
            // create an empty series holding the data
            var dataItemCollection = new ChartDataItemCollection((string)name);
            // The colour set here is the colour of the plotted data set.
            dataItemCollection.Color = color;
            // Statistics updates are turned off for this collection.
            dataItemCollection.CanUpdateStatistics = false;
            // Tag holds the name object itself, while the constructor receives it cast to string;
            // a name that is not a string makes that cast throw.
            dataItemCollection.Tag = name;

            // create the series
            return new AverageNullableSampling(dataItemCollection, 1, timeSeriesParameters.forceSkipValue, timeSeriesParameters.forceAddEmptyValueByTimeSpan);
        }
        /// <summary>
        /// Creates a new potentially sampled chart based on the number of data item.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="color">The color.</param>
        /// <param name="count">The number of data items.</param>
        /// <param name="timeSeriesParameters">The time series parameters.</param>
        /// <returns></returns>
        private static GenericNullablePairSampling CreateGenericNullablePairSamplingChart(object name, Color color, int count, ref PairSamplingParameters timeSeriesParameters)
        {
            // create an empty series holding the data
            int sampleCount = count > 700 ? count / 700 + 1 : 1;
            // The step is one more than the count divided by 700, so no more than about 700 items
            // are kept; for example, 2,100 items give a step of 4, about 525 points, and 700 or
            // fewer give a step of 1, keeping every item.
            var dataItemCollection = new ChartDataItemCollection((string)name);
            dataItemCollection.Color = color;
            dataItemCollection.CanUpdateStatistics = false;
            // Tag holds the name object itself, while the constructor receives it cast to string;
            // a name that is not a string makes that cast throw.
            dataItemCollection.Tag = name;

            // create the series
            return new GenericNullablePairSampling(sampleCount, dataItemCollection, timeSeriesParameters.forceSkipValue, null, timeSeriesParameters.forceAddEmptyValueByTimeSpan, timeSeriesParameters.forceSkipValue, null, timeSeriesParameters.forceAddEmptyValueByTimeSpan);
        }
        #endregion
    }
}
