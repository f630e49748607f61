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

      var nodeViewModel = crossSectionTemplateNodeViewModel.Items.ElementAtOrDefault(SelectedIndex);
      if (nodeViewModel == null || !nodeViewModel.HasItems)
        return;

      // Removing from the highest index down keeps the indices of points still waiting to be
      // removed valid as earlier ones leave the component's point list.
      foreach (var constructionPoint in crossSectionConstructionPoints.OrderByDescending(x => x.Value.IndexCrossSectionConstructionPoint)) {
        var geomatics = constructionPoint.Value.CrossSectionConstructionPointData;
        var crossSectionTemplate = (ICrossSectionComponentTemplate)constructionPoint.Value.CrossSectionTemplate;

        // Skips a point whose index no longer falls inside its template's point list, so the
        // removal below never works on a stale position.
        if (crossSectionTemplate == null || constructionPoint.Value.IndexCrossSectionConstructionPoint >= crossSectionTemplate.Points.Count)
          continue;
        // The tree node is the owner of record; if it was already gone, nothing else is unhooked,
        // so each point is torn down at most once.
        if (!nodeViewModel.Items.Remove(constructionPoint))
          continue;

        // Handlers are detached before the point leaves the template so its removal raises no
        // geometry or property callbacks into this view model.
        constructionPoint.Value.GeometryChanged -= OnGeometryChanged;
        constructionPoint.Value.PropertyChanged -= OnPropertyChanged;
        crossSectionTemplate.Points.Remove(constructionPoint.Value.ObjectPoint);

        // Without construction-point data, the point is only cut from its predecessor chain
        // instead of being removed from the data.
        if (geomatics != null) {
          geomatics.Remove(constructionPoint.Value.CrossSectionConstructionPoint);
        } else if (constructionPoint.Value.Predecessor != null) {
          constructionPoint.Value.CrossSectionConstructionPoint.Predecessor = null;
        }

        InfrastructureDataMediator.Remove((ICrossSectionConstructionPointData)constructionPoint.Value);
        InfrastructureManagerContext.InfrastructureOperations?.Delete(constructionPoint.Value);
      }
      // Geometry is recomputed once after the whole batch rather than per point.
      OnGeometryChanged(this, EventArgs.Empty);
      InfrastructureManagerContext.Refresh();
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

      var nodeViewModel = crossSectionTemplateNodeViewModel.Items.ElementAt(SelectedIndex) as NodeViewModel<CrossSectionComponentTemplateGridViewModel>;
      if (nodeViewModel == null) return;

      CrossSectionConstructionPointGridViewModel crossSectionConstructionPointGridViewModel;
      // An empty component gets a centreline point at the origin with index 0, which then serves
      // as the anchor for the new point added below.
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

      var newNodeViewModel = AddCrossSectionConstructionPoint(crossSectionConstructionPointGridViewModel, false);
      Select(newNodeViewModel);
    }
    #endregion
  }
}
