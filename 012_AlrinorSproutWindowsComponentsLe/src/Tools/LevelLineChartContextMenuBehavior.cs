/*
 * Adds an entity context menu to a level line chart's target series. The behavior keeps the
 * chart's current level line application in a field, updated through a property-change hook. On
 * the series' first Loaded event it makes sure the series has a RadContextMenu and hooks its
 * Opening event. When the menu opens, the click is resolved to an object reference: the clicked
 * data point's item, or else the whole application. That reference is selected in a document
 * context and the menu is built from it.
 */
namespace Alrinor.Sprout.Windows.Components.Level.Tools {
	using System.ComponentModel;
	using Alrinor.Sprout.Core.Modularity;
	using Alrinor.Sprout.Dom.Level.Applications;
	using System.Windows.Interactivity;
	using Alrinor.Sprout.Model;
	using Alrinor.Sprout.Windows.Components.ContextMenu;
	using Alrinor.Sprout.Windows.Components.Contracts;
	using System.Linq;
	using System.Windows;
	using Telerik.Windows.Controls;
	using Telerik.Charting;
	using Telerik.Windows;
	using Telerik.Windows.Controls.ChartView;
	using System;



	public class LevelLineChartContextMenuBehavior : Behavior<LevelLineChart> {
		/// <summary>
		/// Optional; when left null, menus use the project document context from the manager.
		/// </summary>
		public static readonly DependencyProperty DocumentContextProperty = DependencyProperty.Register("DocumentContext", typeof(IDocumentContext), typeof(LevelLineChartContextMenuBehavior), new PropertyMetadata(null));

		private static readonly DependencyPropertyDescriptor LevelLineApplicationPropertyDescriptor = DependencyPropertyDescriptor.FromProperty(LevelLineChart.LevelLineApplicationProperty, typeof(LevelLineChart));
		private readonly IDocumentContextManager documentContextManager;

		private ILevelLineApplication levelLineApplication;

		private ScatterAreaSeries scatterAreaSeries;

		public LevelLineChartContextMenuBehavior() {
			// Resolved once, when the behavior is constructed.
			this.documentContextManager = ServiceProvider.Current.GetExport<IDocumentContextManager>().Value;
		}

		public IDocumentContext DocumentContext {
			get => (IDocumentContext)this.GetValue(DocumentContextProperty);
			set => this.SetValue(DocumentContextProperty, value);
		}

		protected override void OnAttached() {
			base.OnAttached();
			// Value-changed only reports later changes, so the value already set is read right
			// after subscribing.
			LevelLineApplicationPropertyDescriptor.AddValueChanged(this.AssociatedObject, this.OnChangeLevelLineApplication);
			if (this.AssociatedObject.LevelLineApplication != null)
				this.levelLineApplication = (ILevelLineApplication)this.AssociatedObject.LevelLineApplication;

			// Menu setup waits for the series to load.
			this.AssociatedObject.LevelTargetSeries.Loaded += this.AssociatedObjectLoaded;
		}

		protected override void OnDetaching() {
			// Unregisters from the static descriptor, which would otherwise keep this behavior
			// reachable.
			LevelLineApplicationPropertyDescriptor.RemoveValueChanged(this.AssociatedObject, this.OnChangeLevelLineApplication);
			base.OnDetaching();
		}

		private void AssociatedObjectLoaded(object sender, System.EventArgs e) {
			this.scatterAreaSeries = sender as ScatterAreaSeries;
			if (this.scatterAreaSeries != null) {
				RadContextMenu radContextMenu = RadContextMenu.GetContextMenu(this.scatterAreaSeries);
				if (radContextMenu == null) {
					radContextMenu = new RadContextMenu();
					RadContextMenu.SetContextMenu(this.scatterAreaSeries, radContextMenu);
				}
				radContextMenu.Opening += this.OnContextMenuOpening;
			}
			// Unsubscribes after the first load, so the Opening handler is attached only once.
			this.AssociatedObject.LevelTargetSeries.Loaded -= this.AssociatedObjectLoaded;

		}

		private void OnChangeLevelLineApplication(object sender, System.EventArgs e) {
			LevelLineChart chart;
			chart = sender as LevelLineChart;

			if (chart != null) {
				// A null application leaves the previously stored one in place.
				if (chart.LevelLineApplication != null)
					this.levelLineApplication = (ILevelLineApplication)chart.LevelLineApplication;
			}
		}

		private void OnContextMenuOpening(object sender, RadRoutedEventArgs e) {
			RadContextMenu radContextMenu = sender as RadContextMenu;
			// If the sender is not a RadContextMenu, the event is marked handled and no items are
			// built.
			if (radContextMenu != null)
				this.OnContextMenuOpening(radContextMenu);
			else
				e.Handled = true;
		}

		private void OnContextMenuOpening(RadContextMenu contextMenu) {
			FrameworkElement clickedElement;
			ScatterDataPoint scatterDataPoint;
			LevelChartData levelChartData;
			IObjectReference objectReference;
			clickedElement = contextMenu.GetClickedElement<FrameworkElement>();
			if (clickedElement != null) {
				// A data-point context means the click hit a point; anything else counts as a
				// click on the series area.
				scatterDataPoint = clickedElement.DataContext as ScatterDataPoint;
				if (scatterDataPoint != null) {
					levelChartData = scatterDataPoint.DataItem as LevelChartData;
					if (levelChartData != null)
						objectReference = levelChartData.ObjectReference;
					else
						objectReference = null;
				} else {
					objectReference = null;
					// For area clicks the target is the application itself, but only when it is
					// the concrete LevelLineApplication type.
					LevelLineApplication levelLineApplication = this.levelLineApplication as LevelLineApplication;
					if (levelLineApplication != null)
						objectReference = ObjectReference.Create(levelLineApplication);
				}
				// With no reference, nothing is selected and no items are added.
				if (objectReference != null) {
					IDocumentContext documentContext = (IDocumentContext) this.DocumentContext ?? this.documentContextManager.GetProjectDocumentContext();
					// Selects the target first, then fills the menu with that entity's commands.
					documentContext.SelectionManager.Select(this, new SelectedItem(objectReference));
					EntityContextMenuFactory.Create(documentContext).Add(objectReference).Build(contextMenu);
				}
			}
		}
	}
}
