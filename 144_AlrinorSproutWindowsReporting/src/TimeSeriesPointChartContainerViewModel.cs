/*
 * Chart container view model for a time-series point chart. FrameworkElement is read from the
 * Chart element of the attached TimeSeriesPointChartContainerView, and unit, date format and
 * legend choices come from the provider's unit settings. The LoadChart overload taking a selector
 * waits for ViewLoaded, lets the caller pick a chart item, then marks it selected on the chart's
 * dispatcher thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Caliburn.Micro;
using Alrinor.Sprout.Dom.Analysis;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Reporting.Charts;
using Alrinor.Sprout.Windows.Components.Gnss.Tools;
using Alrinor.Sprout.Windows.Reporting.Extensions;
using Alrinor.Sprout.Windows.Reporting.Templates;

namespace Alrinor.Sprout.Windows.Reporting
{
    public sealed class TimeSeriesPointChartContainerViewModel : ChartContainerViewModel
    {
        public DateTimeFormat DateTimeFormat
        {
            get { return UnitSettings.DateTimeFormat; }
        }

        public ITimeSeriesPointKernelResult KernelResult
        {
            get
            {
                var kernelResult = MetadataProvider.ResolveSelectedItem() as ITimeSeriesPointKernelResult;

                // Scans all items in order for the first ITimeSeriesPointKernelResult; the getter
                // returns null when none is found.
                if (kernelResult == null)
                {
                    foreach (var result in MetadataProvider.ResolveItems())
                    {
                        kernelResult = result as ITimeSeriesPointKernelResult;

                        if (kernelResult != null)
                        {
                            break;
                        }
                    }
                }

                return kernelResult;
            }
        }

        public LinearUnit LinearUnit
        {
            get { return UnitSettings.LinearUnit; }
        }

        protected override FrameworkElement FrameworkElement
        {
            get
            {
                // Returns null when no view is attached or the view is of another type.
                var view = GetView() as TimeSeriesPointChartContainerView;
                return view != null ? view.Chart : null;
            }
        }

        public void LoadChart(Func<TimeSeriesPointChart, ChartItem> chartSelector)
        {
            var viewLoadedSlim = ViewLoaded;

            this.LoadChart(ChartLoaded, () =>
            {
                // Blocks until the view has loaded.
                viewLoadedSlim.Wait();

                // Read after the wait so the view is attached; if it is not a
                // TimeSeriesPointChart, nothing is selected.
                var timeSeriesChart = FrameworkElement as TimeSeriesPointChart;

                if (timeSeriesChart != null)
                {
                    // The selector runs on whatever thread runs the callback; only the IsSelected
                    // change is marshalled to the dispatcher.
                    var chartItem = chartSelector.Invoke(timeSeriesChart);

                    var dispatcher = timeSeriesChart.Dispatcher;

                    // Invoke is synchronous, so the callback does not finish until the item is
                    // selected on the chart's thread.
                    dispatcher.Invoke(() =>
                    {
                        chartItem.IsSelected = true;
                    });
                }
            });
        }

        protected override void InitializeLegendData()
        {
            // Legend entries are built only for metric unit settings; otherwise LegendData keeps
            // its previous value.
            if (UnitSettings.UnitFamily != UnitFamily.Metric)
            {
                return;
            }

            var chart = FrameworkElement as TimeSeriesPointChart;
            ChartDataItemCollection[] lists =
            {
                chart.PrimaryItems,
                chart.SecondaryItems
            };

            var items = new List<ChartLegendItem>();

            foreach (var list in lists)
            {
                var collection = list;

                // Only the first item of each collection gives a legend entry, named after the
                // collection; an empty collection adds none.
                using (var itemsEnumerator = collection.Items.GetEnumerator())
                {
                    if (itemsEnumerator.MoveNext())
                    {
                        var item = itemsEnumerator.Current;
                        // Each vertex gives its first color, or the fixed fallback color when it
                        // has none; casting to Color? makes an empty list yield null instead of a
                        // default Color. Example: vertices colored [red], [], [red, blue] give
                        // red, fallback, red, which Distinct reduces to [red, fallback].
                        items.Add(new ChartLegendItem(
                            collection.Name,
                            item.DateTimeVertices.Select(vertex => vertex.Colors.Cast<Color?>().FirstOrDefault() ?? Color.FromRgb(0x55, 0x55, 0x55)).Distinct().ToArray())
                        );
                    }
                }
            }

            LegendData = items;
        }

        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);

            Title = ReportingLocalization.TimeSeriesPointChartTitle;
        }

        protected override void OnViewLoaded(object view)
        {
            base.OnViewLoaded(view);

            // base.OnViewLoaded has already set this event before loading the chart; setting a
            // ManualResetEventSlim again changes nothing.
            ViewLoaded.Set();
        }
    }
}
