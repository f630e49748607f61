namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
  using Caliburn.Micro;
  using Alrinor.Sprout.Dom;
  using Alrinor.Sprout.Dom.Coding;
  using Alrinor.Sprout.Dom.Features;
  using Alrinor.Sprout.Dom.Windows.Coding;
  using Alrinor.Sprout.Dom.Windows.Features;
  using Alrinor.Sprout.Interactivity;
  using Alrinor.Sprout.Media;
  using Alrinor.Sprout.Media.Contracts;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Model.Windows;
  using Alrinor.Sprout.Properties;
  using Alrinor.Sprout.Utility;
  using Alrinor.Sprout.Windows.Components.ViewModels;
  using Alrinor.Sprout.Workspace;
  using Alrinor.Sprout.Workspace.Project;
  using NLog;
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Linq;
  using Telerik.Windows.Controls.Data.PropertyGrid;

  /// <summary>
  /// Represents a class that implements the feature presenter feature.
  /// </summary>
  /// <seealso cref="Alrinor.Sprout.Windows.Components.PropertyViewer.EntityPresenter{Alrinor.Sprout.Dom.Features.IFeature}" />
  /// <seealso cref="Caliburn.Micro.IHandle{Alrinor.Sprout.Interactivity.ModelChangedEventArgs}" />
  internal sealed partial class FeaturePresenter : EntityPresenter<IFeature>, IHandle<ModelChangedEventArgs>
  {
    /// <summary>
    /// Method for called when [feature property changed].
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="PropertyChangedEventArgs">PropertyChangedEventArgs</see> instance containing the event data.</param>
    private void OnFeaturePropertyChanged(object sender, PropertyChangedEventArgs e)
    {
#if OTHER_DOMAIN_VERSION
      if (e.PropertyName == Resources.s0("3842"))
      {
        // Detach from the previously selected layer first, so that its lock and visibility changes
        // stop reaching this feature once another layer is selected.
        if (this.lastLayer != null)
          this.lastLayer.LayerChanged -= this.OnLayerPropertyChanged;
        LayerViewModelProvider.LayerPropertyViewModel selectedLayer = (LayerViewModelProvider.LayerPropertyViewModel) this.featureViewModel.SelectedLayer;
        this.lastLayer = selectedLayer;
        // With no selection, lastLayer is now null, so nothing is detached on the next change and
        // the feature's layer stays as it was.
        if (selectedLayer == null)
          return;
        ((IFeature) this.featureViewModel).Layer = selectedLayer.Layer is IPredefinedLayer ? null : ((ISproutDomainViewModel) this.featureViewModel).TryBoxAdditional<ILayer>(selectedLayer.Layer);
        selectedLayer.LayerChanged += this.OnLayerPropertyChanged;
        this.featureViewModel.ByLayerStrokeColor = selectedLayer.Layer.Style.StrokeColor;
        this.featureViewModel.ByLayerShadingColor = selectedLayer.Layer.Style.ShadingColor;
        this.featureViewModel.ByLayerStrokeThickness = selectedLayer.Layer.Style.StrokeThickness;
        this.featureViewModel.ByLayerLineStyle = selectedLayer.Layer.Style.StrokePattern;
        // A layer without its own line style name falls back to the name of its stroke pattern, so
        // the panel always has a name to show.
        this.featureViewModel.ByLayerLineStyleName = string.IsNullOrEmpty(selectedLayer.Layer.Style.LineStyleName) ? StrokePattern.GetPatternName(selectedLayer.Layer.Style.StrokePattern) : selectedLayer.Layer.Style.LineStyleName;
        Alrinor.Sprout.Windows.Components.ViewModels.CodeInfoViewModel codeInfoModel = (Alrinor.Sprout.Windows.Components.ViewModels.CodeInfoViewModel) this.featureViewModel.CodeInfoModel;
        LayerFactory layerFactory = ((ProjectPerspective) this.ActiveProject).LayerFactory;
        CodeInfoFactory codeInfoFactory = (CodeInfoFactory) this.ActiveProject.CodeInfoFactory;
        // The code view model's CodeInfo wins; the factory lookup from the model is used only when
        // the view model has none.
        CodeInfo codeInfo = codeInfoModel?.CodeInfo ?? codeInfoFactory.GetCode((IFeature) this.featureViewModel.Model);
        // The layer the code alone would give is worked out again here so the choice can be
        // compared with it.
        ILayer layer = layerFactory.GetLayer((IFeature) this.featureViewModel, LayerSource.Code, codeInfo, out LayerSource _);
        // The source is Code only when the selected layer is the same layer the code resolves to;
        // picking any other layer marks the choice as Manual.
        this.featureViewModel.LayerSource = layer.IsIdentical(selectedLayer.Layer.Id()) ? LayerSource.Code : LayerSource.Manual;
        return;
      }
#endif

#if OTHER_DOMAIN_VERSION
      if (e.PropertyName == Resources.s0("3872"))
      {
        Alrinor.Sprout.Windows.Components.ViewModels.CodeInfoViewModel codeInfoModel = (Alrinor.Sprout.Windows.Components.ViewModels.CodeInfoViewModel) this.featureViewModel.CodeInfoModel;
        ShapeStyleFactory shapeStyleFactory = ((ProjectPerspective) this.ActiveProject).ShapeStyleFactory;
        LayerFactory layerFactory = this.ActiveProject.LayerFactory;
        CodeInfoFactory codeInfoFactory = (CodeInfoFactory) this.ActiveProject.CodeInfoFactory;
        CodeInfo codeInfo = codeInfoModel?.CodeInfo ?? codeInfoFactory.GetCode((IFeature) this.featureViewModel.Model);
        // A code change resets the by-layer values to the code's layer, even before the selected
        // layer is moved below.
        ILayer codeLayer = layerFactory.GetLayer((IFeature) this.featureViewModel, LayerSource.Code, codeInfo, out LayerSource _);
        this.featureViewModel.ByLayerStrokeColor = codeLayer.Style.StrokeColor;
        this.featureViewModel.ByLayerShadingColor = codeLayer.Style.ShadingColor;
        this.featureViewModel.ByLayerStrokeThickness = codeLayer.Style.StrokeThickness;
        this.featureViewModel.ByLayerLineStyle = codeLayer.Style.StrokePattern;
        this.featureViewModel.ByLayerLineStyleName = string.IsNullOrEmpty(codeLayer.Style.LineStyleName) ? StrokePattern.GetPatternName(codeLayer.Style.StrokePattern) : codeLayer.Style.LineStyleName;
        ShapeStyleQueryResult shapeStyleQueryResult;
        shapeStyleFactory.GetShapeStyle((IFeature) this.featureViewModel, codeLayer, codeInfo, out shapeStyleQueryResult);
        this.featureViewModel.CodeInfo = shapeStyleQueryResult.Default.CodeInfo;
        // The code layer's style is used only when the query reports it as the source and it
        // exists; otherwise the code's own style applies, which may be null.
        IShapeStyle shapeStyle = shapeStyleQueryResult.Default.CodeStyleSource == FeatureStyleSource.CodeLayer && shapeStyleQueryResult.Default.CodeLayerStyle != null
          ? shapeStyleQueryResult.Default.CodeLayerStyle
          : shapeStyleQueryResult.Default.CodeStyle;
        if (shapeStyle != null)
        {
          this.featureViewModel.ByCodeStrokeColor = shapeStyle.StrokeColor;
          this.featureViewModel.ByCodeShadingColor = shapeStyle.ShadingColor;
          this.featureViewModel.ByCodeStrokeThickness = shapeStyle.StrokeThickness;
          this.featureViewModel.ByCodeLineStyle = shapeStyle.StrokePattern;
          Alrinor.Sprout.Dom.Features.IFeatureStyle featureStyle = shapeStyle as Alrinor.Sprout.Dom.Features.IFeatureStyle;
          if (featureStyle != null)
            this.featureViewModel.ByCodeLineStyleName = string.IsNullOrEmpty(featureStyle.LineStyleName) ? StrokePattern.GetPatternName(featureStyle.StrokePattern) : featureStyle.LineStyleName;
          else
            this.featureViewModel.ByCodeLineStyleName = StrokePattern.GetPatternName(shapeStyle.StrokePattern);
        }
        else
        {
          this.featureViewModel.ByCodeStrokeColor = default(Alrinor.Sprout.Media.Color);
          this.featureViewModel.ByCodeShadingColor = default(Alrinor.Sprout.Media.Color);
          this.featureViewModel.ByCodeStrokeThickness = 1;
          this.featureViewModel.ByCodeStrokeLineCap = default(StrokeLineCap);
          this.featureViewModel.ByCodeLineStyleName = null;
        }

        // The NoCode entry is an explicit "no code" choice and must not create or prune code
        // instances.
        if (codeInfoModel != null && codeInfoModel != Alrinor.Sprout.Windows.Components.ViewModels.CodeInfoViewModel.NoCode)
        {
          // The first code instance is created only when the feature has none, so existing
          // instances and their attributes are kept.
          if (((IFeature) this.featureViewModel).CodeInstances == null || ((IFeature) this.featureViewModel).CodeInstances.Count == 0)
          {
            ((IFeature) this.featureViewModel).CodeInstances = new List<ICodeInstance>
            {
              ((ISproutDomainViewModel) this.featureViewModel).TryBoxAdditional<ICodeInstance>(new CodeInstance(codeInfoModel.Name))
            };
            this.featureViewModel.CodeAttributeSummary = Resources.s0("3900");
          }
          ICode code = codeInfoModel.CodeInfo?.Code;
          if (code != null)
          {
            // Pruning runs before the fixed attributes are applied, so fixed values are not
            // removed again afterwards; looseCodes is passed on to the pruning.
            CodeInstance.PruneAttributes(codeInfoModel.CodeInfo.Code, (ICodeInstance) this.featureViewModel.PrimaryCodeInstance, this.looseCodes);
            CodeInstance.ApplyFixedAttributes(codeInfoModel.CodeInfo.Code, (ICodeInstance) this.featureViewModel.PrimaryCodeInstance);
          }
        }

        // The effective colour, shading, thickness and line style are set only after the by-layer
        // and by-code values above are in place.
        this.SetStrokeColor(this.featureViewModel, shapeStyleQueryResult);
        this.SetShadingColor(this.featureViewModel, shapeStyleQueryResult);
        this.SetStrokeThickness(this.featureViewModel, shapeStyleQueryResult);
        this.SetLineStyle(this.featureViewModel, shapeStyleQueryResult);
        LayerViewModelProvider.LayerPropertyViewModel currentLayerViewModel = (LayerViewModelProvider.LayerPropertyViewModel) this.featureViewModel.SelectedLayer;
        ILayer currentLayer = currentLayerViewModel?.Layer;
        // The selected layer moves only when it differs from the code's layer, which keeps a
        // matching selection as it is.
        if (this.featureViewModel.Layers != null && (currentLayer == null || !codeLayer.IsIdentical(currentLayer.Id())))
        {
          // When the code's layer is not in the list, the survey layer is selected instead.
          this.featureViewModel.SelectedLayer = this.featureViewModel.Layers.OfType<LayerViewModelProvider.LayerPropertyViewModel>().FirstOrDefault(item => item.Layer.IsIdentical(codeLayer.Id())) ?? this.surveyLayer;
          // Setting SelectedLayer raises the layer branch, which works out the source again; Code
          // is set afterwards so it is the value that remains.
          this.featureViewModel.LayerSource = LayerSource.Code;
        }
        // The style and the attribute summary are refreshed last, so they reflect both the code
        // instances and the layer chosen above.
        this.featureViewModel.RefreshStyle();
        Alrinor.Sprout.Windows.Components.ViewModels.CodeInfoViewModel.RefreshCodeAttributeSummary((ICodeContainer) this.featureViewModel);
        return;
      }
#endif

#if OTHER_DOMAIN_VERSION
      if (e.PropertyName == Resources.s0("36818"))
      {
        this.HighlightCurrentPoint();
        return;
      }
#endif

#if OTHER_DOMAIN_VERSION
      if (e.PropertyName != Resources.s0("19856") || !(this.featureViewModel is SurfaceViewModel surfaceViewModel))
        return;
#endif
      // Only CurrentColor and ByLayer change the shading colour row; Disabled and other modes
      // leave its visibility as it is.
#if OTHER_DOMAIN_VERSION
      switch (surfaceViewModel.ShadingMode)
      {
        case SurfaceColorMode.Disabled:
          return;
        case SurfaceColorMode.CurrentColor:
          // The definition may be absent, in which case there is no row to show or hide.
          if (this.surfaceShadingColorPropertyDefinition != null)
            SetPropertyVisibility(this.PropertyViewModel, this.surfaceShadingColorPropertyDefinition, true);
          return;
        case SurfaceColorMode.ByLayer:
          if (this.surfaceShadingColorPropertyDefinition != null)
            SetPropertyVisibility(this.PropertyViewModel, this.surfaceShadingColorPropertyDefinition, false);
          return;
        default:
          return;
      }
#endif
    }

    /// <summary>
    /// Method for called when [layer property property changed].
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="EventArgs">EventArgs</see> instance containing the event data.</param>
    private void OnLayerPropertyChanged(object sender, EventArgs e)
    {
      // The handler is only attached to layer property view models; any other sender is logged and
      // ignored.
      if (!(sender is LayerViewModelProvider.LayerPropertyViewModel layerPropertyViewModel))
      {
#if OTHER_DOMAIN_VERSION
        Logger.Fatal(Resources.s0("4066"));
#endif
        return;
      }
      // A read-only layer is cloned so that the flags can be set on a writable copy before saving.
      ILayer clone = layerPropertyViewModel.Layer.CloneIfReadOnly<ILayer>();
      clone.IsVisible = layerPropertyViewModel.IsVisible;
      clone.IsLocked = layerPropertyViewModel.IsLocked;
#if OTHER_DOMAIN_VERSION
      Logger.Fatal(Resources.s0("3960"));
#endif
      ((ProjectPerspective) this.ActiveProject).LayerProvider.SaveChanges((IList<ILayer>) null, (IList<ILayer>) new List<ILayer>()
      {
        clone
      }, (IList<ILayer>) null);
    }

    /// <summary>
    /// Prepare the contour by layer
    /// </summary>
    /// <param name="surfaceViewModel">
    /// The surface view model.
    /// </param>
    private void PrepareContourByLayer(SurfaceViewModel surfaceViewModel)
    {
      // A null surface is ignored.
      if (surfaceViewModel == null)
        return;
#if OTHER_DOMAIN_VERSION
      PredefinedLayers predefinedLayers = ((ProjectPerspective) this.ActiveProject).ActiveLayers;
#endif
#if OTHER_DOMAIN_VERSION
      surfaceViewModel.MinorContourColorByLayer = predefinedLayers.MinorSurfaceContour.Style.StrokeColor;
#endif
#if OTHER_DOMAIN_VERSION
      surfaceViewModel.MajorContourColorByLayer = predefinedLayers.MajorSurfaceContour.Style.StrokeColor;
#endif
#if OTHER_DOMAIN_VERSION
      surfaceViewModel.MinorContourThicknessByLayer = predefinedLayers.MinorSurfaceContour.Style.StrokeThickness;
#endif
#if OTHER_DOMAIN_VERSION
      surfaceViewModel.MinorContourLineStyleByLayer = predefinedLayers.MinorSurfaceContour.Style.StrokePattern;
#endif
#if OTHER_DOMAIN_VERSION
      surfaceViewModel.MajorContourThicknessByLayer = predefinedLayers.MajorSurfaceContour.Style.StrokeThickness;
#endif
#if OTHER_DOMAIN_VERSION
      surfaceViewModel.MajorContourLineStyleByLayer = predefinedLayers.MajorSurfaceContour.Style.StrokePattern;
#endif
    }
  }
}
