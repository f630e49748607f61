/*
 * Drives the property grid for a cut/fill map. It builds the ordered list of property definitions
 * for the map's view model, keeps the map's layer selection in step with the project's layers, and
 * reacts to view-model changes. GetPropertyDefinitions must run first, because it stores the view
 * model in a field that attach, detach, RefreshLayer and IsColorModeDisplayed then use without a
 * null check. Layer edits made in the grid are copied onto the layer and saved through the project
 * perspective's layer provider, and model-change messages about layers or generic settings rebuild
 * the layer wrapper.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Caliburn.Micro;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended.Features;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Windows.Features;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Meshing.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.Components.PropertyViewer.Properties;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Telerik.Windows.Controls.Data.PropertyGrid;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Presenter
{
  internal class CutFillMapPresenter : EntityPresenter<ICutFillMap>, IHandle<ModelChangedEventArgs>
  {
    /// <summary>
    /// Assigned by GetPropertyDefinitions; it stays null when ViewModel is not a
    /// CutFillMapViewModel.
    /// </summary>
    private CutFillMapViewModel cutFillMapViewModel;
    /// <summary>
    /// Recreated on every GetPropertyDefinitions call; its data is invalidated when the calculation
    /// options or CutOrFillMax change.
    /// </summary>
    private HistogramFlyoutViewModel cutFillMapHistogramFlyoutFlyoutViewModel;

    public CutFillMapPresenter(PropertyGridViewModel propertyViewModel)
      : base(propertyViewModel)
    {
    }

    /// <summary>
    /// A flyout is offered only for the IsLayerVisibilityLocked parameter, and only once
    /// GetPropertyDefinitions has captured a view model.
    /// </summary>
    public override bool CanOpenPropertyFlyout(string parameter)
    {
      if (this.cutFillMapViewModel == null)
        return false;
      return string.Equals(parameter, "IsLayerVisibilityLocked");
    }

    public override List<PropertyDefinition> GetPropertyDefinitions()
    {
      this.cutFillMapViewModel = this.ViewModel as CutFillMapViewModel;
      if (this.cutFillMapViewModel == null)
        return (List<PropertyDefinition>) null;
      ExtendedCutFillMap extendedCutFillMap = this.cutFillMapViewModel.CreateExtended<ExtendedCutFillMap>(this.DocumentContext.Perspective);
      // The && chain short-circuits, so a license check-out is attempted only when both surfaces
      // exist; if no extended map is created, CanEdit keeps its previous value.
      if (extendedCutFillMap != null)
        this.cutFillMapViewModel.CanEdit = extendedCutFillMap.ReferenceSurface != null && extendedCutFillMap.TargetSurface != null && LicenseMonitor.Instance.TryCheckOut(Product.Features.SurfaceVolumes);
      // The predicate reads CalculationOptions at each call, so color-mode choices follow later
      // option changes without rebuilding the definitions.
      this.cutFillMapViewModel.ColorModeViewModel.DisplayPredicate = new Func<object, bool>(this.IsColorModeDisplayed);
      // The order of additions is the display order: item properties, color mode, tolerance bounds
      // and labels, contour settings, calculation options, statistics, then the result groups.
      List<PropertyDefinition> propertyDefinitions = this.GetPropertyDefinitions("CutFillMapItemViewModel");
      PropertyDefinition propertyDefinition1 = this.GetPropertyDefinition("ColorModeViewModel");
      propertyDefinitions.Add(propertyDefinition1);
      // Tolerance inputs appear only when tolerance values can be shown; the contour settings
      // below are added either way.
      if (this.cutFillMapViewModel.CanShowToleranceValues)
      {
        PropertyDefinition propertyDefinition2 = this.GetPropertyDefinition("ToleranceMinValue");
        propertyDefinitions.Add(propertyDefinition2);
        PropertyDefinition propertyDefinition3 = this.GetPropertyDefinition("ToleranceMaxValue");
        propertyDefinitions.Add(propertyDefinition3);
        PropertyDefinition propertyDefinition4 = this.GetPropertyDefinition("ContourShowLabels");
        propertyDefinitions.Add(propertyDefinition4);
      }
      PropertyDefinition propertyDefinition5 = this.GetPropertyDefinition("ContourInterval");
      propertyDefinitions.Add(propertyDefinition5);
      PropertyDefinition propertyDefinition6 = this.GetPropertyDefinition("ContourMajorIntervalMultiple");
      propertyDefinitions.Add(propertyDefinition6);
      PropertyDefinition propertyDefinition7 = this.GetPropertyDefinition("MinContourLength");
      propertyDefinitions.Add(propertyDefinition7);
      PropertyDefinition propertyDefinition8 = this.GetPropertyDefinition("ContourDecimationTolerance");
      propertyDefinitions.Add(propertyDefinition8);
      List<PropertyDefinition> collection1 = this.GetPropertyDefinitions("CalculationOptionsViewModel");
      propertyDefinitions.AddRange((IEnumerable<PropertyDefinition>) collection1);
      List<PropertyDefinition> collection2 = this.GetPropertyDefinitions("CurrentStatisticsViewModel");
      propertyDefinitions.AddRange((IEnumerable<PropertyDefinition>) collection2);
      if (this.cutFillMapViewModel.CanShowAdjustedByFactorsValues)
      {
        List<PropertyDefinition> collection3 = this.GetPropertyDefinitions("AdjustedByFactorsResultsViewModel");
        propertyDefinitions.AddRange((IEnumerable<PropertyDefinition>) collection3);
      }
      // With tolerance shown but adjusted-by-factors hidden, only the plain plus-tolerance group
      // is added; the adjusted plus-tolerance group needs both flags.
      if (this.cutFillMapViewModel.CanShowToleranceValues)
      {
        List<PropertyDefinition> collection3 = this.GetPropertyDefinitions("PlusToleranceResultsViewModel");
        propertyDefinitions.AddRange((IEnumerable<PropertyDefinition>) collection3);
        if (this.cutFillMapViewModel.CanShowAdjustedByFactorsValues)
        {
          List<PropertyDefinition> collection4 = this.GetPropertyDefinitions("AdjustedPlusToleranceResultsViewModel");
          propertyDefinitions.AddRange((IEnumerable<PropertyDefinition>) collection4);
        }
      }
      EnhancedFlyout propertyFlyout = new EnhancedFlyout()
      {
        Title = Resources.FlyoutTitle_Histogram
      };
      this.cutFillMapHistogramFlyoutFlyoutViewModel = new CutFillMapHistogramFlyoutViewModel(this.DocumentContext, (ICutFillMap) this.cutFillMapViewModel);
      // Attaches the histogram flyout, with a chart icon and tooltip, to the cut/fill results
      // category.
      this.RegisterCategoryFlyout("CutFillResultsView", propertyFlyout, (PropertyChangedBase) this.cutFillMapHistogramFlyoutFlyoutViewModel, Resources.PropertyCategoryName_CutFillResults, "ShowChartIcon", Resources.ToolTip_Show_Histogram);
      return propertyDefinitions;
    }

    protected override BoxingContext CreateBoxingContext(PropertyGridItem item)
    {
      BoxingContext boxingContext = base.CreateBoxingContext(item);
      // Shape properties of features and contours are excluded from boxing of grid items.
      boxingContext.IgnoredProperties.Add(TypeMetadataProvider.Instance.GetProperty<IFeature, Alrinor.Sprout.Geometry.Contracts.IShape>((System.Linq.Expressions.Expression<Func<IFeature, Alrinor.Sprout.Geometry.Contracts.IShape>>) (i => i.Shape)));
      boxingContext.IgnoredProperties.Add(TypeMetadataProvider.Instance.GetProperty<IContour, Alrinor.Sprout.Geometry.Contracts.IShape>((System.Linq.Expressions.Expression<Func<IContour, Alrinor.Sprout.Geometry.Contracts.IShape>>) (i => i.Shape)));
      return boxingContext;
    }

    protected override void OnPresenterAttached()
    {
      base.OnPresenterAttached();
      // The layer wrapper is built before the view-model subscription starts.
      this.RefreshLayer();
      this.cutFillMapViewModel.PropertyChanged += new PropertyChangedEventHandler(this.OnCutFillMapViewModelPropertyChanged);
    }

    protected override void OnPresenterDetached()
    {
      base.OnPresenterDetached();
      this.cutFillMapViewModel.PropertyChanged -= new PropertyChangedEventHandler(this.OnCutFillMapViewModelPropertyChanged);
    }

    private void LayerSettingsChanged(object sender, EventArgs e)
    {
      // Any sender other than a layer property wrapper is ignored.
      if (!(sender is LayerViewModelProvider.LayerPropertyViewModel property))
        return;
      ILayer layer = property.Layer;
      layer.IsVisible = property.IsVisible;
      layer.IsLocked = property.IsLocked;
      // Without a project perspective the layer object is still updated but nothing is saved.
      if (!(this.DocumentContext?.Perspective is ProjectPerspective perspective))
        return;
      // The changed layer is passed only in the second list; the first and third lists are null.
      perspective.LayerProvider.SaveChanges((IList<ILayer>) null, (IList<ILayer>) new List<ILayer>()
      {
        layer
      }, (IList<ILayer>) null);
    }

    void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
    {
      // Reload messages are skipped entirely.
      if (message.Reload)
        return;
      // A change to either layers or generic settings rebuilds the layer wrapper; any other change
      // is ignored.
      if (message.AnyChangesOfType<Alrinor.Sprout.Dom.Features.Layer>())
      {
        this.RefreshLayer();
      }
      else
      {
        if (!message.AnyChangesOfType<GenericSettings>())
          return;
        this.RefreshLayer();
      }
    }

    private void OnCutFillMapViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (this.cutFillMapViewModel == null)
        return;
      // The re-raised CalculationOptions notification comes back into this handler and reaches the
      // last branch, which invalidates the histogram.
      if (string.Equals(e.PropertyName, "CalculationOptionsChanged"))
        this.cutFillMapViewModel.NotifyOfPropertyChange("CalculationOptions");
      else if (string.Equals(e.PropertyName, "MinContourLength"))
      {
        // The decimation tolerance follows the minimum contour length; setting a length of 2.5
        // sets the tolerance to 2.5.
        this.cutFillMapViewModel.ContourDecimationTolerance = this.cutFillMapViewModel.MinContourLength;
      }
      else
      {
        // Only CalculationOptions and CutOrFillMax changes reach the histogram; the
        // null-conditional covers the case where no flyout view model exists yet.
        if (!string.Equals(e.PropertyName, "CalculationOptions") && !string.Equals(e.PropertyName, "CutOrFillMax"))
          return;
        this.cutFillMapHistogramFlyoutFlyoutViewModel?.InvalidateData();
      }
    }

    private void RefreshLayer()
    {
      // The old wrapper is unhooked first, so a replaced wrapper's edits are no longer saved and
      // the handler is never attached twice.
      LayerViewModelProvider.LayerPropertyViewModel layer = this.cutFillMapViewModel.SelectedLayer as LayerViewModelProvider.LayerPropertyViewModel;
      if (layer != null)
        layer.LayerChanged -= new EventHandler(this.LayerSettingsChanged);
      // When there is no project perspective or no default layer, the method returns with the old
      // wrapper still selected but unhooked.
      if (!(this.DocumentContext.Perspective is ProjectPerspective perspective))
        return;
      LayerFactory layerFactory = perspective.LayerFactory;
      // A missing layer factory yields a null default layer and ends the refresh.
      ILayer defaultLayer = layerFactory?.GetDefaultLayer((IStyleable) this.cutFillMapViewModel);
      if (defaultLayer == null)
        return;
      layer = new LayerViewModelProvider.LayerPropertyViewModel(defaultLayer);
      this.cutFillMapViewModel.SelectedLayer = (object) layer;
      layer.LayerChanged += new EventHandler(this.LayerSettingsChanged);
    }

    private bool IsColorModeDisplayed(object o)
    {
      // Delegates to the view model's static predicate, passing the current calculation options.
      return CutFillMapViewModel.ColorModeDisplayPredicate(o, this.cutFillMapViewModel.CalculationOptions);
    }
  }
}
