namespace Alrinor.Sprout.Windows.Components.Infrastructure.Tools.ViewModels {
  using System;
  using System.Linq;
  using System.Collections.Generic;
  using Dom.Infrastructure.Road;
  using Properties;
  using Math;
  using Utility;
  using Windows.ViewModels;
  using Components.ViewModels;
  using Geomatics.Infrastructure;

  public sealed partial class CrossSectionTemplateWindowViewModel : InfrastructureWindowViewModel {
    #region InfrastructureWindowViewModel Implementation
    protected internal override void Delete() {
      // Only points with a predecessor are deletable, so a component's first point always survives
      // a delete.
      var crossSectionConstructionPoints = SelectedItems.OfType<NodeViewModel<CrossSectionConstructionPointGridViewModel>>().Where(x => x.Value.Predecessor != null).ToList();
      if (crossSectionConstructionPoints.Count == 0)
        return;
      if (crossSectionTemplateNodeViewModel == null || !crossSectionTemplateNodeViewModel.HasItems)
        return;

#if OTHER_DOMAIN_VERSION
      var nodeViewModel = crossSectionTemplateNodeViewModel.Items.ElementAtOrDefault(SelectedIndex);
      if (nodeViewModel == null || !nodeViewModel.HasItems)
        return;
#endif

      // Removing from the highest index down keeps the indices of points still waiting to be
      // removed valid as earlier ones leave the component's point list.
      foreach (var constructionPoint in crossSectionConstructionPoints.OrderByDescending(x => x.Value.IndexCrossSectionConstructionPoint)) {
#if OTHER_DOMAIN_VERSION
        var geomatics = constructionPoint.Value.CrossSectionConstructionPointData;
#endif
        var crossSectionTemplate = constructionPoint.Value.CrossSectionComponentTemplate;

        // Skips a point whose index no longer falls inside its template's point list, so the
        // removal below never works on a stale position.
        if (crossSectionTemplate == null || constructionPoint.Value.IndexCrossSectionConstructionPoint >= crossSectionTemplate.Points.Count)
          continue;
        // The tree node is the owner of record; if it was already gone, nothing else is unhooked,
        // so each point is torn down at most once.
#if OTHER_DOMAIN_VERSION
        if (!nodeViewModel.Items.Remove(constructionPoint))
          continue;
#endif

        // Handlers are detached before the point leaves the template so its removal raises no
        // geometry or property callbacks into this view model.
        constructionPoint.Value.GeometryChanged -= OnGeometryChanged;
        constructionPoint.Value.PropertyChanged -= OnPropertyChanged;
#if OTHER_DOMAIN_VERSION
        crossSectionTemplate.Points.Remove(constructionPoint.Value.ObjectPoint);
#endif

        // Without construction-point data, the point is only cut from its predecessor chain
        // instead of being removed from the data.
#if OTHER_DOMAIN_VERSION
        if (geomatics != null) {
          geomatics.Remove(constructionPoint.Value.CrossSectionConstructionPoint);
        } else if (constructionPoint.Value.Predecessor != null) {
          constructionPoint.Value.CrossSectionConstructionPoint.Predecessor = null;
        }
#endif

        InfrastructureDataMediator.Remove((ICrossSectionConstructionPointData)constructionPoint.Value);
#if OTHER_DOMAIN_VERSION
        InfrastructureManagerContext.InfrastructureOperations?.Delete(constructionPoint.Value);
#endif
      }
      // Geometry is recomputed once after the whole batch rather than per point.
      OnGeometryChanged(this, EventArgs.Empty);
      InfrastructureManagerContext.RaiseUpdatedEvent();
    }

    protected internal override void EditInfrastructureAddAbove(object o) {
      // Inserts above the lowest-indexed selected point; a null result from an empty selection is
      // passed through unchanged.
      var nodeViewModel = AddCrossSectionConstructionPoint(SelectedItems.OfType<NodeViewModel<CrossSectionConstructionPointGridViewModel>>().OrderBy(x => x.Value.IndexCrossSectionConstructionPoint).FirstOrDefault()?.Value, true);
      Select(nodeViewModel);
    }
    protected internal override void EditInfrastructureAddBelow(object o) {
      // Inserts below the highest-indexed selected point.
      var nodeViewModel = AddCrossSectionConstructionPoint(SelectedItems.OfType<NodeViewModel<CrossSectionConstructionPointGridViewModel>>().OrderBy(x => x.Value.IndexCrossSectionConstructionPoint).LastOrDefault()?.Value, false);
      Select(nodeViewModel);
    }

    protected internal override void EditInfrastructureAddNewItem() {
      if (!CanEditInfrastructureAddNewItem()) return;

#if OTHER_DOMAIN_VERSION
      var nodeViewModel = crossSectionTemplateNodeViewModel.Items.ElementAt(SelectedIndex) as NodeViewModel<CrossSectionComponentTemplateGridViewModel>;
      if (nodeViewModel == null) return;
#endif

      CrossSectionConstructionPointGridViewModel crossSectionConstructionPointGridViewModel;
      // An empty component gets a centreline point at the origin with index 0, which then serves
      // as the anchor for the new point added below.
#if OTHER_DOMAIN_VERSION
      if (nodeViewModel.Items.Count == 0) {
        var crossSectionConstructionPoint = new CrossSectionConstructionPoint {
          Name = NumberedNameBuilder.GetNextName(string.Empty, new HashSet<string>(), Resources.CrossSection_ConstructionPoint_Centerline),
          Position = Vector2D.Zero
        };
        crossSectionConstructionPointGridViewModel =
          CreateCrossSectionConstructionPointGridViewModel(nodeViewModel.Value.CrossSectionTemplate, nodeViewModel.Value.CrossSectionComponentTemplate,
                                                            crossSectionConstructionPoint,
                                                           nodeViewModel.Value.CreateCrossSectionComponentTemplateData(), 0, true, nodeViewModel.Value.SideOfAlignment,
                                                           nodeViewModel.Value.SideOfAlignmentPosition);
      } else {
        // Otherwise the new point goes below the last point by index, with outboard-positive
        // points ordered last on a tie.
        crossSectionConstructionPointGridViewModel = nodeViewModel.Items.OfType<NodeViewModel<CrossSectionConstructionPointGridViewModel>>()
                                                                  .OrderBy(x => x.Value.IndexCrossSectionConstructionPoint)
                                                                  .ThenBy(x => x.Value.OutboardPositive).LastOrDefault()?.Value;
      }
#endif

#if OTHER_DOMAIN_VERSION
      var newNodeViewModel = AddCrossSectionConstructionPoint(crossSectionConstructionPointGridViewModel, false);
      Select(newNodeViewModel);
#endif
    }
    #endregion
  }
}
