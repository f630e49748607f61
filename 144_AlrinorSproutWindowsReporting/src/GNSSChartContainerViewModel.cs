/*
 * Drives the GNSS chart report container. When the view attaches, its special chart is switched to
 * print mode and given the linear unit shared through GNSSChart. When the view loads, the chart is
 * made visible, the legend grid is filled from the satellite settings, and the base load logic
 * runs. LoadChart picks a chart item through a caller-supplied selector, rebuilds the document,
 * and then announces the Html change.
 */
namespace Alrinor.Sprout.Windows.Reporting
{
    using CommonServiceLocator;
    using Alrinor.Sprout.Caliburn;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Windows.Components.Gnss.Internal;
    using Alrinor.Sprout.Windows.Components.Gnss.Resources;
    using Alrinor.Sprout.Windows.Components.Gnss.Tools;
    using System;
    using System.Linq;
    using System.Windows.Media;

    public sealed class GNSSChartContainerViewModel : ChartContainerViewModel
    {
        /// <summary>
        /// Gets the DateTimeFormat.
        /// </summary>
        public DateTimeFormat DateTimeFormat
        {
            get { return GNSSChart.DateTimeFormat; }
        }

        /// <summary>
        /// Gets the kernel result.
        /// </summary>
        public IGNSSKernelResult KernelResult
        {
            // Null when the kernel instance does not implement IGNSSKernelResult, because the cast
            // uses as.
            get { return this.KernelInstance as IGNSSKernelResult; }
        }

        /// <summary>
        /// Gets the linear unit.
        /// </summary>
        public Alrinor.Sprout.Math.Units.LinearUnit LinearUnit
        {
            get { return GNSSChart.LinearUnit; }
        }

        protected override System.Windows.FrameworkElement FrameworkElement
        {
            get { return this.chartContainerView; }
        }

        public void LoadChart(Func<GNSSChart, ChartItem> chartSelector)
        {
            // The selector's result is cast with as, so a chart item that is not a ChartTool
            // leaves chart null before the document is rebuilt.
            this.chart = chartSelector(this.gnssChart) as ChartTool;
            this.CreateDocument();
            // Raised after CreateDocument so that bindings to Html read the rebuilt content.
            this.NotifyOfPropertyChange(() => this.Html);
        }

        protected override void InitializeLegendData()
        {
            // The legend is filled only when a service locator provider is set; otherwise the
            // grid's ItemsSource is left untouched.
            if (ServiceLocator.IsLocationProviderSet)
            {
                // Each legend collection in the satellite settings becomes one legend item, with
                // the collection's color as its stroke and its name as its caption. The Select is
                // lazy, so the items are built when the grid enumerates them.
                this.chartContainerView.LegendGrid.ItemsSource = this.AppSettings.SatelliteSettings.Legend.Select(delegate (ChartDataItemCollection d)
                {
                    return new Alrinor.Sprout.Reporting.Charts.ChartLegendItem
                    {
                        Stroke = new SolidColorBrush(d.Color),
                        Caption = d.Name
                    };
                });
            }
        }

        protected override void OnViewAttached(object view, object context)
        {
            GNSSChartContainerView gnssChartContainerView = view as GNSSChartContainerView;
            if (gnssChartContainerView != null)
            {
                GNSSChart chart = gnssChartContainerView.Chart;
                // Only a SpecialChart receives the unit and the print flag; any other special
                // chart type is left unchanged.
                SpecialChart specialChart = chart.SpecialChart as SpecialChart;
                if (specialChart != null)
                {
                    specialChart.LinearUnit = GNSSChart.LinearUnit;
                    specialChart.IsPrint = true;
                }
            }
        }

        protected override void OnViewLoaded(object view)
        {
            GNSSChartContainerView gnssChartContainerView = view as GNSSChartContainerView;
            if (gnssChartContainerView != null)
            {
                gnssChartContainerView.Chart.Visibility = System.Windows.Visibility.Visible;
            }
            // Legend data is assigned before base.OnViewLoaded runs.
            this.InitializeLegendData();
            base.OnViewLoaded(view);
        }
    }
}
