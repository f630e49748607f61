using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Infrastructure.Tools.ViewModels
{
  public sealed partial class CrossSectionTemplateWindowViewModel : InfrastructureWindowViewModel
  {
    protected internal override bool CanEditInfrastructureAddAbove(object o)
    {
      // Add Above checks only the selected point with the lowest index, because the new point goes
      // above the topmost selected point. If nothing of this type is selected, the result is null
      // and the command is disabled.
      NodeViewModel<CrossSectionConstructionPointGridViewModel> constructionPointGridViewModel = SelectedItems.OfType<NodeViewModel<CrossSectionConstructionPointGridViewModel>>().OrderBy<NodeViewModel<CrossSectionConstructionPointGridViewModel>, double>((Func<NodeViewModel<CrossSectionConstructionPointGridViewModel>, double>) (node => node.Value.IndexCrossSectionConstructionPoint)).FirstOrDefault<NodeViewModel<CrossSectionConstructionPointGridViewModel>>();
      CrossSectionConstructionPointGridViewModel constructionPoint = constructionPointGridViewModel?.Value;
      // A point with no component template has nothing to insert into.
      if (constructionPoint?.CrossSectionComponentTemplate == null)
        return false;
#if OTHER_DOMAIN_VERSION
      if (constructionPoint.IsReadOnly)
        return false;
#endif
      // A centerline point is editable only on the Center side. Its copies on the left or right
      // side are refused.
      if (constructionPoint.IsPointOnCenterline && constructionPoint.ComponentSideOfAlignment != SideOfAlignment.Center)
        return false;
      // A FromBelow point allows Add Above only when it is the last point of its component. For
      // example, with 4 points this needs index 3.
      if (constructionPoint.ConstructionKind == CrossSectionPointConstructionKind.FromBelow)
        return constructionPoint.IndexCrossSectionConstructionPoint == constructionPoint.CrossSectionComponentTemplate.Points.Count - 1;
      return true;
    }

    protected internal override bool CanEditInfrastructureAddBellow(object o)
    {
      // Add Below mirrors Add Above. It checks the selected point with the highest index, because
      // the new point goes below the bottom of the selection.
      NodeViewModel<CrossSectionConstructionPointGridViewModel> constructionPointGridViewModel = SelectedItems.OfType<NodeViewModel<CrossSectionConstructionPointGridViewModel>>().OrderBy<NodeViewModel<CrossSectionConstructionPointGridViewModel>, double>((Func<NodeViewModel<CrossSectionConstructionPointGridViewModel>, double>) (node => node.Value.IndexCrossSectionConstructionPoint)).LastOrDefault<NodeViewModel<CrossSectionConstructionPointGridViewModel>>();
      CrossSectionConstructionPointGridViewModel constructionPoint = constructionPointGridViewModel?.Value;
      if (constructionPoint?.CrossSectionComponentTemplate == null)
        return false;
#if OTHER_DOMAIN_VERSION
      if (constructionPoint.IsReadOnly)
        return false;
#endif
      if (constructionPoint.IsPointOnCenterline && constructionPoint.ComponentSideOfAlignment != SideOfAlignment.Center)
        return false;
      // A FromBelow point allows Add Below only when it is the first point of its component, at
      // index 0.
      if (constructionPoint.ConstructionKind == CrossSectionPointConstructionKind.FromBelow)
        return constructionPoint.IndexCrossSectionConstructionPoint == 0;
      return true;
    }

    protected internal override bool CanEditInfrastructureAddNewItem()
    {
      // A negative SelectedIndex means no template row is selected.
      if (this.crossSectionTemplate == null || this.SelectedIndex < 0 || this.SelectedIndex >= this.crossSectionTemplateNodeViewModel.Children.Count)
        return false;
      NodeViewModel templateNodeViewModel = this.crossSectionTemplateNodeViewModel.Children.ElementAt<NodeViewModel>(this.SelectedIndex);
      if (templateNodeViewModel == null)
        return false;
      // A component with no points can always take its first point.
      if (templateNodeViewModel.Children.Count == 0)
        return true;
      // New points are appended after the point with the highest index, so only that point's state
      // is checked.
      NodeViewModel<CrossSectionConstructionPointGridViewModel> constructionPointGridViewModel = templateNodeViewModel.Children.OfType<NodeViewModel<CrossSectionConstructionPointGridViewModel>>().OrderBy<NodeViewModel<CrossSectionConstructionPointGridViewModel>, int>((Func<NodeViewModel<CrossSectionConstructionPointGridViewModel>, int>) (node => node.Value.IndexCrossSectionConstructionPoint)).LastOrDefault<NodeViewModel<CrossSectionConstructionPointGridViewModel>>();
      CrossSectionConstructionPointGridViewModel constructionPoint = constructionPointGridViewModel?.Value;
      ICrossSectionComponentTemplate componentTemplate = constructionPoint?.CrossSectionComponentTemplate;
      if (componentTemplate == null)
        return false;
#if OTHER_DOMAIN_VERSION
      if (constructionPoint.IsReadOnly)
        return false;
#endif
      // Unlike Add Above and Add Below, any point off the Center side blocks this, not just
      // centerline points.
      if (constructionPoint.ComponentSideOfAlignment != SideOfAlignment.Center)
        return false;
      if (constructionPoint.ConstructionKind == CrossSectionPointConstructionKind.FromBelow)
        return constructionPoint.IndexCrossSectionConstructionPoint == 0;
      return true;
    }

    protected internal override bool CanEditInfrastructureMirror(object o)
    {
      // ElementAtOrDefault returns null for an index out of range, including -1, so a missing
      // selection disables mirroring.
      NodeViewModel nodeViewModel = this.crossSectionTemplateNodeViewModel?.Children.ElementAtOrDefault<NodeViewModel>(this.SelectedIndex);
      if (nodeViewModel == null)
        return false;
      if (!nodeViewModel.HasItems)
        return false;
      // All points of the component are kept here, with and without a parent.
#if OTHER_DOMAIN_VERSION
      List<NodeViewModel<CrossSectionConstructionPointGridViewModel>> constructionPoints = nodeViewModel.Children.OfType<NodeViewModel<CrossSectionConstructionPointGridViewModel>>().ToList<NodeViewModel<CrossSectionConstructionPointGridViewModel>>();
      if (constructionPoints.Count == 0)
        return false;
      int count = constructionPoints.Count<NodeViewModel<CrossSectionConstructionPointGridViewModel>>((Func<NodeViewModel<CrossSectionConstructionPointGridViewModel>, bool>) (renderingConstructionHolderGridViewModel => renderingConstructionHolderGridViewModel.HasParent));
      if (count == 0)
        return true;
      return count == constructionPoints.Count<NodeViewModel<CrossSectionConstructionPointGridViewModel>>((Func<NodeViewModel<CrossSectionConstructionPointGridViewModel>, bool>) (renderingConstructionHolderGridViewModel => !renderingConstructionHolderGridViewModel.HasParent));
#endif
#if !OTHER_DOMAIN_VERSION
            return default;
#endif
    }

    /// <summary>
    /// These template commands are always disabled in this window.
    /// </summary>
    protected internal override bool CanExtractCrossSectionTemplate(object o) => false;

    protected internal override bool CanLinkCrossSectionPointsConnections(object o) => false;

    protected internal override bool CanUnlinkCrossSectionPointsConnections(object o) => false;

    protected internal override bool CanUpdateCrossSectionTemplate(object o) => false;

    /// <summary>
    /// Copying always creates a new template rather than changing the selected one.
    /// </summary>
    protected internal override void CopyCrossSectionTemplate(object o)
    {
      this.CopyToNewCrossSectionTemplate();
    }
  }
}
