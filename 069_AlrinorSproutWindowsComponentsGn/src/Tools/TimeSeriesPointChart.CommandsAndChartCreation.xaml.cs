using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Analysis;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Windows.Components.Gnss.Properties;
using Alrinor.Sprout.Windows.ViewModels;
using NLog;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls.ChartView;

namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
	/// <summary>
	/// PointTool Chart
	/// </summary>
	/// <seealso cref="UserControl" />
	/// <seealso cref="System.Windows.Markup.IComponentConnector" />
	public partial class TimeSeriesPointChart : UserControl
	{
		#region Private Methods

		/// <summary>
		/// Called when [show scroll bars property changed].
		/// </summary>
		/// <param name="d">The dependency object.</param>
		/// <param name="e">The <see cref="DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
		private static void OnShowScrollBarsPropertyChanged(object d, DependencyPropertyChangedEventArgs e)
		{
			var chart = d as TimeSeriesPointChart;
			if (chart == null)
				return;

			// A new value that is not a bool leaves the scroll bars unchanged.
			if (e.NewValue is bool)
				chart.UpdateShowScrollBars((bool)e.NewValue);
		}

		/// <summary>
		/// Called when [time series point kernel result property changed].
		/// </summary>
		/// <param name="d">The dependency object</param>
		/// <param name="e">The <see cref="DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
		private static void OnTimeSeriesPointKernelResultPropertyChanged(object d, DependencyPropertyChangedEventArgs e)
		{
			if (d is TimeSeriesPointChart timeSeriesPointChart)
			{
				timeSeriesPointChart.UpdateTimeSeriesPointKernelResult(e.NewValue as ITimeSeriesPointKernelResult);
			}
		}

		/// <summary>
		/// Called when [title prefix property changed].
		/// </summary>
		/// <param name="d">The dependency object.</param>
		/// <param name="e">The <see cref="DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
		private static void OnTitlePrefixPropertyChanged(object d, DependencyPropertyChangedEventArgs e)
		{
			var chart = d as TimeSeriesPointChart;
			// Reuses the current title text and suffix so that only the prefix changes.
			chart?.UpdateChartTitle(chart.ChartTitle.Text, (string)e.NewValue, chart.TitleSufix);
		}

		/// <summary>
		/// Called when [title sufix property changed].
		/// </summary>
		/// <param name="d">The dependency object.</param>
		/// <param name="e">The <see cref="DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
		private static void OnTitleSufixPropertyChanged(object d, DependencyPropertyChangedEventArgs e)
		{
			var chart = d as TimeSeriesPointChart;
			chart?.UpdateChartTitle(chart.ChartTitle.Text, chart.TitlePrefix, (string)e.NewValue);
		}

		/// <summary>
		/// Charts the change kind.
		/// </summary>
		/// <param name="obj">The object.</param>
		private void ChartChangeKind(object obj)
		{
			if (activeItem == null)
				return;

			// Only a ChartKind argument is acted on; the kind must also differ from the current
			// one, be offered by the active item, and the item must be enabled.
			if (!(obj is ChartKind chartKind))
				return;

			if (activeItem.ActualChartKind == chartKind)
				return;

			if (!activeItem.AvailableChartKinds.Contains(chartKind))
				return;

			if (!activeItem.IsEnabled)
				return;

			// Set before the change is queued so that handlers reacting to the kind change can
			// tell it came from this panel.
			isUpdating = true;

			Execute.OnUIThread(() =>
			{
				activeItem.ActualChartKind = chartKind;
			});
		}

		/// <summary>
		/// Charts the copy.
		/// </summary>
		/// <param name="obj">The object.</param>
		private void ChartCopy(object obj)
		{
			// get chart
			PART_RadCartesianChart.CopyToClipboard();
		}

		/// <summary>
		/// Charts the save.
		/// </summary>
		/// <param name="obj">The object.</param>
		private void ChartSave(object obj)
		{
			// get chart
			PART_RadCartesianChart.Save();
		}

		/// <summary>
		/// Charts the save data.
		/// </summary>
		/// <param name="obj">The object.</param>
		private void ChartSaveData(object obj)
		{
			ActiveItem.Save();
		}

		/// <summary>
		/// Charts the zoom all.
		/// </summary>
		/// <param name="obj">The object.</param>
		private void ChartZoomAll(object obj)
		{
			// get chart
			PART_RadCartesianChart.Zoom = new Size(1.0, 1.0);
		}

		/// <summary>
		/// Clears charts.
		/// </summary>
		private void Clear()
		{
			TimeSeriesPointKernelResultCache = null;
			ChartItem.Clear();

			// Runs after the cache is set to null and the items are cleared, so the rebuild
			// creates no series and the empty-content message is set.
			CreateOrUpdateCharts();

			var cc = PART_RadCartesianChart;

			cc.Series.Clear();
			cc.Annotations.Clear();
			cc.Indicators.Clear();

			// New axes replace the old ones, and the old axes lose their data context first so
			// they stop binding to previous results.
			if (cc.HorizontalAxis != null)
			{
				cc.HorizontalAxis.DataContext = null;
				cc.HorizontalAxis = new LinearAxis();
			}

			if (cc.VerticalAxis != null)
			{
				cc.VerticalAxis.DataContext = null;
				cc.VerticalAxis = new LinearAxis();
			}

			cc.UpdateLayout();
			// The chart stays collapsed until something shows it again.
			cc.Visibility = Visibility.Collapsed;

			RadCartesianChartMenuItems.Clear();
		}

		/// <summary>
		/// Creates the or update charts.
		/// </summary>
		private void CreateOrUpdateCharts()
		{
			// Marks the whole item tree for reload before series are checked, so existing items
			// refresh even when no new ones are added.
			ForceReload(ChartItem);
			CreateOrUpdateChartsTimeSeries();

			if (ChartItem.Items.Count == 0)
				PART_RadCartesianChart.EmptyContent = Properties.Resources.Chart_EmptyContent;
		}

		/// <summary>
		/// Creates the charts time series.
		/// </summary>
		private void CreateOrUpdateChartsTimeSeries()
		{
			var items = ChartItem.Items.Where(z => z.ResultKind == TimeSeriesResultKind.LocalGrid).ToList();

			if (TimeSeriesPointKernelResultCache == null || TimeSeriesPointKernelResultCache.PositionDifferences.Count == 0)
			{
				// Any time-series items already built are removed when there is no cached result
				// or it has no position differences, so stale series never outlive their data.
				ChartItem.Items.Where(z => TimeSeriesResultKinds.Contains(z.ResultKind)).ToList().ForEach(z => RemoveChartItem(z));
				return;
			}

			// Items are built only once: if a local grid item already exists the set is kept as is
			// and only reloaded, which avoids adding duplicate charts and handler subscriptions.
			if (items.Count > 0)
				return;

			foreach (var resultKind in TimeSeriesResultKinds)
			{
				var chartTemplate = new TimeSeriesChartTemplate()
				{
					Kind = ChartTemplateKind.TimeSeries,
					ReferenceKind = TimeSeriesReferenceKind.FirstEpoch,
					ResultKind = resultKind
				};

				// Only the local grid series gets the linear unit symbol for its first unit
				// argument; the other kinds pass null there and share the same symbol for the
				// second.
				var chartItem = TimeSeriesChartTemplate.CreateChartItem(
						chartTemplate,
						resultKind == TimeSeriesResultKind.LocalGrid ? TimeSeriesChartTemplate.UnitAbbreviation(LinearUnitCache) : null,
						TimeSeriesChartTemplate.UnitAbbreviation(LinearUnitCache)
					);

				if (resultKind == TimeSeriesResultKind.LocalGrid)
				{
					chartItem.Description = Properties.Resources.Chart_Time_Series_Description_LocalGrid;
				} else
				{
					chartItem.Description = Properties.Resources.Chart_Time_Series_Description_Height;
					// Non-local-grid series show no title of their own and are described by the
					// height text instead.
					chartItem.Title = string.Empty;
				}

				// Every created item shares the same hidden-collections object, so hiding a
				// collection in one chart applies to all of them.
				chartItem.HiddenChartDataItemCollections = hiddenChartDataItemCollections;

				// Each new item is subscribed here; items removed elsewhere keep whatever
				// unsubscribe that path does.
				chartItem.PropertyChanged += OnChartItemPropertyChanged;
				this.ChartItem.Add(chartItem);
			}
		}

		/// <summary>
		/// Forces the focus charts.
		/// </summary>
		private void ForceFocusCharts()
		{
			// Focus is requested only when neither the chart nor a child already holds keyboard
			// focus, so focus is not taken from a child.
			if (!PART_RadCartesianChart.IsKeyboardFocusWithin && !PART_RadCartesianChart.IsFocused)
			{
				PART_RadCartesianChart.Focus();
			}
		}

		/// <summary>
		/// Forces the reload.
		/// </summary>
		/// <param name="chart">The chart.</param>
		/// <param name="chartTemplateKind">The chart template kind.</param>
		private void ForceReload(ChartItem chart, ChartTemplateKind chartTemplateKind)
		{
			// Only nodes whose template has the given kind are flagged; the walk still goes into
			// every child, whatever the parent's kind.
			if (chart.ChartTemplate != null && chart.ChartTemplate.Kind == chartTemplateKind)
			{
				chart.UpdateData = true;
			}

			foreach (var item in chart.Items)
				ForceReload(item, chartTemplateKind);
		}

		/// <summary>
		/// Forces the reload.
		/// </summary>
		/// <param name="chart">The chart.</param>
		private void ForceReload(ChartItem chart)
		{
			chart.UpdateData = true;
			foreach (var item in chart.Items)
				ForceReload(item);
		}

		/// <summary>
		/// Determines whether the specified object has data.
		/// </summary>
		/// <param name="obj">The object.</param>
		/// <returns></returns>
		private Boolean HasData(object obj)
		{
			// A missing active item or collection counts as zero, so this returns false instead of
			// throwing.
			return (ActiveItem?.DataItemCollection?.Count ?? 0) > 0;
		}

		#endregion Private Methods
	}
}
