using Caliburn.Micro;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Windows.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Windows.Components.ViewModels;

using Alrinor.Sprout.Windows.Components.Contracts;

#nullable disable
namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
  internal sealed partial class TechnicalPointPresenter : 
    EntityPresenter<ITechnicalPoint>,
    IHandle<ModelChangedEventArgs>
  {
    private void PrepareViewModel()
    {
      if (ViewModel == null)
        return;
      ITechnicalPoint technicalPoint = ViewModel;
      ICodeInstance codeInstance = technicalPoint.AbstractPoint.CodeInstances?.FirstOrDefault();
      var viewModel = (IAbstractPointViewModel) technicalPoint.AbstractPoint;
      technicalPointViewModel = (TechnicalPointViewModel) technicalPoint;
      ((EnumViewModel) technicalPointViewModel.PointRoleViewModel).DisplayPredicate = PointRolePredicate;
      // The "no code" entry is placed first, ahead of the known codes sorted in natural order, so
      // that for example "P2" sorts before "P10".
      var availableCodes = new List<object> { CodeInfoViewModel.NoCode };
      availableCodes.AddRange(CodeViewModelProvider.Instance.PointCodes.OrderBy(code => code.Name, NaturalStringComparer.DefaultInstance));
      ((ICodeContainer) viewModel).AvailableCodes = availableCodes;
      // An existing code selection is kept; only an unset one is derived from the first code
      // instance.
#if OTHER_DOMAIN_VERSION
      if (viewModel.CodeViewModel == null)
      {
        if (codeInstance == null)
        {
          viewModel.CodeViewModel = CodeInfoViewModel.NoCode;
        }
        else
        {
          // A code whose name is not among the known point codes is added as a new entry so the
          // point's current code can still be shown and selected.
          viewModel.CodeViewModel = ((ICodeContainer) viewModel).AvailableCodes.FirstOrDefault(code => code is CodeInfoViewModel info && info.Name == codeInstance.Name);
          if (viewModel.CodeViewModel == null)
          {
            var codeInfoViewModel = new CodeInfoViewModel(codeInstance.Name);
            ((ICodeContainer) viewModel).AvailableCodes.Add(codeInfoViewModel);
            viewModel.CodeViewModel = codeInfoViewModel;
          }
        }
      }
      looseCodes = CodeInfoViewModel.GetLooseCodes(codeInstance, (CodeInfoViewModel) viewModel.CodeViewModel);
#endif
      PrepareAnnotations();
#if OTHER_DOMAIN_VERSION
      if (technicalPoint.IsStakeout())
        PrepareStakeoutProperties(technicalPointViewModel);
#endif
      var targetPath = new ValidationTargetPath(ObjectPath.Create<ITechnicalPoint, IAbstractPoint>(point => point.AbstractPoint));
      targetPath.AddProperty("Property1");
      targetPath.AddProperty("Property2");
#if OTHER_DOMAIN_VERSION
      targetPath.AddCollection("Collection1");
      targetPath.AddCollection("Collection2");
      targetPath.AddCollection("Collection3");
#endif
      targetPath.AddProperty("Property3");
      var validationRules = new ValidationRuleContainer(technicalPointViewModel, ValidateCode, new[] { targetPath });
#if OTHER_DOMAIN_VERSION
      ((ValidationContext) viewModel.Validation.Context).ValidationRules.Add(validationRules);
#endif
      // A default quality with mean error 1 is only supplied for a position view model that has no
      // model and no quality view model yet; anything else keeps its existing quality.
#if OTHER_DOMAIN_VERSION
      if (!(technicalPointViewModel.Position is PositionViewModel positionViewModel) || positionViewModel.Model != null || positionViewModel.Quality is QualityViewModel)
        return;
      positionViewModel.Quality = positionViewModel.TryBoxAdditional<IQuality>(new Quality { MeanError = 1d });
#endif
    }

    private void RecalculateQuality(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
    {
      if (technicalPointViewModel == null)
        return;
#if OTHER_DOMAIN_VERSION
      ((ExtendedPosition) technicalPointViewModel.CreateExtended<ExtendedTechnicalPoint>(this.DocumentContext.Perspective).Position).Quality.Update();
#endif
    }

    /// <summary>
    /// The extended object is removed from the boxing context before the cache is cleared, and
    /// "Extended" is raised afterwards so bindings pick up a freshly created one.
    /// </summary>
    private void RefreshExtendedDomainObject(TechnicalPointViewModel technicalPointViewModel)
    {
#if OTHER_DOMAIN_VERSION
      technicalPointViewModel.BoxingContext.Context.RemoveDomainObject(technicalPointViewModel.CreateExtended<ExtendedTechnicalPoint>(this.DocumentContext.Perspective));
      technicalPointViewModel.ClearExtended(this.DocumentContext.Perspective);
#endif
      technicalPointViewModel.NotifyOfPropertyChange("Extended");
    }

    private void RefreshLayer()
    {
#if OTHER_DOMAIN_VERSION
      var layerDefaults = this.ActiveProject.LayerDefaults;
      var viewModel = (IAbstractPointViewModel) ViewModel.AbstractPoint;
      CodeInfoViewModel codeInfoViewModel = (CodeInfoViewModel) viewModel.CodeViewModel;
      ILayer defaultLayer = layerDefaults.GetDefaultLayer(ViewModel);
      ILayer layer;
      // Layer precedence is the point's own layer if it still exists in the workspace, then the
      // code's layer, then the project default; each step falls back to the default when it yields
      // null.
      if (viewModel.Layer != null)
        layer = this.Workspace.LayerProvider.Layers.FirstOrDefault(l => Equals(l, viewModel.Layer)) ?? defaultLayer;
      else if (codeInfoViewModel != null && codeInfoViewModel != CodeInfoViewModel.NoCode && codeInfoViewModel.Code != null)
        layer = ((ICode) codeInfoViewModel.Code.Model).Layer ?? defaultLayer;
      else
        layer = defaultLayer;
      LayerViewModelProvider.LayerPropertyViewModel propertyViewModel = new LayerViewModelProvider.LayerPropertyViewModel(layer);
      technicalPointViewModel.DisplayLayer = (object) propertyViewModel;
      propertyViewModel.LayerChanged += new EventHandler(this.LayerSettingsChanged);
      // Notifications are paused while the list is rebuilt so bound views see one refresh instead
      // of one per added item.
      viewModel.Layers.IsNotifying = false;
      viewModel.Layers.Clear();
      viewModel.Layers.Add(new LayerViewModelProvider.LayerPropertyViewModel(defaultLayer));
      viewModel.Layers.AddRange((IEnumerable<object>) LayerViewModelProvider.Instance.ThematicLayers.ToList<object>());
      // Reference layers are offered only when the resolved layer is a point layer; a null layer
      // gets thematic layers only.
      if (layer != null && layer.Kind == LayerKind.Point)
        viewModel.Layers.AddRange((IEnumerable<object>) LayerViewModelProvider.Instance.ReferenceLayers.ToList<object>());
      viewModel.Layers.IsNotifying = true;
      viewModel.Layers.Refresh();
      viewModel.PropertyChanged -= new PropertyChangedEventHandler(this.SetLayerToSource);
      // The handler is detached while SelectedLayer is set so the initial selection does not write
      // back to the model through SetLayerToSource; if no entry matches the resolved layer, the
      // first entry (the default layer) is chosen.
      viewModel.SelectedLayer = viewModel.Layers.OfType<LayerViewModelProvider.LayerPropertyViewModel>().FirstOrDefault<LayerViewModelProvider.LayerPropertyViewModel>(l => Equals(l.Layer, layer)) ?? viewModel.Layers[0];
      viewModel.PropertyChanged += new PropertyChangedEventHandler(this.SetLayerToSource);
      this.AddSelectedLayerChangedListener();
#endif
    }

    private void RegisterCategoryFlyout(Presenter.FlyoutSettings.FlyoutSettings settings)
    {
#if OTHER_DOMAIN_VERSION
      string category = "";
      // Only info flyouts get a category; every other flyout is registered with an empty category.
      if (settings.FlyoutViewModel is IInfoFlyoutViewModel)
        category = "String_Category_Info";
      EnhancedFlyout enhancedFlyout = new EnhancedFlyout();
      enhancedFlyout.Content = settings.ViewModel;
      this.RegisterFlyout(settings.FlyoutId, enhancedFlyout, settings.FlyoutViewModel, Theme, category, settings.WidthVoter);
#endif
    }

    private bool TryRegisterCategoryFlyouts()
    {
      // Averaged points in read-only mode get no category flyouts.
      if (this.ViewModel.IsAveraged() && this.isReadOnlyMode)
        return false;
#if OTHER_DOMAIN_VERSION
      Presenter.FlyoutSettings.FlyoutSettings flyoutSettings = (Presenter.FlyoutSettings.FlyoutSettings) this.ViewModel.GetFlyoutSettings(this.DocumentContext);
      if (flyoutSettings == null)
        return false;
      this.RegisterCategoryFlyout(flyoutSettings);
      return true;
#else
      return false;
#endif
    }

    private void RegisterQualityDisplayManagerEvents()
    {
      QualityDisplayManager qualityDisplayManager = ((PositionViewModel) this.technicalPointViewModel.Position).QualityDisplayManager;
      qualityDisplayManager.CoordinateQualityKindChanged += new EventHandler(this.OnCoordinateQualityKindChanged);
      qualityDisplayManager.QualityKindChanged += new EventHandler(this.OnQualityKindChanged);
      // Recalculation is wired only when a quality exists at registration time; a quality set
      // later is not watched by this call.
      if (this.technicalPointViewModel.Position.Quality != null)
        ((QualityViewModel) this.technicalPointViewModel.Position.Quality).PropertyChanged += new PropertyChangedEventHandler(this.RecalculateQuality);
    }

    private void SetLayerToSource(object sender, PropertyChangedEventArgs e)
    {
      if (!(e.PropertyName == "SelectedLayer"))
        return;
      IAbstractPointViewModel abstractPointViewModel = (IAbstractPointViewModel) sender;
      // Index 0 always holds the default-layer entry built in RefreshLayer, so picking it clears
      // the point's own layer rather than storing the default explicitly.
      if (abstractPointViewModel.SelectedLayer == abstractPointViewModel.Layers[0])
      {
        abstractPointViewModel.Layer = (ILayer) null;
      }
      else
      {
        LayerViewModelProvider.LayerPropertyViewModel childDataContext = (LayerViewModelProvider.LayerPropertyViewModel) abstractPointViewModel.SelectedLayer;
        abstractPointViewModel.Layer = childDataContext?.Layer != null ? abstractPointViewModel.TryBoxAdditional<ILayer>(childDataContext.Layer) : (ILayer) null;
      }
      // The listener is re-added after every layer change, as it is at the end of RefreshLayer.
      this.AddSelectedLayerChangedListener();
    }
  }
}
