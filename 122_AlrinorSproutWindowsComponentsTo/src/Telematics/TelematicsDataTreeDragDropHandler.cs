using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Service.Contracts.Telematics;
using Alrinor.Sprout.Windows.Components.Tools.Telematics.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Tools.Telematics
{
  /// <summary>
  /// Defines a <see cref="IDragDropHandler"/> for telematics data tree that supports units from Unit Management tree to be assigned to designs.
  /// </summary>
  internal sealed class TelematicsDataTreeDragDropHandler : IDragDropHandler
  {
    /// <summary>
    /// Telematics data tab.
    /// </summary>
    private readonly TelematicsDataTabViewModel telematicsDataTab;

    /// <summary>
    /// Initializes a new instance of the <see cref="TelematicsDataTreeDragDropHandler"/> class.
    /// </summary>
    /// <param name="telematicsDataTab">The telematics data tab.</param>
    public TelematicsDataTreeDragDropHandler(TelematicsDataTabViewModel telematicsDataTab)
    {
      this.telematicsDataTab = telematicsDataTab;
    }

    /// <inheritdoc />
    public string Format => DataFormats.StringFormat;

    /// <inheritdoc />
    public DragDropEffects DragOver(DropDetails dropDetails)
    {
      if (AreDropDetailsValid(dropDetails, out var units))
      {
        // Move is offered only when the tab accepts the collected units; otherwise the drop is
        // refused.
        return telematicsDataTab.CanAssign(units) ? DragDropEffects.Move : DragDropEffects.None;
      }

      return DragDropEffects.None;
    }

    /// <inheritdoc />
    public async void Drop(DropDetails dropDetails)
    {
      if (AreDropDetailsValid(dropDetails, out var units))
      {
        // Because the method is async void, the handler returns before assignment finishes and
        // exceptions from Assign are not seen by the caller.
        await telematicsDataTab.Assign(units);
      }
    }

    /// <inheritdoc />
    public void DropCompleted()
    {
    }

    /// <inheritdoc />
    public object GetDraggedItem()
    {
      return telematicsDataTab.SelectedNodes.OfType<NodeViewModel<BaseViewModel<Design>>>();
    }

    private bool AreDropDetailsValid(DropDetails details, out IEnumerable<Unit> units)
    {
      var draggedItem = (details.DraggedItem as IEnumerable<Design>);
      var dropTarget = (details.DropTarget as NodeViewModel);
      // Units are gathered from the drop node and everything beneath it, so dropping on a group
      // targets every unit under it. Distinct removes repeated nodes. Without a node target the
      // list is empty and the drop is refused.
      units = dropTarget?
        .SelfAndDescendants()
        .Distinct()
        .OfType<NodeViewModel<BaseViewModel<Unit>>>()
        .Select(x => x.Value.Value)
        ?? new List<Unit>();

      if (draggedItem != null)
      {
        // A valid drop needs at least one design and at least one unit.
        return draggedItem.Any() && units.Any();
      }

      return false;
    }
  }
}
