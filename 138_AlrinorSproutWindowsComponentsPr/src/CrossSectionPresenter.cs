/*
 * Builds the property-grid rows for a cross section and keeps their labels and layer binding in
 * step with the project. GetPropertyDefinitions captures the cross-section view model and, when
 * the grid's current root is a road, the road view model, then adds the "General" rows and the
 * detail rows, keeping the station rows in fields. Attaching the presenter, and later model-change
 * messages about layers or generic settings, relabel those kept rows on the UI thread and replace
 * the display-layer wrapper, whose LayerChanged event writes visibility and lock back to the layer
 * provider. Edits become a modify operation on the road view model, not on the cross section, and
 * detaching unhooks the handler and drops the kept rows.
 */
using System.Collections.Generic;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Windows.Infrastructure.Road;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.Components.PropertyViewer.Properties;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Dom.Persistence;
using Telerik.Windows.Controls.Data.PropertyGrid;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
  internal class CrossSectionPresenter : EntityPresenter<ICrossSection>, IHandle<ModelChangedEventArgs>
  {
    #region Fields
    PropertyDefinition alignmentProperty;
    CrossSectionViewModel crossSectionViewModel;
    PropertyDefinition modfiedstationOrChainageProperty;
    RoadViewModel roadViewModel;
    PropertyDefinition stationOrChainageProperty;
    #endregion

    #region Constructors
    public CrossSectionPresenter(ProjectPropertyGridViewModel propertyViewModel)
      : base(propertyViewModel)
    {
    }
    #endregion

    #region Overrides of PropertyGridPresenter
    /// <summary>
    /// The material-layers flyout opens only when a road root is known and it has at least one
    /// element; any other flyout name is refused.
    /// </summary>
    public override bool CanOpenPropertyFlyout(string parameter)
    {
      if (string.Equals(parameter, Resources.Flyout_MaterialLayers))
        return roadViewModel != null && roadViewModel.RoadElements.Count > 0;
      return false;
    }

    /// <summary>
    /// Pending road edits are committed before wrapping the road in a modify operation, so
    /// cross-section changes are recorded through the road; with no road root or nothing dirty,
    /// null is returned.
    /// </summary>
    public override Operation CreateOperation()
    {
      if (roadViewModel != null && roadViewModel.IsDirty)
      {
        roadViewModel.Commit();
        return Operation.Factory.NewModifyOperation(roadViewModel);
      }

      return null;
    }

    public override List<PropertyDefinition> GetPropertyDefinitions()
    {
      // Reset on every call; a view model of another type returns null early and leaves the road
      // field from the previous call untouched.
      crossSectionViewModel = ViewModel as CrossSectionViewModel;
      if (crossSectionViewModel == null) return null;

      // Null when the grid's root is not a road, which turns off both the flyout and
      // CreateOperation.
      roadViewModel = PropertyViewModel.CurrentRootViewModel as RoadViewModel;

      var propertyDefinitions = new List<PropertyDefinition>();
      propertyDefinitions.AddRange(GetPropertyDefinitions("General"));
      propertyDefinitions.AddRange(GetCrossSectionDetailsProperties());

      return propertyDefinitions;
    }

    #endregion

    #region Implementation of IHandle<ModelChangedEventArgs>
    
    /// <summary>
    /// Reload messages are ignored; only changes to layers or generic settings trigger a relabel
    /// and a fresh layer wrapper.
    /// </summary>
    void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
    {
      if (message.Reload)
        return;

      if (message.AnyChangesOfType<Layer>() || message.AnyChangesOfType<GenericSettings>())
      {
        RefreshCrossSectionDetailsProperties();
        RefreshLayer();
      }
    }

    #endregion

    #region Overrides of EntityPresenter<ICrossSection>

    protected override void OnPresenterAttached()
    {
      base.OnPresenterAttached();

      RefreshCrossSectionDetailsProperties();

      RefreshLayer();
    }

    /// <summary>
    /// Only the wrapper currently on DisplayLayer is unsubscribed; clearing the row fields makes
    /// RefreshCrossSectionDetailsProperties return early until the rows are built again.
    /// </summary>
    protected override void OnPresenterDetached()
    {
      var box = crossSectionViewModel?.DisplayLayer as LayerViewModelProvider.LayerPropertyViewModel;

      if (box != null)
      {
        box.LayerChanged -= LayerSettingsChanged;
      }

      if (alignmentProperty != null)
      {
        alignmentProperty = null;
      }

      if (stationOrChainageProperty != null)
      {
        stationOrChainageProperty = null;
      }

      if (modfiedstationOrChainageProperty != null)
      {
        modfiedstationOrChainageProperty = null;
      }
    }

    #endregion

    #region Private Methods

    private IEnumerable<PropertyDefinition> GetCrossSectionDetailsProperties()
    {
      var propertyDefinitions = new List<PropertyDefinition>();

      // Each detail row is added only when its value exists, and its definition is kept in a field
      // so its label can be refreshed later.
      if (crossSectionViewModel.LocatedAlong != null)
      {
        alignmentProperty = GetPropertyDefinition("LocatedAlong");
        propertyDefinitions.Add(alignmentProperty);
      }

      if (!double.IsNaN(crossSectionViewModel.DistanceAlong))
      {
        stationOrChainageProperty = GetPropertyDefinition("DistanceAlong");
        propertyDefinitions.Add(stationOrChainageProperty);
      }

      // Needs both station equations on the alignment and a non-NaN value; an alignment with no
      // equations shows only the plain station row.
      if ((crossSectionViewModel.LocatedAlong?.StationEquations?.Count > 0) && !double.IsNaN(crossSectionViewModel.ModfiedDistanceAlong))
      {
        modfiedstationOrChainageProperty = GetPropertyDefinition("ModfiedDistanceAlong");
        propertyDefinitions.Add(modfiedstationOrChainageProperty);
      }

      // Components is always added last, so the flyout registered below binds to
      // propertyDefinitions[Count - 1].
      propertyDefinitions.Add(GetPropertyDefinition("Components"));

      var flyout = new EnhancedFlyout { Title = Resources.FlyoutTitle_MaterialLayers };
      RegisterPropertyFlyout(Resources.Flyout_MaterialLayers, flyout,
        new CrossSectionComponentsFlyoutViewModel(crossSectionViewModel.Components, true),
        propertyDefinitions[propertyDefinitions.Count - 1]);

      return propertyDefinitions;
    }

    /// <summary>
    /// Copies the wrapper's visibility and lock flags onto the underlying layer and saves just that
    /// one layer through the project's layer provider.
    /// </summary>
    private void LayerSettingsChanged(object sender, System.EventArgs e)
    {
      var box = sender as LayerViewModelProvider.LayerPropertyViewModel;
      if (box != null)
      {
        var crossSectionLayer = (ILayer) box.Layer;

        crossSectionLayer.IsVisible = box.IsVisible;
        crossSectionLayer.IsLocked = box.IsLocked;
        
        ActiveProject.LayerProvider.SaveChanges(null, new List<ILayer> {crossSectionLayer}, null);
      }
    }

    private void RefreshCrossSectionDetailsProperties()
    {
      // Nothing to relabel when neither station row was built, for example before
      // GetPropertyDefinitions or after a detach.
      if (stationOrChainageProperty == null && modfiedstationOrChainageProperty == null)
        return;

      // The fields are read when the queued action runs, so a row cleared by a detach in between
      // is skipped.
      Execute.OnUIThreadAsync(() =>
      {
        var infrastructureSettings = ActiveProject.InfrastructureSettings.Current;

        if (stationOrChainageProperty != null)
          stationOrChainageProperty.DisplayName = infrastructureSettings.StationLabel();

        if (modfiedstationOrChainageProperty != null)
          modfiedstationOrChainageProperty.DisplayName = infrastructureSettings.StationLabel(this, "DistanceAlongLabel");
      });
    }

    private void RefreshLayer()
    {
      if (crossSectionViewModel == null)
        return;

      // The previous wrapper is unsubscribed before being replaced, so repeated refreshes leave a
      // single handler attached.
      var box = crossSectionViewModel.DisplayLayer as LayerViewModelProvider.LayerPropertyViewModel;

      if (box != null)
      {
        box.LayerChanged -= LayerSettingsChanged;
      }
      
      // The display layer always comes from the project's predefined cross-section layer, wrapped
      // anew on every refresh.
      var layer = ActiveProject.PredefinedLayers.CrossSection;
      var layerViewModel = new LayerViewModelProvider.LayerPropertyViewModel(layer);

      crossSectionViewModel.DisplayLayer = layerViewModel;
      layerViewModel.LayerChanged += LayerSettingsChanged;

    }

    #endregion
  }
}
