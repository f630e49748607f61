using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Analysis;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Windows.Components.Gnss.Properties;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Windows.UserControls.Chart3D;
using Alrinor.Sprout.Windows.ViewModels;
using NLog;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.ChartView;
using Telerik.Windows.Controls.TreeView;

namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
	/// <summary>
	/// Interaction logic for TimeSeriesPointChart.xaml
	/// </summary>
	public partial class TimeSeriesPointChart : UserControl, System.Windows.Markup.IComponentConnector
	{

		private void UpdateShowScrollBars(bool showScrollBars)
		{
			if (!showScrollBars)
			{
				PART_RadCartesianChart.Behaviors.RemoveWhere((b) => b is ChartPanAndZoomBehavior || b is ChartPanOnlyBehavior || b is ChartZoomOnlyBehavior);
			}
			else if (!PART_RadCartesianChart.Behaviors.Any((b) => b is ChartPanAndZoomBehavior || b is ChartPanOnlyBehavior || b is ChartZoomOnlyBehavior))
			{
				var panAndZoomBehavior = new ChartPanAndZoomBehavior
				{
					ZoomMode = ChartPanZoomMode.Both,
					DragMode = ChartDragMode.Zoom,
					PanMode = ChartPanZoomMode.Both
				};

				PART_RadCartesianChart.Behaviors.Add(panAndZoomBehavior);
			}
		}

		private void UpdateStatistics(ChartItem item, bool initialize)
		{
			if (PART_RadCartesianChart.Visibility == Visibility.Visible && item != null && item.IsCartesianChart())
			{
				Execute.OnUIThreadAsync(delegate
					{
						if (IsLoaded && item != null)
						{
							if (item.IsCartesianChart())
							{
								item.UpdateStatistics(PART_RadCartesianChart, initialize);
							}

#if OTHER_DOMAIN_VERSION
							item.UpdateInformation(ChartInformation);
#endif
							UserControl_ContextMenuOpened(this, null);
						}
					});
			}
		}

		private void UpdateTimeSeriesPointKernelResult(ITimeSeriesPointKernelResult newTimeSeriesPointKernelResult)
		{
			if (newTimeSeriesPointKernelResult == null) return;

			TimeSeriesPointKernelResultCache = newTimeSeriesPointKernelResult;
			LinearUnitCache = LinearUnit;
			PART_RadCartesianChart.EmptyContent = GetEmptyContent();

			hiddenChartDataItemCollections.Clear();

			CreateOrUpdateCharts();

			if (InitializeOnDefault)
			{
				if (ActiveItem != null)
				{
					UpdateChartView(ActiveItem);
				}
				else
				{
					ChartItem.ActiveItem = ChartItem.Items.FirstOrDefault(i => i.IsSelected) ?? ChartItem.Items.FirstOrDefault();
				}
			}
		}

	}
}
