using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Caliburn.Micro;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Windows.Coding;
using Alrinor.Sprout.Dom.Windows.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Workspace.Project;
using NLog;

using Point = System.Windows.Point;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
	internal sealed partial class FeaturePresenter :
		EntityPresenter<IFeature>,
		IHandle<ModelChangedEventArgs>
	{
		#region Methods

		public override void Uninitialize()
		{
#if OTHER_DOMAIN_VERSION
			DetachFromPresenter();
#endif
			featureViewModel = null;
		}

		/// <summary>
		/// The shape is set through the IFeature view before Refresh, so bindings read the new
		/// geometry. For entity view models the point list is rebuilt and the last point is
		/// selected, or null when the list is empty.
		/// </summary>
		public void UpdateShape(IShape shape)
		{
			((IFeature)featureViewModel).Shape = shape;
			((Caliburn.Micro.INotifyPropertyChangedEx)featureViewModel).Refresh();

			if(featureViewModel is FeatureEntityViewModel featureEntityViewModel)
			{
				UpdatePoints(featureEntityViewModel);
#if OTHER_DOMAIN_VERSION
				featureEntityViewModel.SelectedPoint = featureEntityViewModel.Points.LastOrDefault();
#endif
			}
		}

		/// <summary>
		/// Codes and contours depend on layers, code tables, lookup tables and generic settings.
		/// They are rebuilt only when one of those types changes, and an empty change set is
		/// ignored.
		/// </summary>
		void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
		{
#if OTHER_DOMAIN_VERSION
			if(message.IsEmpty)
			{
				return;
			}
#endif

			if(message.AnyChangesOfType<Layer>() ||
				message.AnyChangesOfType<CodeLookupTable>() ||
				message.AnyChangesOfType<CodeTable>() ||
				message.AnyChangesOfType<GenericSettings>())
			{
				PrepareFeatureCodes(featureViewModel);
				PrepareContours();
			}
		}

		#endregion Methods

		#region Methods

		/// <summary>
		/// Marks the shading colour as owned by the feature and shows the feature style's own
		/// value.
		/// </summary>
		internal static void SetCustomShadingColor(IFeatureViewModel featureViewModel)
		{
#if OTHER_DOMAIN_VERSION
			featureViewModel.SelectedShadingColor = featureViewModel.FeatureStyle.ShadingColor;
#endif
			featureViewModel.ShadingColorValueSource = SelectorValueSource.Feature;
		}

		internal static void SetCustomStrokeColor(IFeatureViewModel featureViewModel)
		{
#if OTHER_DOMAIN_VERSION
			featureViewModel.SelectedStrokeColor = featureViewModel.FeatureStyle.StrokeColor;
#endif
			featureViewModel.StrokeColorValueSource = SelectorValueSource.Feature;
		}

		/// <summary>
		/// Surface boundaries and breaklines are kept out of the boxed property grid items.
		/// </summary>
		protected override BoxingContext CreateBoxingContext(PropertyGridItem item)
		{
			var context = base.CreateBoxingContext(item);

			context.IgnoredProperties.Add(
				TypeMetadataProvider.Instance.GetProperty<ISurface, List<Alrinor.Sprout.Dom.Features.IBoundary>>(
					p => p.Boundaries));

			context.IgnoredProperties.Add(
				TypeMetadataProvider.Instance.GetProperty<ISurface, List<IBreakline>>(
					p => p.Breaklines));

			return context;
		}

		/// <summary>
		/// Unsupported features are left alone. isSupportedFeature is computed here, and
		/// OnPresenterDetached reads it later to decide whether there is anything to undo.
		/// </summary>
		protected override void OnPresenterAttached()
		{
#if OTHER_DOMAIN_VERSION
			UpdateIsSupportedFeature();
#endif

			if(!isSupportedFeature)
			{
				return;
			}

			featureViewModel = (IFeatureViewModel)ViewModel;
			PrepareFeatureCodes(featureViewModel);
			PrepareContours();
			featureViewModel.PropertyChanged += OnFeaturePropertyChanged;
			// The style selectors are filled on a worker task so that attaching does not block.
			// Faults only go to the log, so a failure leaves the selectors unfilled and does not
			// surface to the caller.
#if OTHER_DOMAIN_VERSION
			Task.Factory.StartNew(InitializeStyleSelectors).ContinueWithErrorLogging();
#endif

			if(featureViewModel is ILine ||
				featureViewModel is IArea)
			{
				HighlightCurrentPoint();
			}

			// A layer-property subscription is only made for the concrete LayerPropertyViewModel.
			// Any other layer type, or no layer at all, is logged, and lastLayer keeps its
			// previous value.
			if(null != featureViewModel.SelectedLayer)
			{
				if(featureViewModel.SelectedLayer is LayerViewModelProvider.LayerPropertyViewModel layerViewModel)
				{
					layerViewModel.PropertyChanged += OnLayerPropertyChanged;
					lastLayer = layerViewModel;
				}
				else
				{
					Logger.Warn(CultureInfo.InvariantCulture, $@"The selected layer of the feature '{featureViewModel.GetType ()
																												   .FullName}' is not the expected type '{typeof(LayerViewModelProvider)}'.");
				}
			}
			else
			{
				Logger.Warn(CultureInfo.InvariantCulture, $@"The selected layer of the feature '{featureViewModel.GetType ()
																											   .FullName}' is empty.");
			}

			// Subscribing comes after the view model and layer hooks are set up, so model-change
			// messages only ever see a prepared featureViewModel.
			eventAggregator.Subscribe(this);
			RefreshCoordinateProperties(ActiveProject.ProjectSettings.Current);
			UpdateCoordinateOrder(ActiveProject.ProjectSettings.Current);
		}

		/// <summary>
		/// Detach only undoes what attach did for supported features. The event handlers are
		/// removed before the eventAggregator unsubscribes, and the temporary shapes are cleared in
		/// every supported case.
		/// </summary>
		protected override void OnPresenterDetached()
		{
			if(!isSupportedFeature)
			{
				return;
			}

			if(null != featureViewModel)
			{
				featureViewModel.PropertyChanged -= OnFeaturePropertyChanged;

				// lastLayer is only set when a LayerPropertyViewModel was found on attach, so it
				// may be null here.
				if(null != lastLayer)
				{
					lastLayer.PropertyChanged -= OnLayerPropertyChanged;
				}

				ClearPreview();
			}

			eventAggregator.Unsubscribe(this);
			geoidSeparationProperty = null;
			ellipsoidalHeightProperty = null;
#if OTHER_DOMAIN_VERSION
			ShapeManager.Instance.ClearTemporaryShapes();
#endif
		}

		/// <summary>
		/// Project settings are read before the base handler runs so that the coordinate refresh
		/// and the coordinate order both work from one and the same settings instance.
		/// </summary>
		protected override void OnProjectSettingsChanged()
		{
			var projectSettings = ActiveProject.ProjectSettings.Current;
			base.OnProjectSettingsChanged();
			RefreshCoordinateProperties(projectSettings);
			UpdateCoordinateOrder(projectSettings);
		}

		#endregion Methods

		#region Methods

		private static void ClearPreview()
		{
#if OTHER_DOMAIN_VERSION
			ShapeManager.Instance.ClearTemporaryShapes();
#endif
		}

		/// <summary>
		/// Maps where the resolved shading colour came from onto the selector's value source. When
		/// the query holds no shading entry, the source of the query's default is used instead. Any
		/// unknown source falls back to Layer.
		/// </summary>
		private static void SetShadingColor(object featureViewModel, ShapeStyleQueryResult shapeStyleQueryResult)
		{
			var featureShadingColor = shapeStyleQueryResult.ShadingColor;

			var featureStyleSource = featureShadingColor.HasValue
										 ? featureShadingColor.GetValueOrDefault()
																.FeatureStyleSource
										 : shapeStyleQueryResult.Default.FeatureStyleSource;

			switch(featureStyleSource)
			{
				case FeatureStyleSource.CollectionStyle:
					{
						((IFeatureViewModel)featureViewModel).ShadingColorValueSource = SelectorValueSource.CollectionStyle;
						break;
					}

				case FeatureStyleSource.Layer:
				default:
					{
						((IFeatureViewModel)featureViewModel).ShadingColorValueSource = SelectorValueSource.ByLayer;
						break;
					}

				case FeatureStyleSource.Feature:
					{
						SetCustomShadingColor((IFeatureViewModel)featureViewModel);
						break;
					}
			}
		}

		/// <summary>
		/// Same mapping as SetShadingColor, applied to the stroke colour.
		/// </summary>
		private static void SetStrokeColor(object featureViewModel, ShapeStyleQueryResult shapeStyleQueryResult)
		{
			var featureStrokeColor = shapeStyleQueryResult.StrokeColor;

			var featureStyleSource = featureStrokeColor.HasValue
										 ? featureStrokeColor.GetValueOrDefault()
																.FeatureStyleSource
										 : shapeStyleQueryResult.Default.FeatureStyleSource;

			switch(featureStyleSource)
			{
				case FeatureStyleSource.CollectionStyle:
					{
						((IFeatureViewModel)featureViewModel).StrokeColorValueSource = SelectorValueSource.CollectionStyle;
						break;
					}

				case FeatureStyleSource.Layer:
				default:
					{
						((IFeatureViewModel)featureViewModel).StrokeColorValueSource = SelectorValueSource.ByLayer;
						break;
					}

				case FeatureStyleSource.Feature:
					{
						SetCustomStrokeColor((IFeatureViewModel)featureViewModel);
						break;
					}
			}
		}

		/// <summary>
		/// For a feature-owned pattern, the default line style is shown by the style's line style
		/// name. Any other pattern is shown by its own name, which may be null.
		/// </summary>
		private static void SetStrokeLineStyle(object featureViewModel, ShapeStyleQueryResult shapeStyleQueryResult)
		{
			var featureStrokeLineStyle = shapeStyleQueryResult.StrokePattern;

			var featureStyleSource = featureStrokeLineStyle.HasValue
										 ? featureStrokeLineStyle.GetValueOrDefault()
																 .FeatureStyleSource
										 : shapeStyleQueryResult.Default.FeatureStyleSource;

			switch(featureStyleSource)
			{
				case FeatureStyleSource.CollectionStyle:
					{
#if OTHER_DOMAIN_VERSION
						((IFeatureViewModel)featureViewModel).StrokePatternValueSource = SelectorValueSource.CollectionStyle;
#endif
						break;
					}

				case FeatureStyleSource.Layer:
				default:
					{
#if OTHER_DOMAIN_VERSION
						((IFeatureViewModel)featureViewModel).StrokePatternValueSource = SelectorValueSource.ByLayer;
#endif
						break;
					}

				case FeatureStyleSource.Feature:
					{
#if OTHER_DOMAIN_VERSION
						((IFeatureViewModel)featureViewModel).StrokePatternValueSource = SelectorValueSource.Feature;
#endif

#if OTHER_DOMAIN_VERSION
						((IFeatureViewModel)featureViewModel).SelectedLineStyle =
							LineStyles.GetLineStyleInfo(((IFeature)featureViewModel).Style);
#endif

#if OTHER_DOMAIN_VERSION
						((IFeatureViewModel)featureViewModel).StrokePattern = ((IFeature)featureViewModel).Style.StrokePattern.IsDefaultLineStyle()
																				  ? ((IFeature)featureViewModel).FeatureStyle.LineStyleName
																				  : ((IFeature)featureViewModel).Style.StrokePattern?.Name;
#endif
						break;
					}
			}
		}

		/// <summary>
		/// Only a feature-owned thickness copies the value into SelectedThickness. A layer or
		/// collection source changes only the value source.
		/// </summary>
		private static void SetStrokeThickness(object featureViewModel, ShapeStyleQueryResult shapeStyleQueryResult)
		{
			var featureStrokeThickness = shapeStyleQueryResult.StrokeThickness;

			var featureStyleSource = featureStrokeThickness.HasValue
										 ? featureStrokeThickness.GetValueOrDefault()
																 .FeatureStyleSource
										 : shapeStyleQueryResult.Default.FeatureStyleSource;

			switch(featureStyleSource)
			{
				case FeatureStyleSource.CollectionStyle:
					{
						((IFeatureViewModel)featureViewModel).ThicknessValueSource = SelectorValueSource.CollectionStyle;
						break;
					}

				case FeatureStyleSource.Layer:
				default:
					{
						((IFeatureViewModel)featureViewModel).ThicknessValueSource = SelectorValueSource.ByLayer;
						break;
					}

				case FeatureStyleSource.Feature:
					{
						((IFeatureViewModel)featureViewModel).ThicknessValueSource = SelectorValueSource.Feature;
#if OTHER_DOMAIN_VERSION
						((IFeatureViewModel)featureViewModel).SelectedThickness = ((IFeatureViewModel)featureViewModel).FeatureStyle.StrokeThickness;
#endif
						break;
					}
			}
		}

		private void ApplyCodeChanges()
		{
			CodeInfoViewModel.UpdateCode((ICodeContainer)featureViewModel, looseCodes);
		}

		/// <summary>
		/// Contours get style changes only for surfaces whose contours are shown. Any other
		/// feature, or hidden contours, is a no-op.
		/// </summary>
		private void ApplyContourStyleChanges()
		{
			if(!(featureViewModel is SurfaceViewModel surfaceViewModel))
			{
				return;
			}

#if OTHER_DOMAIN_VERSION
			if(!surfaceViewModel.ShowContours)
			{
				return;
			}
#endif

			surfaceViewModel.Contours.ForEach(ApplyStyleChangesToContours);
		}

		#endregion Methods
	}
}
