using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Windows.Features;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Interactivity.Overlay;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Media.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.Components.PropertyViewer.Tools.ViewModels;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Tools.ViewModels
{
	/// <summary>
	/// View model for the Create object view model
	/// that creates a comparison map.
	/// </summary>
	/// <seealso cref="Alrinor.Sprout.Windows.Components.PropertyViewer.Tools.ViewModels.CreateObjectViewModel" />
	/// <seealso cref="Caliburn.Micro.IHandle&lt;Alrinor.Sprout.Interactivity.ModelChangedEventArgs&gt;" />
	/// <seealso cref="Caliburn.Micro.IHandle&lt;Alrinor.Sprout.ComponentModel.EscPressedEventArgs&gt;" />
	internal sealed partial class CreateComparisonMapViewModel : CreateObjectViewModel,
		IHandle<ModelChangedEventArgs>,
		IHandle<EscPressedEventArgs>
	{
		private void UpdatePointMarkers()
		{
			var shapeManager = (ShapeManager)GetShapeManager();
			var layer = (IPredefinedLayer)shapeManager.PredefinedLayers.ReferencePlaneNormals;
			// Earlier markers and temporary shapes are cleared first. Without this, each update
			// would add spheres on top of the old ones.
			shapeManager.ClearVirtualOverlayShapes();
#if OTHER_DOMAIN_VERSION
			shapeManager.DeactivateDisplayTemporaryShapes(layer);
#endif

			var overlayShapes = new List<OverlayShape>();

			// Labels
			var labelShapes = new List<LayeredStyledShape>();

			Action<IPoint3, string> addAndShowPoint = (point, label) =>
			{
#if OTHER_DOMAIN_VERSION
				overlayShapes.Add(OverlayShapeFactory.CreateOverlayShapeSphere(point, MarkerRadius));
#endif
			};

			if (firstPoint != null)
			{
				var firstPointLocalGrid = ToLocalGridPosition(firstPoint);
				// A point that cannot be converted to a local grid position gets no marker. The
				// other points are still drawn.
				if (firstPointLocalGrid != null)
				{
					addAndShowPoint(firstPointLocalGrid, Properties.Resources.PropertyDefinitionName_FirstPoint);
				}
			}

			if (secondPoint != null)
			{
				var secondPointLocalGrid = ToLocalGridPosition(secondPoint);
				if (secondPointLocalGrid != null)
				{
					addAndShowPoint(secondPointLocalGrid, Properties.Resources.PropertyDefinitionName_SecondPoint);
				}
			}

			if (thirdPoint != null)
			{
				var thirdPointLocalGrid = ToLocalGridPosition(thirdPoint);
				if (thirdPointLocalGrid != null)
				{
					addAndShowPoint(thirdPointLocalGrid, Properties.Resources.PropertyDefinitionName_ThirdPoint);
				}
			}

			// Show labels as temp shapes.
			shapeManager.ShowTemporaryShapes(labelShapes, layer);

			shapeManager.ShowVirtualOverlayShapes(overlayShapes);
		}

		private void UpdateReferencePlaneDisplay()
		{
			var shapeManager = (ShapeManager)GetShapeManager();

			Plane3? plane = selectedComparisonMapViewModel?.References.FirstOrDefault()?.Plane;

#if OTHER_DOMAIN_VERSION
			var layer = (IPredefinedLayer)shapeManager.PredefinedLayers.CreateObjectOverlay;
#endif
			var style = shapeManager.PredefinedLayers.ReferencePlaneNormals;

			// The plane is drawn only for a custom map whose first reference has a plane. In every
			// other case the overlay layer is cleared so that an earlier plane does not stay on
			// screen.
#if OTHER_DOMAIN_VERSION
			if (SelectedReferenceType != ComparisonMapReferenceKind.CustomMap || !plane.HasValue)
			{
				shapeManager.DeactivateDisplayTemporaryShapes(layer);
				return;
			}
#endif

			switch (SelectedPlaneMethod)
			{
				case ComparisonMapReferencePlaneKind.Horizontal:
					{
						// A height containing NaN clears the plane instead of drawing it at an
						// undefined height.
#if OTHER_DOMAIN_VERSION
						if (selectedHorizontalPlaneHeight.HasNaN())
						{
							shapeManager.DeactivateDisplayTemporaryShapes(layer);
							break;
						}
#endif

						var shapes = new List<LayeredStyledShape>();
						var boundedBox = selectedComparisonMapViewModel.GetTargetsBoundingBox(documentContext.QueryCache, shapeManager.GetShapes);
						// If the targets give no bounding box, the plane is sized to the bounding
						// box of the whole scene.
						var box = boundedBox.HasValue ? boundedBox.GetValueOrDefault() : shapeManager.BoundingBox;

#if OTHER_DOMAIN_VERSION
						var refHorizontalDisplay = ReferenceDisplayPlane.CreateHorizontalPlane(selectedHorizontalPlaneHeight, box);
#endif
#if OTHER_DOMAIN_VERSION
						refHorizontalDisplay.SetDisplayStatus(invertDirection);
#endif

						// The horizontal plane is anchored at the first picked point only when
						// that point converts. Otherwise it is drawn without an anchor.
#if OTHER_DOMAIN_VERSION
						var anchor = ToLocalGridVector(firstPoint);
#endif
#if OTHER_DOMAIN_VERSION
						if (anchor.HasValue)
						{
							refHorizontalDisplay.AddAnchor(anchor.Value);
						}
#endif

#if OTHER_DOMAIN_VERSION
						shapes.AddRange(refHorizontalDisplay.GetShapes(layer, GetNormalsLayerStyle(layer), ((ILayer)style).Style));
#endif
#if OTHER_DOMAIN_VERSION
						shapeManager.ShowTemporaryShapes(shapes, layer);
#endif
						break;
					}
#if OTHER_DOMAIN_VERSION
				case ComparisonMapReferencePlaneKind.ThreePoint:
					{
						var point1 = ToLocalGridVector(firstPoint);
						var point2 = ToLocalGridVector(secondPoint);
						var point3 = ToLocalGridVector(thirdPoint);
						// All three points are needed to define the plane. If any one is missing,
						// the old display is cleared.
						if (!point1.HasValue || !point2.HasValue || !point3.HasValue)
						{
							shapeManager.DeactivateDisplayTemporaryShapes(layer);
							break;
						}

						var shapes = new List<LayeredStyledShape>();
						var boundedBox = selectedComparisonMapViewModel.GetTargetsBoundingBox(documentContext.QueryCache, shapeManager.GetShapes);

						var refDisplay = ReferenceDisplayPlane.CreateThreePoint(point1.Value, point2.Value, point3.Value, boundedBox);
						refDisplay.SetDisplayStatus(invertDirection);
						refDisplay.AddAnchor(point1.Value);
						refDisplay.AddAnchor(point2.Value);
						refDisplay.AddAnchor(point3.Value);

						shapes.AddRange(refDisplay.GetShapes(layer, ((ILayer)layer).Style, ((ILayer)style).Style));
						shapeManager.ShowTemporaryShapes(shapes, layer);
						break;
					}

#endif
#if OTHER_DOMAIN_VERSION
				case ComparisonMapReferencePlaneKind.TwoPointVertical:
					{
						var point1 = ToLocalGridVector(firstPoint);
						var point2 = ToLocalGridVector(secondPoint);
						// Both points are needed for the vertical plane. If either is missing, the
						// old display is cleared.
						if (!point1.HasValue || !point2.HasValue)
						{
							shapeManager.DeactivateDisplayTemporaryShapes(layer);
							break;
						}

						var shapes = new List<LayeredStyledShape>();
						var boundedBox = selectedComparisonMapViewModel.GetTargetsBoundingBox(documentContext.QueryCache, shapeManager.GetShapes);

						var refDisplay = ReferenceDisplayPlane.CreateTwoPoint(point2.Value, point1.Value, boundedBox);
						refDisplay.SetDisplayStatus(invertDirection);
						refDisplay.AddAnchor(point1.Value);
						refDisplay.AddAnchor(point2.Value);

						shapes.AddRange(refDisplay.GetShapes(layer, GetNormalsLayerStyle(layer), ((ILayer)style).Style));
						shapeManager.ShowTemporaryShapes(shapes, layer);
						break;
					}
#endif
				default:
					{
#if OTHER_DOMAIN_VERSION
						shapeManager.DeactivateDisplayTemporaryShapes(layer);
#endif
						break;
					}
			}
		}

		private void UpdateSecondPointComparisonMapReference()
		{
			// This runs only for the two-point vertical method. For other methods the second point
			// is not the final pick.
#if OTHER_DOMAIN_VERSION
			if (SelectedPlaneMethod != ComparisonMapReferencePlaneKind.TwoPointVertical)
			{
				return;
			}
#endif

			// The pick handler is turned off before the reference is built, so no further point is
			// picked once the last one needed for this method is set.
			DeactivatePickPointHandler();

			var referenceMap = CreateComparisonMapReferenceForVerticalPlane(firstPoint, secondPoint);
			// A reference that could not be created is passed on as null, not as an empty array.
			SetReferenceComparisonMapReference(referenceMap == null
				? null : new IComparisonMapReference[] { referenceMap });

			UpdateReferencePlaneDisplay();
		}

		private void UpdateSelectMeasuredFeatureFlyoutFilter()
		{
			// The filter is not applied while the flyout does not exist.
			if (selectMeasuredComparisonMapReferenceFlyoutViewModel == null) return;

#if OTHER_DOMAIN_VERSION
			selectMeasuredComparisonMapReferenceFlyoutViewModel.ReferenceType = selectedMeasuredType;
#endif
		}

		private void UpdateSelectReferenceFeatureFlyoutFilter()
		{
			if (selectReferenceComparisonMapReferenceFlyoutViewModel == null) return;

#if OTHER_DOMAIN_VERSION
			selectReferenceComparisonMapReferenceFlyoutViewModel.ReferenceType = selectedReferenceType;
#endif
		}

		private void UpdateThirdPointComparisonMapReference()
		{
			// This runs only for the three-point method, where the third point completes the
			// plane.
#if OTHER_DOMAIN_VERSION
			if (SelectedPlaneMethod != ComparisonMapReferencePlaneKind.ThreePoint)
			{
				return;
			}
#endif

			DeactivatePickPointHandler();

			var referenceMap = CreateComparisonMapReferenceForFreePlane(firstPoint, secondPoint, thirdPoint);
			SetReferenceComparisonMapReference(referenceMap == null
				? null : new IComparisonMapReference[] { referenceMap });

			UpdateReferencePlaneDisplay();
		}

		private void UpdateVisibility()
		{
			// Each Show property is raised so the view re-reads its visibility. A new Show
			// property must also be raised here.
#if OTHER_DOMAIN_VERSION
			NotifyOfPropertyChange(nameof(ShowCutCheck));
#endif
#if OTHER_DOMAIN_VERSION
			NotifyOfPropertyChange(nameof(ShowCutCheckDifferenceMap));
#endif
#if OTHER_DOMAIN_VERSION
			NotifyOfPropertyChange(nameof(ShowCutCheckMaxTolerance));
#endif
#if OTHER_DOMAIN_VERSION
			NotifyOfPropertyChange(nameof(ShowCutCheckWarningTolerance));
#endif
#if OTHER_DOMAIN_VERSION
			NotifyOfPropertyChange(nameof(ShowHorizontalPlaneHeight));
#endif
#if OTHER_DOMAIN_VERSION
			NotifyOfPropertyChange(nameof(ShowIgnoreNoDataAreas));
#endif
#if OTHER_DOMAIN_VERSION
			NotifyOfPropertyChange(nameof(ShowInvertDirection));
#endif
#if OTHER_DOMAIN_VERSION
			NotifyOfPropertyChange(nameof(ShowReferencePickerHint));
#endif
#if OTHER_DOMAIN_VERSION
			NotifyOfPropertyChange(nameof(ShowSelectMeasuredFeatureFlyout));
#endif
#if OTHER_DOMAIN_VERSION
			NotifyOfPropertyChange(nameof(ShowSelectPlaneMethod));
#endif
#if OTHER_DOMAIN_VERSION
			NotifyOfPropertyChange(nameof(ShowSelectReferenceFeatureFlyout));
#endif
		}

		private string ValidateHorizontalPlanePoint()
		{
			if (SelectedComparisonMapViewModel == null)
			{
				// No error is reported while no comparison map is selected.
				return string.Empty;
			}

			// The height is required only for a custom map that uses the horizontal plane method.
#if OTHER_DOMAIN_VERSION
			if (SelectedReferenceType == ComparisonMapReferenceKind.CustomMap
				&& SelectedPlaneMethod == ComparisonMapReferencePlaneKind.Horizontal
				&& SelectedHorizontalPlaneHeight.HasNaN())
			{
				return Properties.Resources.ErrorMessages_NoValidInputGiven;
			}
#endif

			return string.Empty;
		}

		private string ValidateMaxCutTolerance()
		{
			if (SelectedComparisonMapViewModel == null)
			{
				return string.Empty;
			}

			// The cut tolerances are checked only when cut check is enabled. Otherwise any value
			// is accepted.
#if OTHER_DOMAIN_VERSION
			if (!SelectedComparisonMapViewModel.IsCutCheckEnabled)
			{
				return string.Empty;
			}
#endif

			// NaN stands for an empty or unparsable input here.
			if (double.IsNaN(MaxCutTolerance))
			{
				return Properties.Resources.ErrorMessages_NoValidInputGiven;
			}

			// The maximum cut tolerance must not be below the maximum fill tolerance.
#if OTHER_DOMAIN_VERSION
			if (MaxCutTolerance.IsLess(MaxFillTolerance))
			{
				return Properties.Resources.CreateComparisonMap_Messages_MaxCutToleranceModeHigherThanMaxFill;
			}
#endif

			return string.Empty;
		}
	}
}
