/*
 * Holds the predicate and helper classes that GNSSChart uses to select chart items, plus the
 * routine that redraws the chart for one item. Each predicate keeps its match value in a public
 * field and exposes a Check method that compares it against an item's template or a satellite id.
 * UpdateChart picks the cartesian or polar surface from the item, rebuilds its axes and series in
 * timed steps, then attaches the item to the legend and clears isUpdating.
 */
using Caliburn.Micro;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Geomatics.Contracts.Gnss;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Gnss.Properties;
using NLog;
using System;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls.ChartView;

namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    public partial class GNSSChart : UserControl
    {
        private partial class ResidualChartFilterPredicate
        {
            /// <summary>
            /// Matches residual templates whose residual kind equals air.residualKind and whose
            /// observable kind equals observableKind; the direct cast throws if the item's template
            /// is not a ResidualChartTemplate.
            /// </summary>
            public bool Check(ChartItem i)
            {
                if (((ResidualChartTemplate)i.ChartTemplate).Kind == ChartTemplateKind.Residuals)
                {
                    if ((((ResidualChartTemplate)i.ChartTemplate).ResidualKind
                        == air.residualKind)
                        && (((ResidualChartTemplate)i.ChartTemplate).ObservableKind
                        == observableKind))
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        private class ByResidualChartTemplateComparer
        {
            public ResidualChartTemplate observableKindChartTemplate;

            /// <summary>
            /// Delegates to the template's Equals, so the outcome depends on how
            /// ResidualChartTemplate defines equality; a non-residual template makes the cast
            /// throw.
            /// </summary>
            public bool Check(ChartItem i)
            {
                return (((ResidualChartTemplate)i.ChartTemplate)
                    .Equals(observableKindChartTemplate));
            }
        }

        private class ByResidualKindChartTemplateComparer
        {
            public ResidualChartTemplate residualChartTemplate;

            public bool Check(ChartItem i)
            {
                return (((ResidualChartTemplate)i.ChartTemplate)
                    .Equals(residualChartTemplate));
            }
        }

        private class ByPlotTypeChartTemplateComparer
        {
            public TimeSeriesChartTemplate plotTypeChartTemplate;

            /// <summary>
            /// Same pattern as the residual comparers, but every item passed in must carry a
            /// TimeSeriesChartTemplate.
            /// </summary>
            public bool Check(ChartItem i)
            {
                return (((TimeSeriesChartTemplate)i.ChartTemplate)
                    .Equals(plotTypeChartTemplate));
            }
        }

        private class ByResultKindChartTemplateComparer
        {
            public TimeSeriesChartTemplate resultKindChartTemplate;

            public bool Check(ChartItem i)
            {
                return (((TimeSeriesChartTemplate)i.ChartTemplate)
                    .Equals(resultKindChartTemplate));
            }
        }

        private class TimeSeriesReferenceFilterPredicate
        {
            public TimeSeriesReferenceKind referenceKind;

            /// <summary>
            /// A time-series template matches only when its reference kind equals referenceKind;
            /// any other template kind returns false.
            /// </summary>
            public bool Check(ChartItem i)
            {
                if (((TimeSeriesChartTemplate)i.ChartTemplate).Kind == ChartTemplateKind.TimeSeries)
                {
                    return (((TimeSeriesChartTemplate)i.ChartTemplate).ReferenceKind
                        == referenceKind);
                }

                return false;
            }
        }

        /// <summary>
        /// Captures a chart and an item so that Update can be passed along as a parameterless call
        /// that redraws that item.
        /// </summary>
        private class ChartViewUpdater
        {
            public GNSSChart chart;
            public ChartItem item;

            public void Update()
            {
                chart.UpdateChartView(item);
            }
        }

        private class ChartKindFilterPredicate
        {
            public ChartTemplateKind chartTemplateKind;

            public bool Check(ChartItem item)
            {
                // The as-cast and null-conditional give a null kind for a missing or foreign
                // template, and comparing null with the enum yields false instead of throwing.
                return (item.ChartTemplate as IChartTemplate)?.Kind == chartTemplateKind;
            }
        }

        /// <summary>
        /// Runs on the control's own surfaces and ends by setting isUpdating to false; an exception
        /// part-way through leaves that flag set.
        /// </summary>
        private void UpdateChart(ChartItem item)
        {
            // Signals busy with the loading text until the application goes idle, so no matching
            // call to clear it is needed here.
            Alrinor.Sprout.Windows.BusyManager.Instance.MarkBusyUntilIdle(this.GetType(), AppResources.Chart_LoadingChartData);

            Action action;

            // Data collections are reloaded only when the item requests it; otherwise the data
            // already loaded is redrawn.
            if (item.ForceReload)
            {
                action = () => LoadChartDataItemCollection(item);

                Alrinor.Sprout.Utility.Diagnostics.ExecuteAndLogTime(action, AppResources.Chart_LoadingChartDataItemCollections + ": " + item.Title, Logger, LogLevel.Debug);
            }

            UpdateChartTitle(item);

            // An item that is neither cartesian nor polar skips both branches, so surface
            // visibility stays as it was, while the legend is still updated below.
            if (item.IsCartesianChart())
            {
                this.PART_RadCartesianChart.Visibility = Visibility.Visible;
                this.PART_RadPolarChart.Visibility = Visibility.Collapsed;
                // Clearing the old series first means EmptyContent, the loading text, is what the
                // user sees until the new series are added.
                this.PART_RadCartesianChart.Series.Clear();

                this.PART_RadCartesianChart.EmptyContent = Alrinor.Sprout.Windows.Components.Gnss.Properties.Resources.Chart_Loading;

                // Forces a collection right after the old series are dropped, before the new ones
                // are built.
                GC.Collect();

                action = () => UpdateCartesianChartAxis(item);
                Alrinor.Sprout.Utility.Diagnostics.ExecuteAndLogTime(action, "Updating cartesian chart axis: " + item.Title, Logger, LogLevel.Debug);

                action = () =>
                {
                    UpdateCartesianChartSeries(item, false);

                    // The decorator is drawn as a second series set only when it exists and holds
                    // at least one data collection.
                    if ((item.Decorator != null) && (item.Decorator.DataItemCollection.Count > 0))
                    {
                        UpdateCartesianChartSeries(item.Decorator, false);
                    }
                };
                Alrinor.Sprout.Utility.Diagnostics.ExecuteAndLogTime(action, AppResources.Chart_UpdatingCartesianChartSeries + ": " + item.Title, Logger, LogLevel.Debug);

                item.UpdateChartDataItemCollectionVisibility();

                // Statistics and context-menu entries are refreshed only for cartesian charts; the
                // polar branch does neither.
                UpdateStatistics(item, true);

                InitializeContextMenuItems(this.RadCartesianChartMenuItems, item, true);
            }
            else if (item.IsPolarChart())
            {
                this.PART_RadPolarChart.Visibility = Visibility.Visible;
                this.PART_RadCartesianChart.Visibility = Visibility.Collapsed;
                this.PART_RadPolarChart.Series.Clear();

                this.PART_RadPolarChart.EmptyContent = Alrinor.Sprout.Windows.Components.Gnss.Properties.Resources.Chart_Loading;

                GC.Collect();

                action = () => UpdatePolarChartAxis(item);
                Alrinor.Sprout.Utility.Diagnostics.ExecuteAndLogTime(action, "Updating polar chart axis: " + item.Title, Logger, LogLevel.Debug);

                action = () => UpdatePolarChartSeries(item);
                Alrinor.Sprout.Utility.Diagnostics.ExecuteAndLogTime(action, AppResources.Chart_UpdatingPolarChartSeries + ": " + item.Title, Logger, LogLevel.Debug);

                item.UpdateChartDataItemCollectionVisibility();
            }

            this.PART_Legend.Content = item;

            // This only makes the legend and splitter visible; when IsLegendVisible is false their
            // current visibility is left unchanged.
            if (IsLegendVisible)
            {
                PART_Legend.Visibility = Visibility.Visible;
                PART_GridSplitter.Visibility = Visibility.Visible;
            }

            this.isUpdating = false;
        }

        private class SatelliteIdComparer
        {
            public ChartDataItemCollection dataItemCollection;

            public bool Check(GNSSSatelliteId k)
            {
                // Matches a satellite by comparing its string form with the collection name, using
                // case-sensitive ordinal comparison.
                return string.Equals(k.ToString(), dataItemCollection.Name);
            }
        }

        private partial class ChartReflectionContext
        {
            public GNSSChart chart;
            public ChartItem item;
            /// <summary>
            /// Carries the chart, the item and an initialize flag as a single object so they can be
            /// passed together.
            /// </summary>
            public bool initialize;
        }
    }
}
