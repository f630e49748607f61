/*
 * Event handlers for the web-service feature-info view model keep its bindable state and its map
 * shapes in step with its item view models. Property changes on an item do one of several things:
 * remove the item and its shapes, remember its selected kind, draw its entities, or forward its
 * IsLoading and HasImages state. Features are drawn as temporary shapes and technical points as
 * overlay rectangles. Both kinds collect in the shared temporaryShapes and overlayShapes lists,
 * which are shown again whenever shapes reload while the feature-info view mode is active.
 * Collection changes refresh the derived properties, and hiding the pane deactivates the screen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Collections.Specialized;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Geospatial;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Interactivity.Overlay;
using Alrinor.Sprout.Media.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Geospatial.ViewModels;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.ComponentModel.Contracts;
using Alrinor.Sprout.Dom.Persistence.Settings;

namespace Alrinor.Sprout.Windows.Components.Geospatial.Tools
{
	public sealed partial class WebServiceFeatureInfoViewModel : Screen,
	                                                             IViewModeHandler,
	                                                             IWeakEventListener<ISettingsChangedEventArgs<ServiceSettings>>,
	                                                             IWeakEventListener<ProjectDeactivatingEventArgs>,
	                                                             IWeakEventListener<ProjectPostActivatedEventArgs>
	{
		private void OnItemViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Senders of any other type are ignored.
			var webFeatureInfoItemViewModel = sender as WebFeatureInfoItemViewModel;
			if (webFeatureInfoItemViewModel == null)
			{
				return;
			}

			if (e.PropertyName == "IsRemoved" && webFeatureInfoItemViewModel.IsRemoved)
			{
				// Unsubscribing first means a removed item no longer reaches this handler. Its
				// shapes are cleared by its Id before the item leaves the collection.
				webFeatureInfoItemViewModel.PropertyChanged -= OnItemViewModelPropertyChanged;
				ClearTemporaryShapes(new[] { webFeatureInfoItemViewModel.Id });
				WebFeatureInfoItemViewModels.RemoveWhere(node => node.Value == webFeatureInfoItemViewModel);
				return;
			}

			if (e.PropertyName == "SelectedWebFeatureInfoKind")
			{
				// The last chosen kind is kept in the shared field rather than on the item.
				preferedWebFeatureInfoKind = webFeatureInfoItemViewModel.SelectedWebFeatureInfoKind;
				return;
			}

			if (string.Equals(e.PropertyName, "Entities") &&
			    webFeatureInfoItemViewModel.Entities != null &&
			    webFeatureInfoItemViewModel.Entities.Count > 0)
			{
				foreach (var feature in webFeatureInfoItemViewModel.Entities.OfType<IFeature>())
				{
					// Shapes are built from a non-local feature only after it is cloned and
					// transformed to the local grid. If Transform returns false, the feature is
					// skipped and not drawn.
					var shapeFeature = feature;
					if (!shapeFeature.IsLocalGrid())
					{
						shapeFeature = shapeFeature.Clone();
						var shapeTransform = new ShapeTransform(shapeFeature, ((IPerspective)DocumentContext.Perspective).TransformationSetProvider);
						if (!shapeFeature.Shape.Transform(shapeTransform))
						{
							continue;
						}
					}

					temporaryShapes.Add(new LayeredStyledShape(shapeFeature.Shape, (IShapeStyle)shapeFeature.Layer.Style, shapeFeature.Layer));
				}

				var pointLayer = (IPredefinedLayer)shapeManager.PredefinedLayers.Point;
				foreach (var technicalPoint in webFeatureInfoItemViewModel.Entities.OfType<ITechnicalPoint>())
				{
					var position = technicalPoint.Position;
					if (!position.IsLocal())
					{
						// A point whose conversion gives no local grid position is skipped.
						position = ((IPerspective)DocumentContext.Perspective).TransformationSetProvider.Convert(technicalPoint).LocalGridPosition;
						if (position == null)
						{
							continue;
						}
					}

					var overlayRectangle = new OverlayRectangle(8d, 8d, (IPoint3)position, pointLayer, (IShapeStyle)pointLayer.Style);
					// Tagging with the item Id lets ClearTemporaryShapes find these overlays when
					// the item is removed.
					overlayRectangle.Id = webFeatureInfoItemViewModel.Id;
					overlayShapes.Add(overlayRectangle);
				}

				// Both lists accumulate across items, so each new Entities result shows every
				// collected shape again, not only this item's.
				if (temporaryShapes.Count > 0)
				{
					// A new list is built from temporaryShapes, so the manager receives its own
					// list instead of the field itself.
					shapeManager.ShowTemporaryShapes(new List<LayeredStyledShape>(temporaryShapes));
				}

				if (overlayShapes.Count > 0)
				{
					shapeManager.ShowVirtualOverlayShapes(overlayShapes);
				}
				return;
			}

			if (e.PropertyName == "IsLoading")
			{
				NotifyOfPropertyChange("IsLoading");
				return;
			}

			if (string.Equals(e.PropertyName, "HasImages"))
			{
				NotifyOfPropertyChange("HasImages");
			}
		}

		private void OnShapesLoaded(object sender, ShapesLoadedEventArgs e)
		{
			// Outside this view mode the lists stay filled but nothing is shown. They appear again
			// on the next load after the mode becomes active.
			if (ProjectGraphicalViewModeManager.Instance.ActiveMode != GraphicalViewMode.WebServiceFeatureInfo)
			{
				return;
			}

			if (temporaryShapes.Count > 0)
			{
				shapeManager.ShowTemporaryShapes(new List<LayeredStyledShape>(temporaryShapes));
			}

			if (overlayShapes.Count > 0)
			{
				shapeManager.ShowVirtualOverlayShapes(overlayShapes);
			}
		}

		private void OnViewModeChanged(object sender, ViewModeChangedEventArgs e)
		{
			// This is raised on every mode change, whichever mode is entered or left.
			NotifyOfPropertyChange("IsQueryModeActive");
		}

		private void OnWebFeatureInfoItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// Adding or removing items can change each of these derived values.
			this.NotifyOfPropertyChange("HasWebFeatureInfoEntries");
			NotifyOfPropertyChange("CanClear");
			NotifyOfPropertyChange("IsLoading");
			NotifyOfPropertyChange("HasImages");
		}

		private void PaneStateChanged(object sender, PaneStateChangedEventArgs e)
		{
			if (string.Equals(e.PaneKey, PaneIds.WEB_SERVICE_FEATURE_INFO, StringComparison.Ordinal))
			{
				// Only hiding this pane while the screen is active deactivates it, with close set
				// to true. Showing the pane does nothing here.
				if (!e.IsVisible && IsActive)
				{
					((IDeactivate)this).Deactivate(true);
				}
			}
		}
	}
}
