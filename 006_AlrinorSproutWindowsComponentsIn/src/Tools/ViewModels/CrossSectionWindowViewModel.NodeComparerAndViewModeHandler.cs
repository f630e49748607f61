#nullable disable
namespace Alrinor.Sprout.Windows.Components.Infrastructure.Tools.ViewModels
{
  using Alrinor.Sprout.ComponentModel.ViewModels;
  using Alrinor.Sprout.Dom.Infrastructure.Road;
  using Alrinor.Sprout.Extensions;
  using Alrinor.Sprout.Geometry;
  using Alrinor.Sprout.Geometry.Contracts;
  using Alrinor.Sprout.Interactivity;
  using Alrinor.Sprout.Math;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Utility.Comparer;
  using Alrinor.Sprout.Windows.Components.Contracts;
  using Alrinor.Sprout.Windows.Components.ViewModels;
  using Alrinor.Sprout.Workspace;
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Windows;
  using System.Windows.Input;
  using Telerik.Windows.Controls;

  public sealed partial class CrossSectionWindowViewModel : InfrastructureWindowViewModel
  {
    /// <summary>
    /// Orders cross-section tree nodes: by distance along the road when both are cross sections,
    /// otherwise by natural name order.
    /// </summary>
    private sealed class CrossSectionNodeComparer : IComparer<IBaseViewModel>
    {
      private static readonly Lazy<CrossSectionNodeComparer> DefaultInstance = new Lazy<CrossSectionNodeComparer>(() => new CrossSectionNodeComparer());

      public static CrossSectionNodeComparer Instance
      {
        get { return CrossSectionNodeComparer.DefaultInstance.Value; }
      }

      /// <summary>
      /// Mixed pairs fall back to name order, so a cross section and another node never compare by
      /// distance.
      /// </summary>
      public int Compare(IBaseViewModel x, IBaseViewModel y)
      {
        ICrossSection domainInstanceX = (x as CrossSectionGridViewModel)?.DomainObject as ICrossSection;
        ICrossSection domainInstanceY = (y as CrossSectionGridViewModel)?.DomainObject as ICrossSection;
        // Natural order sorts "Section 2" before "Section 10", unlike ordinal string comparison.
        if (domainInstanceX == null || domainInstanceY == null)
          return NaturalStringComparer.DefaultInstance.Compare(x.Name, y.Name);
        return domainInstanceX.DistanceAlong.CompareTo(domainInstanceY.DistanceAlong);
      }
    }

    private sealed partial class CrossSectionViewModeHandler : InfrastructureViewModeHandler
    {
      private readonly object crossSectionViewModel;

      /// <summary>
      /// Swaps any root whose data set is road inspection data for a provider rooted at this
      /// window's road, keeping the original reference; other providers pass through unchanged.
      /// </summary>
      public override System.Collections.Generic.IEnumerable<IObjectProvider> ReplaceRoots(System.Collections.Generic.IEnumerable<IObjectProvider> providers)
      {
        foreach (IObjectProvider provider in providers)
        {
#if OTHER_DOMAIN_VERSION
          if (ObjectProvider.UnwrapProvider(provider.GetObjectReference()).DataSet is Alrinor.Sprout.Dom.Processing.Measurement.RoadInspection.RoadInspectionData)
            yield return (IObjectProvider) new ObjectProvider<IMetadataProvider>((Identifyable) (Alrinor.Sprout.Dom.Infrastructure.Road.Road) ((CrossSectionWindowViewModel) this.crossSectionViewModel).road, (IObjectReference) provider.GetObjectReference());
          else
            yield return provider;
#endif
        }
#if !OTHER_DOMAIN_VERSION
            return default;
#endif
      }

      public override bool NeedsPickPreview => false;

      public override void PickItem(
        IIntersectionResult item,
        Ray3 worldRay,
        Alrinor.Sprout.Math.Vector3D worldPos)
      {
        IViewModelSelectionManager selectionManager = Context.ProjectDocumentContext.SelectionManager;
        // A pick that hits nothing clears the whole selection.
        if (item == null)
        {
          ((ISelectionManager) selectionManager).ClearSelection();
          return;
        }
        IRoad road = ((CrossSectionWindowViewModel) this.crossSectionViewModel).road;
        if ((object) road != null)
        {
          // A point hit on the road is selected as a cross-section component, replacing the
          // selection even while Ctrl is held.
          if (typeof (IPoint3).IsAssignableFrom(item.Reference.LeafType))
          {
            ObjectProvider<ICrossSectionComponent> crossSectionComponent = ObjectProvider.Create<Alrinor.Sprout.Dom.Infrastructure.Road.Road, ICrossSectionComponent>((Alrinor.Sprout.Dom.Infrastructure.Road.Road) road, item.Reference as ObjectReference<Alrinor.Sprout.Dom.Infrastructure.Road.Road, ICrossSectionComponent>);
            ((ISelectionManager) selectionManager).Select((object) this, new SelectedItem((object) crossSectionComponent));
            return;
          }
          // A construction hit is selected as its construction point, also without extending the
          // selection.
#if OTHER_DOMAIN_VERSION
          if (typeof (ICrossSectionConstruction).IsAssignableFrom(item.Reference.LeafType))
          {
            ObjectProvider<ICrossSectionConstructionPoint> sectionConstructionPoint = ObjectProvider.Create<Alrinor.Sprout.Dom.Infrastructure.Road.Road, ICrossSectionConstructionPoint>((Alrinor.Sprout.Dom.Infrastructure.Road.Road) road, item.Reference as ObjectReference<Alrinor.Sprout.Dom.Infrastructure.Road.Road, ICrossSectionConstructionPoint>);
            ((ISelectionManager) selectionManager).Select((object) this, new SelectedItem((object) sectionConstructionPoint));
            return;
          }
#endif
        }
        // Without a road, or for any other hit, the reference is selected directly; a scan point
        // or point shape rides along as the selection extension.
        SelectedItem selectedItem = new SelectedItem(item.Reference);
        if (item is IScanPointIntersectionResult intersectionResult)
          selectedItem.SelectionExtension = (object) intersectionResult.Point;
        else if (item.Shape is IPoint3)
          selectedItem.SelectionExtension = (object) item.Shape;
        // Either Ctrl key appends the new item after the current selection instead of replacing
        // it.
        if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
        {
          System.Collections.Generic.IList<SelectedItem> selectedItems = ((ISelectionManager) selectionManager).SelectedItems;
          ((ISelectionManager) selectionManager).Select((object) this, selectedItems.Concat<SelectedItem>((IEnumerable<SelectedItem>) new SelectedItem[1]
          {
            selectedItem
          }));
        }
        else
        {
          ((ISelectionManager) selectionManager).Select((object) this, selectedItem);
        }
      }
    }
  }
}
