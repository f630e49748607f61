using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Math.Units;
using Telerik.Windows.Controls.ChartView;

namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    public partial class TimeSeriesPointChart : UserControl
    {
        private void UpdateCartesianChartAxis(IChartItem item)
        {
            ChartAnnotationLabelDefinition leftLabel = new ChartAnnotationLabelDefinition
            {
                Location = ChartAnnotationLabelLocation.Left,
                HorizontalAlignment = HorizontalAlignment.Right,
                VerticalAlignment = VerticalAlignment.Center,
                Template = TimeSeriesPointChartView.Resources["CustomLabelTemplate"] as DataTemplate,
                Format = "N3"
            };

            ChartAnnotationLabelDefinition bottomLabel = new ChartAnnotationLabelDefinition
            {
                Location = ChartAnnotationLabelLocation.Bottom,
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Top,
                Template = TimeSeriesPointChartView.Resources["CustomLabelTemplate"] as DataTemplate,
                Format = LabelDateTimeFormat
            };

            // The horizontal axis depends on the horizontal axis kind of the chart item
            switch (item.XAxisKind)
            {
                case ChartAxisKind.Categorical:
                    if (!(PART_RadCartesianChart.HorizontalAxis is CategoricalAxis))
                    {
                        // The bottom crosshair format switches to "N2" only when the axis is
                        // replaced; if a categorical axis is already present, bottomLabel keeps
                        // LabelDateTimeFormat from its initializer.
                        PART_RadCartesianChart.HorizontalAxis = new CategoricalAxis { LabelFitMode = Telerik.Charting.AxisLabelFitMode.MultiLine };
                        bottomLabel.Format = "N2";
                    }
                    break;
                case ChartAxisKind.DateTimeContinous:
                    if (!(PART_RadCartesianChart.HorizontalAxis is DateTimeContinuousAxis))
                    {
                        // MaximumTicks = 6 caps the number of date labels so that multi-line
                        // labels don't overlap.
                        PART_RadCartesianChart.HorizontalAxis = new DateTimeContinuousAxis { LabelFitMode = Telerik.Charting.AxisLabelFitMode.MultiLine, MaximumTicks = 6, PlotMode = Telerik.Charting.AxisPlotMode.OnTicks, LabelTemplate = PART_RadCartesianChart.Resources["CustomLabelTemplate"] as DataTemplate };
                        bottomLabel.Format = LabelDateTimeFormat;
                    }
                    break;
                default:
                    // Numeric horizontal axis with an automatic range
                    PART_RadCartesianChart.HorizontalAxis = new LinearAxis { LabelFitMode = Telerik.Charting.AxisLabelFitMode.MultiLine, LabelTemplate = null, Maximum = double.PositiveInfinity, Minimum = double.NegativeInfinity };
                    // A measure base means a physical quantity, shown with three decimals; without
                    // one, values are shown with two.
                    bottomLabel.Format = (item.XMeasureBase == null) ? "N2" : "N3";
                    break;
            }

            // The vertical axis depends on the vertical axis kind of the chart item
            switch (item.YAxisKind)
            {
                case ChartAxisKind.Categorical:
                    PART_RadCartesianChart.VerticalAxis = new CategoricalAxis { LabelFitMode = Telerik.Charting.AxisLabelFitMode.MultiLine, Margin = new Thickness(14, 0, 0, 0) };
                    leftLabel.Format = "N2";
                    break;
                case ChartAxisKind.DateTimeContinous:
                    // An existing date-time vertical axis is kept, so leftLabel then keeps its
                    // "N3" initializer format rather than LabelDateTimeFormat.
                    if (!(PART_RadCartesianChart.VerticalAxis is DateTimeContinuousAxis))
                    {
                        PART_RadCartesianChart.VerticalAxis = new DateTimeContinuousAxis { LabelTemplate = PART_RadCartesianChart.Resources["CustomLabelTemplate"] as DataTemplate, Margin = new Thickness(14, 0, 0, 0), LabelFitMode = Telerik.Charting.AxisLabelFitMode.MultiLine, LabelInterval = 5 };
                        leftLabel.Format = LabelDateTimeFormat;
                    }
                    break;
                default:
                    PART_RadCartesianChart.VerticalAxis = new LinearAxis { LabelFitMode = Telerik.Charting.AxisLabelFitMode.MultiLine, Margin = new Thickness(14, 0, 0, 0) };
                    leftLabel.Format = (item.YMeasureBase == null) ? "N2" : "N3";
                    break;
            }

            // The unit is appended in brackets only when present, e.g. label "North" with unit "m"
            // gives "North [m]"; invariant culture keeps the title independent of the UI culture.
            PART_RadCartesianChart.HorizontalAxis.Title = string.IsNullOrEmpty(item.XUnit) ? item.XLabel : string.Format(CultureInfo.InvariantCulture, "{0} [{1}]", item.XLabel, item.XUnit);
            PART_RadCartesianChart.VerticalAxis.Title = string.IsNullOrEmpty(item.YUnit) ? item.YLabel : string.Format(CultureInfo.InvariantCulture, "{0} [{1}]", item.YLabel, item.YUnit);

            // Only a linear vertical axis takes an explicit range from the chart item; categorical
            // and date-time axes keep their automatic range.
            LinearAxis axisY = PART_RadCartesianChart.VerticalAxis as LinearAxis;
            if (axisY != null)
            {
                item.GetLinearVerticalAxisRange(out double min, out double max);
                axisY.Minimum = min;
                axisY.Maximum = max;
            }

            LinearAxis axisX = PART_RadCartesianChart.HorizontalAxis as LinearAxis;
            // Without a chart template the horizontal linear axis keeps the infinite bounds set
            // above, which leave its range automatic.
            if (axisX != null && item.ChartTemplate != null)
            {
                item.GetLinearHorizontalAxisRange(out double min, out double max);
                axisX.Minimum = min;
                axisX.Maximum = max;
            }

            // The crosshair label definitions are replaced last, so they carry the formats chosen
            // for the current axes.
            PART_ChartCrosshairBehavior.HorizontalLineLabelDefinition = leftLabel;
            PART_ChartCrosshairBehavior.VerticalLineLabelDefinition = bottomLabel;
        }

        private void UpdateCartesianChartSeries(ChartItem item, bool forceOverride)
        {
            // Without data collections the chart is left untouched, including its palette.
            if (item.DataItemCollection.Count == 0) { return; }

            foreach (ChartDataItemCollection collection in item.DataItemCollection)
            {
                CartesianSeries series = collection.Series as CartesianSeries;

                // With forceOverride every series is rebuilt, even if the collection already holds
                // one, and the new series replaces it on the collection.
                if (series == null || forceOverride)
                {
                    series = ChartUtility.GetCartesianChartSeries(item.ChartKind, collection, PART_RadCartesianChart); 
                    Binding visibilityBinding = new Binding
                    {
                        Source = collection,
                        Path = new PropertyPath(nameof(ChartDataItemCollection.IsVisible)),
                        Converter = new System.Windows.Controls.BooleanToVisibilityConverter(),
                        Mode = BindingMode.OneWay
                    };
                    // The one-way binding lets a collection's IsVisible toggle its series without
                    // rebuilding the chart.
                    BindingOperations.SetBinding(series, CartesianSeries.VisibilityProperty, visibilityBinding);
                    collection.Series = series;
                }

                // A reused series is added again on every call, so the chart's Series must be
                // cleared beforehand, as UpdateChartView does; otherwise series are duplicated.
                PART_RadCartesianChart.Series.Add(series);
            }

            PART_RadCartesianChart.Palette = ChartPalettes.Windows8;
        }

        private void UpdateChartTitle(IChartItem item)
        {
            // Without a measure kernel or a template point, the title of the chart item is kept
            if (TimeSeriesPointKernelResultCache == null || item.ChartTemplate == null || (int)ChartTemplate.GetPointId(item.ChartTemplate) == 0)
            {
                // The title may be set twice in one call: once here from the existing title, then
                // again below after it may be recomputed.
                UpdateChartTitle(item.Title, TitlePrefix, TitleSufix);
            }

            TimeSeriesChartTemplate template = item.ChartTemplate as TimeSeriesChartTemplate;

            // Otherwise, define a title based on the selected measure and the template used
#if OTHER_DOMAIN_VERSION
            if (template != null && TimeSeriesPointKernelResultCache?.Target != null)
            {
                // The computed title is written back to the chart item, so later calls without a
                // kernel result keep showing it.
                item.Title = string.Format(template.TimeSeriesResultKind == TimeSeriesResultKind.LocalGrid ? Properties.Resources.LocalGridChartTitleFormat : Properties.Resources.DopChartTitleFormat, TimeSeriesPointKernelResultCache.Target.Serialized, DateTimeFormatter.Default.ToString(((ITechnicalPoint)TimeSeriesPointKernelResultCache.Target).DateTime));
            }
#endif

            UpdateChartTitle(item.Title, TitlePrefix, TitleSufix);
        }

        private void UpdateChartTitle(string title, string prefix, string sufix)
        {
            // An empty or null title leaves the previous chart title in place instead of clearing
            // it.
            if (string.IsNullOrEmpty(title)) { return; }
            if (!string.IsNullOrEmpty(prefix))
            {
                title = prefix + title;
            }
            if (string.IsNullOrEmpty(sufix)) { ChartTitle.Text = title; return; }
            title += sufix;

            ChartTitle.Text = title;
        }

        private void UpdateChartView(ChartItem item)
        {
            if (DesignerProperties.GetIsInDesignMode(this)) { return; }
            // Only one update is queued at a time; calls made while one is pending are dropped,
            // not deferred.
            if (isUpdating) { return; }

            isUpdating = true;

            // The update section is a heavy weight operation, thus it could take some time. Avoid any impact on the UI
            Execute.OnUIThreadAsync(() =>
            {
                // Series and annotations are cleared first because UpdateCartesianChartSeries
                // appends to the chart's series.
                PART_RadCartesianChart.Series.Clear();
                PART_RadCartesianChart.RemoveAllAnnotations();

                UpdateCartesianChartAxis(item);
                UpdateCartesianChartSeries(item, true);

                // The flag is reset only inside the queued action; if that action throws, later
                // updates stay blocked.
                isUpdating = false;
            });
        }

        private void UpdateDateTimeFormat(DateTimeFormat newDateTimeFormat)
        {
            dateTimeFormat = newDateTimeFormat;
            CreateOrUpdateCharts();
        }

        private void UpdateLinearUnit(DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue is LinearUnit linearUnit)
            {
                UpdateLinearUnit(this.ChartItem, linearUnit);
            }
        }

        /// <summary>
        /// Applies the unit recursively to the chart and all its sub-charts; only axes whose
        /// measure is a distance get the unit abbreviation.
        /// </summary>
        private void UpdateLinearUnit(ChartItem chart, LinearUnit linearUnit)
        {
            // The cache is written on every level of the recursion and ends up holding the same
            // unit.
            LinearUnitCache = linearUnit;

            if (chart.XMeasureBase is Alrinor.Sprout.Model.Measures.Distance)
            {
                chart.XUnit = Abbreviation.Get(linearUnit);
                // Invalidate may run up to three times per chart when several axes are distances.
                chart.Invalidate(true);
            }

            if (chart.YMeasureBase is Alrinor.Sprout.Model.Measures.Distance)
            {
                chart.YUnit = Abbreviation.Get(linearUnit);
                chart.Invalidate(true);
            }

            if (chart.YSecondaryMeasureBase is Alrinor.Sprout.Model.Measures.Distance)
            {
                chart.YSecondaryUnit = Abbreviation.Get(linearUnit);
                chart.Invalidate(true);
            }

            foreach (ChartItem item in chart.Items)
            {
                UpdateLinearUnit(item, linearUnit);
            }
        }
    }
}
