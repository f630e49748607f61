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
		#region Fields

		private static readonly Logger Logger;

		#endregion

		#region Properties

		public static readonly DependencyProperty DateTimeFormatProperty;
		public static readonly DependencyProperty DocumentContextProperty;

		public static readonly DependencyProperty HighlightProperty;

		public static readonly DependencyProperty InitializeOnDefaultProperty;

		public static readonly DependencyProperty IsLegendVisibleProperty;

		public static readonly DependencyProperty LinearUnitProperty;
		public static readonly DependencyProperty ShowScrollBarsProperty;
		public static readonly DependencyProperty TimeSeriesPointKernelResultProperty;

		public static readonly DependencyProperty TitlePrefixProperty;

		public static readonly DependencyProperty TitleSufixProperty;

		public static readonly List<TimeSeriesResultKind> TimeSeriesResultKinds;

		#endregion

		static TimeSeriesPointChart()
		{
			DocumentContextProperty = DependencyProperty.Register("DocumentContext", typeof(DocumentContext), typeof(TimeSeriesPointChart), new PropertyMetadata(null, OnDocumentContextChanged));
			TimeSeriesPointKernelResultProperty = DependencyProperty.Register("TimeSeriesPointKernelResult", typeof(ITimeSeriesPointKernelResult), typeof(TimeSeriesPointChart), new PropertyMetadata(null, OnTimeSeriesPointKernelResultPropertyChanged));
			HighlightProperty = DependencyProperty.RegisterAttached("Highlight", typeof(string), typeof(TimeSeriesPointChart));
			TitlePrefixProperty = DependencyProperty.Register("TitlePrefix", typeof(string), typeof(TimeSeriesPointChart), new PropertyMetadata(string.Empty, OnTitlePrefixPropertyChanged));
			TitleSufixProperty = DependencyProperty.Register("TitleSufix", typeof(string), typeof(TimeSeriesPointChart), new PropertyMetadata(string.Empty, OnTitleSufixPropertyChanged));
			LinearUnitProperty = DependencyProperty.Register("LinearUnit", typeof(LinearUnit), typeof(TimeSeriesPointChart), new PropertyMetadata(LinearUnit.Meter, OnLinearUnitPropertyPropertyChanged));
			DateTimeFormatProperty = DependencyProperty.Register("DateTimeFormat", typeof(string), typeof(TimeSeriesPointChart), new PropertyMetadata(MathTimeFormat.TimeDate2LinesFormat, OnDateTimeFormatPropertyChanged));
			InitializeOnDefaultProperty = DependencyProperty.Register("InitializeOnDefault", typeof(bool), typeof(TimeSeriesPointChart), new PropertyMetadata(true));
			ShowScrollBarsProperty = DependencyProperty.Register("ShowScrollBars", typeof(bool), typeof(TimeSeriesPointChart), new PropertyMetadata(true, OnShowScrollBarsPropertyChanged));
			IsLegendVisibleProperty = DependencyProperty.Register("IsLegendVisible", typeof(bool), typeof(TimeSeriesPointChart), new PropertyMetadata(true, OnIsLegendVisibleChanged));
			TimeSeriesResultKinds = new List<TimeSeriesResultKind> { TimeSeriesResultKind.LocalGridByTime, TimeSeriesResultKind.LocalGrid };
			Logger = LogManager.GetCurrentClassLogger();
		}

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

							item.UpdateInformation(ChartInformation);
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

		/// <summary>
		/// InitializeComponent
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public void InitializeComponent()
		{
			if (!this._contentLoaded)
			{
				this._contentLoaded = true;
				System.Uri resourceLocater = new System.Uri("/Alrinor.Sprout.Windows.Components.Gnss;component/gnss/tools/timeseriespointchart." +
						"xaml", System.UriKind.Relative);
				System.Windows.Application.LoadComponent(this, resourceLocater);
			}
		}

		#region Methods

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
		internal System.Delegate _CreateDelegate(System.Type delegateType, string handler)
		{
			return System.Delegate.CreateDelegate(delegateType, this, handler);
		}

		#endregion

		#region IComponentConnector Members

		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
		void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
		{
			switch (connectionId)
			{
				case 1:
					this.TimeSeriesPointChartView = ((TimeSeriesPointChart)(target));
					return;

				case 2:
					this.PART_Grid = ((System.Windows.Controls.Grid)(target));
					return;

				case 3:
					this.PART_DetailItems = ((System.Windows.Controls.ItemsControl)(target));
					return;

				case 4:
					this.PART_Chart = ((System.Windows.Controls.Grid)(target));
					return;

				case 5:
					this.ChartTitle = ((System.Windows.Controls.TextBlock)(target));
					return;

				case 6:
					this.PART_RadCartesianChart = ((Telerik.Windows.Controls.RadCartesianChart)(target));
					return;

				case 7:
					this.PART_RadCartesianChartContextMenu = ((Telerik.Windows.Controls.RadContextMenu)(target));
					return;

				case 8:
					this.PART_ChartPanAndZoomBehavior = ((Telerik.Windows.Controls.ChartView.ChartPanAndZoomBehavior)(target));
					return;

				case 9:
					this.PART_ChartCrosshairBehavior = ((Telerik.Windows.Controls.ChartView.ChartCrosshairBehavior)(target));
					return;

				case 10:
					((Telerik.Windows.Controls.ChartView.ChartSelectionBehavior)(target)).SelectionChanged += new System.EventHandler<Telerik.Windows.Controls.ChartView.ChartSelectionChangedEventArgs>(this.OnChartDataItemSelectionChanged);
					return;

				case 11:
					this.PART_GridSplitter = ((System.Windows.Controls.GridSplitter)(target));
					return;

				case 12:
					this.PART_Legend = ((System.Windows.Controls.ContentPresenter)(target));
					return;
			}
			this._contentLoaded = true;
		}

		#endregion
	}
}
