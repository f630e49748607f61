using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math.Units;
using Telerik.Windows.Controls.ChartView;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    /// <summary>
    /// Interaction logic for GNSSChart.xaml
    /// </summary>
    public partial class GNSSChart
    {
        /// <summary>
        /// Updates the contained gnss kernel result.
        /// </summary>
        private void UpdateGNSSKernelResult(IGNSSKernelResult newGNSSKernelResult, IGNSSKernelResult newContainedInGNSSKernelResult)
        {
            // Without a result there is nothing to chart, so the current charts and caches stay as
            // they are.
            if (newGNSSKernelResult == null)
            {
                return;
            }

            // Skip the reload when the new result is the same instance the cached wrapper already
            // holds, so an unchanged result does not rebuild the charts.
#if OTHER_DOMAIN_VERSION
            if (containedInGNSSKernelResultCache != null &&
                ReferenceEquals(containedInGNSSKernelResultCache.ContainedInGNSSKernelResult, newGNSSKernelResult))
            {
                return;
            }
#endif

            GNSSKernelResultCache = newGNSSKernelResult;

            containedInGNSSKernelResultCache = newContainedInGNSSKernelResult;

            // Capture the unit once so residual values added later are converted with the unit
            // this result was loaded under.
            LinearUnitCache = LinearUnit;

            PART_RadCartesianChart.EmptyContent = Properties.Resources.Chart_EmptyContent;
            PART_RadPolarChart.EmptyContent = Properties.Resources.Chart_EmptyContent;

            // The reference satellite and hidden collections belong to the previous result and
            // must be reset before the charts are rebuilt.
            referenceSatelliteId = ChartUtility.UndefinedGNSSSatelliteId;

            hiddenChartDataItemCollections.Clear();

            CreateOrUpdateCharts();

            // Without default initialization the charts are rebuilt but no item is activated or
            // cleared.
            if (!InitializeOnDefault)
            {
                return;
            }

            if (ActiveItem == null)
            {
                // Prefer the first item that has a chart template and fall back to the first item;
                // this is null when there are no items.
                ChartItem activeChartItem = ChartItem.Items.FirstOrDefault(vm => vm.ChartTemplate != null) ??
                    ChartItem.Items.FirstOrDefault(); // If no template found assumes normal chart.

                ChartItem.ActiveItem = activeChartItem;
            }
            else
            {
                UpdateChartView(ActiveItem);
            }

            // An active item means the view has content; the steps below run only when none could
            // be chosen.
            if (ActiveItem != null)
            {
                return;
            }

            // Only visible charts are cleared; legend, splitter and title are hidden so no stale
            // decoration remains.
            if (PART_RadCartesianChart.IsVisible)
            {
                PART_RadCartesianChart.Series.Clear();
            }

            if (PART_RadPolarChart.IsVisible)
            {
                PART_RadPolarChart.Series.Clear();
            }

            PART_Legend.Visibility = Visibility.Collapsed;
            PART_GridSplitter.Visibility = Visibility.Collapsed;
            ChartTitle.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Converts units for all charts and series to new unit type.
        /// </summary>
        private void UpdateLinearUnit(DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue is LinearUnit)
            {
                UpdateLinearUnit(ChartItem, (LinearUnit)e.NewValue);
            }
        }

        /// <summary>
        /// Converts units for all charts and series to new unit type.
        /// </summary>
        private void UpdateLinearUnit(ChartItem chart, LinearUnit linearUnit)
        {
            LinearUnitCache = linearUnit;

            // Only axes that measure a distance get the new unit label, and ForceReload is set
            // only when one of them changed.
            if (chart.XMeasureBase is Model.Measures.Distance)
            {
                chart.XUnit = Abbreviation.Get(linearUnit);
                chart.ForceReload = true;
            }

            if (chart.YPrimaryMeasureBase is Model.Measures.Distance)
            {
                chart.YUnit = Abbreviation.Get(linearUnit);
                chart.ForceReload = true;
            }

            if (chart.YSecondaryMeasureBase is Model.Measures.Distance)
            {
                chart.YSecondaryUnit = Abbreviation.Get(linearUnit);
                chart.ForceReload = true;
            }

            // Set linear unit type and convert data items.
            foreach (var plotChartItem in chart.Items)
            {
                // Each child item converts its own data items to the new unit.
                UpdateLinearUnit(plotChartItem, linearUnit);
            }
        }

        /// <summary>
        /// Updates plot chart view.
        /// </summary>
        private void UpdatePolarChartAxis(ChartItem item)
        {
            // A line polar chart is drawn as a sky plot: 0 to 90 degrees on the polar axis, with
            // radial labels every 30 degrees, giving 12 spokes.
            if (item.ChartKind == ChartKind.PolarLine)
            {
                PART_RadPolarChart.StartAngle = -90;

                PART_RadPolarChart.PolarAxis = new PolarAxis()
                {
                    Minimum = 0,
                    Maximum = 90,
                    ShowLabels = true,
                    LabelFormat = "{0}°"
                };

                PART_RadPolarChart.RadialAxis = new NumericRadialAxis
                {
                    Direction = SweepDirection.Clockwise,
                    LabelFormat = "{0}°",
                    MajorStep = 30
                };
            }
            else if (item.ChartKind == ChartKind.PolarArea)
            {
                // An area polar chart has one radial step per observation statistic entry, for
                // example 4 entries give a step of 90 degrees.
                PART_RadPolarChart.StartAngle = 0;

                PART_RadPolarChart.PolarAxis = new PolarAxis()
                {
                    Minimum = 0
                };

                PART_RadPolarChart.RadialAxis = new NumericRadialAxis
                {
                    Direction = SweepDirection.Clockwise,
                    MajorStep = 360.0 / GNSSKernelResultCache.ObservationStatistic.Count
                };

                // The statistics template labels its spokes with a data template taken from the
                // view resources.
                if (item.ChartTemplate != null && item.ChartTemplate.Kind == ChartTemplateKind.ObservationStatistics)
                {
                    PART_RadPolarChart.RadialAxis.LabelTemplate = GNSSChartView.Resources[Properties.Resources.GNSSMenuViewModel_LineStyle] as DataTemplate;
                }
            }
        }

        /// <summary>
        /// Updates plot chart view.
        /// </summary>
        private void UpdatePolarChartSeries(ChartItem item)
        {
            if (item.DataItemCollection.Count == 0)
            {
                return;
            }

            // The index counts down from the collection count and drops only when a series is
            // newly built, so three new collections get 3, 2 and 1.
            int i = item.DataItemCollection.Count;

            foreach (var dataItemCollection in item.DataItemCollection)
            {
                // Series built on an earlier pass are cached in Tag and are added again as they
                // are, keeping their existing visibility binding.
                var polarSeries = dataItemCollection.Tag as IList<PolarSeries>;

                if (polarSeries != null)
                {
                    foreach (var ps in polarSeries)
                    {
                        PART_RadPolarChart.Series.Add(ps);
                    }

                    continue;
                }

                polarSeries = ChartUtility.GetPolarChartSeries(
                    item.ChartKind,
                    dataItemCollection,
                    i,
                    PART_RadPolarChart);

                // The two-way binding lets a series hidden from the chart write back to the
                // collection's IsVisible, and the other way round.
                var seriesVisibilityBinding = new Binding()
                {
                    Source = dataItemCollection,
                    Path = new PropertyPath("IsVisible"),
                    Converter = new System.Windows.Controls.BooleanToVisibilityConverter(),
                    Mode = BindingMode.TwoWay
                };

                // Cache the series so the next update reuses them instead of building new ones.
                dataItemCollection.Tag = polarSeries;

                foreach (var ps in polarSeries)
                {
                    ps.SetBinding(UIElement.VisibilityProperty, seriesVisibilityBinding);

                    PART_RadPolarChart.Series.Add(ps);
                }

                i--;
            }

            PART_RadPolarChart.EmptyContent = Properties.Resources.Chart_EmptyContent;

            if (item.Decorator == null)
            {
                return;
            }

            var decorator = (ChartItem)item.Decorator;

            if (decorator.DataItemCollection.Count > 0)
            {
                // The decorator's series are drawn on the same polar chart as the item's own
                // series.
                UpdatePolarChartSeries(decorator);
            }
        }

        /// <summary>
        /// Updates residual information.
        /// </summary>
        private void UpdateResiduals(Dictionary<GNSSSatelliteId, List<GNSSResidual>> residuals)
        {
            foreach (var collection in ActiveItem.DataItemCollection)
            {
                // Collections are matched to satellites by comparing the satellite id's string
                // form with the collection name.
                if (string.Equals(referenceSatelliteId.ToString(), collection.Name))
                {
                    // reference satellite does not have any residual information
                    collection.IsEnabled = false;
                    collection.IsVisible = true;
                }
                else
                {
                    collection.IsEnabled = true;
                }

                // get residuals for the collection.
                var satelliteId = residuals.Keys.FirstOrDefault(id => id.ToString().Equals(collection.Name));

                if (residuals.TryGetValue(satelliteId, out var residual))
                {
                    // Existing points are replaced, not merged, for every satellite that has
                    // residuals.
                    collection.Clear();

                    foreach (var value in residual)
                    {
                        // NaN residuals are dropped, so the series shows only epochs with a value.
                        if (!double.IsNaN(value.ResidualValue))
                        {
                            // The display value is converted to the cached unit while the raw
                            // value is kept alongside it for later unit changes.
                            collection.Add(
                                new ChartDataItem<DateTime, double?>
                                {
                                    XValue = value.Epoch.ToDateTime(DateTimeKind.Local),
                                    YValue = value.ResidualValue.ToDistanceInUnit(LinearUnitCache),
                                    YRawValue = value.ResidualValue
                                },
                                false);
                        }
                    }

                    // The view is refreshed once after all points have been added.
                    collection.Items.Refresh();
                }
            }
        }

        /// <summary>
        /// Updates the residual title information
        /// </summary>
        private void UpdateResidualsTitle(IChartItem chartItem)
        {
            ResidualChartTemplate residualChartTemplate = chartItem.ChartTemplate as ResidualChartTemplate;

            string residualReferenceSatellite;

            // Only double differences name a reference satellite; a missing template or any other
            // kind uses the plain item title.
            if (residualChartTemplate == null ||
                residualChartTemplate.ResidualKind == ResidualKind.SingleDifferences ||
                residualChartTemplate.ResidualKind == ResidualKind.Undifferenced ||
                residualChartTemplate.ResidualKind == ResidualKind.Undefined)
            {
                residualReferenceSatellite = chartItem.Title;
            }
            else
            {
                residualReferenceSatellite = string.Format(
                    CultureInfo.CurrentCulture,
                    GNSSResiduals.Resources.GNSSResiduals_StringFormat_DoubleDifferences,
                    chartItem.Title,
                    referenceSatelliteId);
            }

            UpdateChartTitle(residualReferenceSatellite, TitlePrefix, TitleSufix);
        }

        /// <summary>
        /// Updates the UI.
        /// </summary>
        private void UpdateShowScrollBars(bool showScrollBars)
        {
            if (showScrollBars)
            {
                // This check keeps repeated calls from adding a second pan and zoom behavior.
                if (PART_RadCartesianChart.Behaviors.Any(b => b is ChartPanAndZoomBehavior) == false)
                {
                    PART_RadCartesianChart.Behaviors.Add(new ChartPanAndZoomBehavior { ZoomMode = ChartPanZoomMode.Both, DragMode = ChartDragMode.Pan, PanMode = ChartPanZoomMode.Both });
                }
            }
            else
            {
                PART_RadCartesianChart.Behaviors.RemoveWhere(b => b is ChartPanAndZoomBehavior);
            }
        }
    }
}
