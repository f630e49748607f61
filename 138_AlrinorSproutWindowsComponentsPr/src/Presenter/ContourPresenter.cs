/*
 * Builds the property grid entries for a contour and carries the edited contour styles between the
 * grid and the contour objects. GetPropertyDefinitions runs first: it stores the contour view
 * model and the root view model, which may be a surface, cut/fill map or comparison map. It then
 * picks property keys for that root, fills one style view model per contour kind from the
 * features' current styles, and clears validations that do not belong to those view models.
 * ApplyModifications writes the chosen stroke color, thickness and pattern back onto the root's
 * contours, and CreateOperation commits the view models and wraps the root in a modify operation.
 * While attached, the presenter listens for model changes on the event aggregator and refreshes
 * the layer-derived values and display-layer bindings for each contour kind.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Windows.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Workspace;
using Telerik.Windows.Controls.Data.PropertyGrid;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Presenter
{
	/// <summary>
	/// Contour presenter class.
	/// </summary>
	internal sealed class ContourPresenter : EntityPresenter<IContour>, IHandle<ModelChangedEventArgs>
	{

		#region Fields

		/// <summary>
		/// Resolved once in the constructor; used to subscribe on attach and unsubscribe on detach.
		/// </summary>
		private readonly IEventAggregator eventAggregator;
		private ComparisonMapViewModel comparisonMapViewModel;
		/// <summary>
		/// Set by GetPropertyDefinitions; PrepareContourByLayer, ApplyModifications and detach
		/// cleanup all go through this field.
		/// </summary>
		private ContourViewModel contourViewModel;
		private CutFillMapViewModel cutFillMapViewModel;
		private SurfaceViewModel surfaceViewModel;
		/// <summary>
		/// Root view model seen as a contour container; while it is null, PrepareContours and
		/// ApplyModifications do nothing.
		/// </summary>
		private IContainsContours containsContours;

		#endregion

		#region Construction and Destruction

		/// <summary>
		/// Initializes a new instance of the <see cref="ContourPresenter"/> class.
		/// </summary>
		/// <param name="propertyViewModel">Property view model instance.</param>
		public ContourPresenter(PropertyGridViewModel propertyViewModel)
			: base(propertyViewModel) =>
			eventAggregator = ServiceProvider.Current.GetExport<IEventAggregator>().Value;

		#endregion

		#region Methods

		/// <summary>
		/// Apply modifications.
		/// </summary>
		/// <returns>Returns null as of now</returns>
		public override ICollection<Operation> ApplyModifications()
		{
			// Styles are written straight onto each contour of the root, not through an operation,
			// which is why null is returned.
			containsContours?.Contours.ForEach(ApplyStyleChangesToContours);
			return null;
		}

		/// <summary>
		/// Creates the operation.
		/// </summary>
		/// <returns>Returns modify operation.</returns>
		public override Operation CreateOperation()
		{
			((ISproutDomainViewModel)ViewModel).Commit();

			// The contour view model has already been committed at this point, even when no
			// operation is returned.
			if (PropertyViewModel.CurrentRootViewModel == null)
			{
				return null;
			}

			((ISproutDomainViewModel)PropertyViewModel.CurrentRootViewModel).Commit();

			// The contour edits reach the undoable operation through the committed root view
			// model.
			return Operation.Factory.NewModifyOperation((ISproutDomainViewModel)PropertyViewModel.CurrentRootViewModel);
		}

		/// <summary>
		/// Gets the properties models.
		/// </summary>
		/// <returns>Returns property model list.</returns>
		public override List<PropertyDefinition> GetPropertyDefinitions()
		{
			// Cached for later calls, because the other methods read this field instead of
			// ViewModel.
			contourViewModel = ViewModel as ContourViewModel;
			ValidationContext validationContext = contourViewModel.BoxingContext.ValidationContext;

			var retVal = new List<PropertyDefinition>();

			containsContours = PropertyViewModel.CurrentRootViewModel as IContainsContours;
			// On this early return the other root fields keep their earlier values, but the null
			// container makes PrepareContours and ApplyModifications stop.
			if (containsContours == null)
			{
				return retVal;
			}

			surfaceViewModel = PropertyViewModel.CurrentRootViewModel as SurfaceViewModel;
			if (surfaceViewModel != null)
			{
				// Surfaces offer the interval plus either the native-contour switches or, without
				// native contours, only the interpolated label option.
				retVal.AddRange(GetPropertyDefinitions("ContourInterval"));

				if (surfaceViewModel.HasNativeContours())
				{
					retVal.AddRange(GetPropertyDefinitions("IsNativeContourAvailable"));
					retVal.AddRange(GetPropertyDefinitions("ShouldShowInterpolatedContours"));
				}
				else
				{
					retVal.AddRange(GetPropertyDefinitions("ShouldLabelInterpolatedContours"));
				}

				// Drops validation results stored under the Ssot key for the surface.
				validationContext.ClearValidationsOnTarget(surfaceViewModel, PropertyDefinitionKeys.Ssot);
			}

			cutFillMapViewModel = PropertyViewModel.CurrentRootViewModel as CutFillMapViewModel;
			// Cut/fill maps show the interval plus the style entry for this contour's kind; kinds
			// other than cut and fill get no style entry.
			if (cutFillMapViewModel != null)
			{
				retVal.AddRange(GetPropertyDefinitions("ContourInterval"));
				switch (contourViewModel.ContourKind)
				{
					case ContourKind.CutContour:
						{
							retVal.AddRange(GetPropertyDefinitions("CutContourStyle"));
							break;
						}

					case ContourKind.FillContour:
						{
							retVal.AddRange(GetPropertyDefinitions("FillContourStyle"));
							break;
						}
				}
			}

			comparisonMapViewModel = PropertyViewModel.CurrentRootViewModel as ComparisonMapViewModel;
			// Comparison maps use the same selection as cut/fill maps.
			if (comparisonMapViewModel != null)
			{
				retVal.AddRange(GetPropertyDefinitions("ContourInterval"));
				switch (contourViewModel.ContourKind)
				{
					case ContourKind.CutContour:
						{
							retVal.AddRange(GetPropertyDefinitions("CutContourStyle"));
							break;
						}

					case ContourKind.FillContour:
						{
							retVal.AddRange(GetPropertyDefinitions("FillContourStyle"));
							break;
						}
				}
			}

			// Must run after the root fields above are set, because it branches on them.
			PrepareContours();

			foreach (ValidationRuleContainer validationRuleContainer in validationContext.ValidationRules)
			{
				var dataValidator = validationRuleContainer.ValidationRoot as IDataValidator;
				if (dataValidator == null)
				{
					continue;
				}

				// Validations on the contour, surface and map view models are kept; every other
				// data validator in the context is cleared.
				if (validationRuleContainer.ValidationRoot is SurfaceViewModel ||
					validationRuleContainer.ValidationRoot is ContourViewModel ||
					validationRuleContainer.ValidationRoot is CutFillMapViewModel ||
					validationRuleContainer.ValidationRoot is ComparisonMapViewModel)
				{
					continue;
				}

				validationContext.ClearValidationsOnTarget(dataValidator);
			}

			return retVal;
		}

		/// <summary>
		/// Handles the message with Sprout ModelChangedEventArgs
		/// </summary>
		/// <param name="message">Sprout ModelChangedEventArgs</param>
		public void Handle(ModelChangedEventArgs message)
		{
			// Any settings or layer change can alter layer styles, so the layer-derived values and
			// bindings are rebuilt.
			if (message.AnyChangesOfType<GenericSettings>() ||
				message.AnyChangesOfType<Layer>())
			{
				PrepareContourByLayer();
			}
		}

		/// <summary>
		/// Uninitializes this instance.
		/// </summary>
		public override void Uninitialize()
		{
			base.Uninitialize();

			// containsContours is cleared as well, so ApplyModifications does nothing until the
			// definitions are built again.
			containsContours = null;
			// With contourViewModel cleared, PrepareContourByLayer also returns early until
			// GetPropertyDefinitions runs again.
			surfaceViewModel = null;
			contourViewModel = null;
			comparisonMapViewModel = null;
			cutFillMapViewModel = null;
		}

		/// <summary>
		/// Called when presenter is created.
		/// </summary>
		protected override void OnPresenterAttached()
		{
			base.OnPresenterAttached();

			eventAggregator.Subscribe(this);
			// Does nothing when GetPropertyDefinitions has not yet set contourViewModel.
			PrepareContourByLayer();
		}

		/// <summary>
		/// Called when presenter is removed.
		/// </summary>
		protected override void OnPresenterDetached()
		{
			base.OnPresenterDetached();

			// Handlers added in PrepareContourByLayer are removed here, so the discarded layer
			// view models no longer call back into this presenter.
			if (contourViewModel?.ContourStyles != null)
			{
				foreach (KeyValuePair<ContourKind, ContourStyleViewModel> item in contourViewModel.ContourStyles)
				{
					var displayLayerPropertyViewModel = item.Value.DisplayLayer as LayerViewModelProvider.LayerPropertyViewModel;
					if (displayLayerPropertyViewModel == null)
					{
						continue;
					}

					displayLayerPropertyViewModel.LayerChanged -= LayerSettingsChanged;
				}
			}

			eventAggregator.Unsubscribe(this);
		}

		/// <summary>
		/// Copies the layer's stroke color, thickness and pattern into the ByLayer values the grid
		/// shows for a contour kind.
		/// </summary>
		private static void PrepareContourStyleViewModelByLayer(object contourStyleViewModel, object layer)
		{
			((ContourStyleViewModel)contourStyleViewModel).StrokeColorByLayer = ((ILayer)layer).Style.StrokeColor;
			((ContourStyleViewModel)contourStyleViewModel).StrokeThicknessByLayer = ((ILayer)layer).Style.GetStrokeThickness7200Dpi();
			((ContourStyleViewModel)contourStyleViewModel).StrokePatternByLayer = ((ILayer)layer).Style.StrokePattern;
		}

		/// <summary>
		/// Maps each of the three selector sources onto the contour's style picker and style; a
		/// Default selection is handled like Feature and writes a Style source with the view
		/// model's value.
		/// </summary>
		private void ApplyContourStyleChanges(IContour contour, ContourStyleViewModel contourStyleViewModel)
		{
			// The shape style is queried only when the contour has no picker yet; with an existing
			// picker it stays at its default value.
			var shapeStyle = default(ShapeStyleQueryResult);
			if (contour.StylePicker == null)
			{
				ActiveProject.ShapeStyleFactory.GetShapeStyle(contour, out shapeStyle);
			}

			if ((SelectorValueSource)contourStyleViewModel.StrokeColorSource == SelectorValueSource.ByLayer)
			{
				// When the resolved default source is already Layer, nothing is written, so a
				// contour without a picker keeps having none.
				if (shapeStyle.Default.FeatureStyleSource != FeatureStyleSource.Layer)
				{
					EnsureContourStylePickerCreated(contour);
					contour.StylePicker.StrokeColorSource = FeatureStyleSource.Layer;
				}
			}
			else
			{
				// Example: a Feature color selection on a contour without picker or style creates
				// a Layer-sourced picker, switches color to Style, copies the kind's layer style
				// and then overrides its color.
				EnsureContourStylePickerCreated(contour);
				contour.StylePicker.StrokeColorSource = FeatureStyleSource.Style;
				EnsureContourStyleCreated(contour);
				contour.Style.StrokeColor = contourStyleViewModel.StrokeColor;
			}

			if ((SelectorValueSource)contourStyleViewModel.StrokeThicknessSource == SelectorValueSource.ByLayer)
			{
				if (shapeStyle.Default.FeatureStyleSource != FeatureStyleSource.Layer)
				{
					EnsureContourStylePickerCreated(contour);
					contour.StylePicker.StrokeThicknessSource = FeatureStyleSource.Layer;
				}
			}
			else
			{
				EnsureContourStylePickerCreated(contour);
				contour.StylePicker.StrokeThicknessSource = FeatureStyleSource.Style;
				EnsureContourStyleCreated(contour);
				// The view model holds thickness in the 7200 DPI unit, matching the conversion
				// used when it was read.
				contour.Style.SetStrokeThickness7200Dpi(contourStyleViewModel.StrokeThickness);
			}

			if ((SelectorValueSource)contourStyleViewModel.StrokePatternSource == SelectorValueSource.ByLayer)
			{
				if (shapeStyle.Default.FeatureStyleSource != FeatureStyleSource.Layer)
				{
					EnsureContourStylePickerCreated(contour);
					contour.StylePicker.StrokePatternSource = FeatureStyleSource.Layer;
				}
			}
			else
			{
				EnsureContourStylePickerCreated(contour);
				contour.StylePicker.StrokePatternSource = FeatureStyleSource.Style;
				EnsureContourStyleCreated(contour);
				contour.Style.StrokePattern = contourStyleViewModel.StrokePattern;
			}
		}

		private void ApplyStyleChangesToContours(IContour contour)
		{
			// Contour kinds without a style view model are left unchanged.
			if (!contourViewModel.ContourStyles.TryGetValue(contour.ContourKind, out var contourStyleViewModel))
			{
				return;
			}

			ApplyContourStyleChanges(contour, contourStyleViewModel);
		}

		/// <summary>
		/// A new style starts as a copy of the matching predefined layer's style, so attributes not
		/// set by the grid keep the layer's values.
		/// </summary>
		private void EnsureContourStyleCreated(IContour contour)
		{
			if (contour.Style != null)
			{
				return;
			}

			switch (contour.ContourKind)
			{
				case ContourKind.MinorContour:
					{
						contour.Style = new FeatureStyle(ActiveProject.PredefinedLayers.MinorSurfaceContour.Style);
						break;
					}

				case ContourKind.CutContour:
					{
						contour.Style = new FeatureStyle(ActiveProject.PredefinedLayers.CutContour.Style);
						break;
					}

				case ContourKind.MajorContour:
					{
						contour.Style = new FeatureStyle(ActiveProject.PredefinedLayers.MajorSurfaceContour.Style);
						break;
					}

				case ContourKind.FillContour:
					{
						contour.Style = new FeatureStyle(ActiveProject
							.PredefinedLayers.FillContour.Style);
						break;
					}

				// Kinds not listed fall back to the minor surface contour layer, as
				// GetDefaultLayer does.
				default:
					{
						contour.Style = new FeatureStyle(ActiveProject.PredefinedLayers.MinorSurfaceContour.Style);
						break;
					}
			}
		}

		private void EnsureContourStylePickerCreated(IContour contour)
		{
			if (contour == null)
			{
				throw new ArgumentNullException("contour");
			}

			if (contour.StylePicker != null)
			{
				return;
			}

			// A new picker starts with Layer as its source; callers then override single
			// attributes.
			contour.StylePicker = new FeatureStylePicker(FeatureStyleSource.Layer);
		}

		/// <summary>
		/// Gives the predefined layer for a contour kind; unlisted kinds get the minor surface
		/// contour layer.
		/// </summary>
		private ILayer GetDefaultLayer(ContourKind contourKind)
		{
			switch (contourKind)
			{
				case ContourKind.MinorContour:
					{
						return ActiveProject.PredefinedLayers.MinorSurfaceContour;
					}

				case ContourKind.CutContour:
					{
						return ActiveProject.PredefinedLayers.CutContour;
					}

				case ContourKind.MajorContour:
					{
						return ActiveProject.PredefinedLayers.MajorSurfaceContour;
					}

				case ContourKind.FillContour:
					{
						return ActiveProject.PredefinedLayers.FillContour;
					}
			}

			return ActiveProject.PredefinedLayers.MinorSurfaceContour;
		}

		/// <summary>
		/// Copies visibility and lock from the edited layer view model onto the layer and saves
		/// only that layer.
		/// </summary>
		private void LayerSettingsChanged(object sender, System.EventArgs e)
		{
			LayerViewModelProvider.LayerPropertyViewModel layerPropertyViewModel = sender as LayerViewModelProvider.LayerPropertyViewModel;
			if (layerPropertyViewModel == null)
			{
				return;
			}

			ILayer layer = layerPropertyViewModel.Layer;
			layer.IsVisible = layerPropertyViewModel.IsVisible;
			layer.IsLocked = layerPropertyViewModel.IsLocked;
			ActiveProject.LayerProvider.SaveChanges(null, new System.Collections.Generic.List<ILayer> { layer }, null);
		}

		private void PrepareContourByLayer()
		{
			if (contourViewModel == null)
			{
				return;
			}

			// Runs once per contour kind that already has a style view model.
			foreach (var contourStyleViewModelByContourKind in contourViewModel.ContourStyles)
			{
				ILayer displayLayer = GetDefaultLayer(contourStyleViewModelByContourKind.Key);

				PrepareContourStyleViewModelByLayer(contourStyleViewModelByContourKind.Value, displayLayer);

				// The old handler is removed first; otherwise repeated calls from Handle would
				// stack handlers on style view models.
				var previousLayerPropertyViewModel = contourStyleViewModelByContourKind.Value.DisplayLayer as LayerViewModelProvider.LayerPropertyViewModel;
				if (previousLayerPropertyViewModel != null)
				{
					previousLayerPropertyViewModel.LayerChanged -= LayerSettingsChanged;
				}

				var layerPropertyViewModel = new LayerViewModelProvider.LayerPropertyViewModel(displayLayer);
				contourStyleViewModelByContourKind.Value.DisplayLayer = layerPropertyViewModel;
				layerPropertyViewModel.LayerChanged += LayerSettingsChanged;
			}
		}

		/// <summary>
		/// Fills style view models from the contours of the current root; only the first matching
		/// root type is used, checked in the order surface, cut/fill map, comparison map.
		/// </summary>
		private void PrepareContours()
		{
			if (containsContours == null)
			{
				return;
			}

			if (surfaceViewModel != null)
			{
				if (surfaceViewModel.HasNativeContours())
				{
					// With native contours, only the first minor and the first major contour are
					// read, each into its own kind's style view model.
					var minorContourByLayer =
						surfaceViewModel.Contours.FirstOrDefault(c =>
							c.ContourKind == ContourKind.MinorContour);
					if (minorContourByLayer != null)
					{
						var minorContourByFeature = contourViewModel.ContourStyles.GetOrAdd(
							ContourKind.MinorContour,
							k => new ContourStyleViewModel());
						PrepareContourStyleViewModel(
							minorContourByFeature, minorContourByLayer,
							ActiveProject.PredefinedLayers.MinorSurfaceContour);
					}

					var majorContourByLayer =
						surfaceViewModel.Contours.FirstOrDefault(c =>
							c.ContourKind == ContourKind.MajorContour);
					if (majorContourByLayer != null)
					{
						var majorContourByFeature = contourViewModel.ContourStyles.GetOrAdd(
							ContourKind.MajorContour,
							k => new ContourStyleViewModel());
						PrepareContourStyleViewModel(
							majorContourByFeature, majorContourByLayer,
							ActiveProject.PredefinedLayers.MajorSurfaceContour);
					}
				}
				else if (surfaceViewModel.HasContours())
				{
					// Without native contours, only the first contour is read, keyed by that
					// contour's own kind.
					var firstContour = surfaceViewModel.Contours[0];
					var firstContourByFeature =
						contourViewModel.ContourStyles.GetOrAdd(
							firstContour.ContourKind,
							k => new ContourStyleViewModel());
					PrepareContourStyleViewModel(
						firstContourByFeature,
						firstContour,
						ActiveProject.PredefinedLayers.MinorSurfaceContour);
				}

				return;
			}

			if (cutFillMapViewModel != null)
			{
				// For map roots, the contour view model itself serves as the feature, keyed by its
				// own kind.
				var contourByFeature = contourViewModel.ContourStyles.GetOrAdd(
					contourViewModel.ContourKind, k => new ContourStyleViewModel());
				PrepareContourStyleViewModel(contourByFeature, contourViewModel,
					ActiveProject.LayerFactory.GetDefaultLayer(contourViewModel));
				return;
			}

			if (comparisonMapViewModel != null)
			{
				var contourByFeature = contourViewModel.ContourStyles.GetOrAdd(
					contourViewModel.ContourKind, k => new ContourStyleViewModel());
				PrepareContourStyleViewModel(contourByFeature, contourViewModel,
					ActiveProject.LayerFactory.GetDefaultLayer(contourViewModel));
			}
		}

		/// <summary>
		/// For color, thickness and pattern alike, the source is taken from the attribute's own
		/// result when present and otherwise from the default entry.
		/// </summary>
		private void PrepareContourStyleViewModel(ContourStyleViewModel contourStyleViewModel, IFeature contour,
			ILayer layer)
		{
			// Get the style with the features' style overridden and the style source the
			// feature wants to display it with.
			var strokeColorInfo = default(ShapeStyleQueryResult);
			ActiveProject.ShapeStyleFactory.GetShapeStyle(contour, out strokeColorInfo);

			var strokeColor = strokeColorInfo.StrokeColor;
			// Example: with no color result and a default source of Layer, the switch falls to
			// ByLayer and the stored color is left as it was.
			var strokeColorSource = strokeColor.HasValue ? strokeColor.Value.FeatureStyleSource : strokeColorInfo.Default.FeatureStyleSource;

			switch (strokeColorSource)
			{
				case FeatureStyleSource.Style:
					{
						contourStyleViewModel.StrokeColor =
							strokeColorInfo.StrokeColor.Value.FeatureStyle.StrokeColor;
						// Only the Style case copies a value; the Default and ByLayer cases set
						// the source alone.
						contourStyleViewModel.StrokeColorSource = SelectorValueSource.Feature;
						break;
					}

				case FeatureStyleSource.Default:
					{
						contourStyleViewModel.StrokeColorSource = SelectorValueSource.Default;
						break;
					}

				default:
					{
						contourStyleViewModel.StrokeColorSource = SelectorValueSource.ByLayer;
						break;
					}
			}

			var strokeThickness = strokeColorInfo.StrokeThickness;
			var strokeThicknessSource = strokeThickness.HasValue ? strokeThickness.Value.FeatureStyleSource : strokeColorInfo.Default.FeatureStyleSource;

			switch (strokeThicknessSource)
			{
				case FeatureStyleSource.Style:
					{
						contourStyleViewModel.StrokeThicknessSource = SelectorValueSource.Feature;
						// Converted to the 7200 DPI unit, which SetStrokeThickness7200Dpi expects
						// when the value is written back.
						contourStyleViewModel.StrokeThickness =
							FeatureStyle.GetStrokeThickness7200Dpi(strokeColorInfo.StrokeThickness.Value.FeatureStyle.StrokeThickness);
						break;
					}

				case FeatureStyleSource.Default:
					{
						contourStyleViewModel.StrokeThicknessSource = SelectorValueSource.Default;
						break;
					}

				default:
					{
						contourStyleViewModel.StrokeThicknessSource = SelectorValueSource.ByLayer;
						break;
					}
			}

			var strokePattern = strokeColorInfo.StrokePattern;
			var strokePatternSource = strokePattern.HasValue ? strokePattern.Value.FeatureStyleSource : strokeColorInfo.Default.FeatureStyleSource;

			switch (strokePatternSource)
			{
				case FeatureStyleSource.Style:
					{
						contourStyleViewModel.StrokePatternSource = SelectorValueSource.Feature;
						contourStyleViewModel.StrokePattern =
							strokeColorInfo.StrokePattern.Value.FeatureStyle.StrokePattern;
						break;
					}

				case FeatureStyleSource.Default:
					{
						contourStyleViewModel.StrokePatternSource = SelectorValueSource.Default;
						break;
					}

				default:
					{
						contourStyleViewModel.StrokePatternSource = SelectorValueSource.ByLayer;
						break;
					}
			}
		}

		#endregion
	}
}
