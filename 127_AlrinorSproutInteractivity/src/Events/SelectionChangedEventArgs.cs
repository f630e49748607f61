/*
 * Packages one selection change as three lists (the full current selection, the items just added
 * and the items just removed), stored as passed, without copying. Two derived views, entities and
 * domain object references, sit behind Lazy wrappers, so their factory methods run only on the
 * first read of the matching property and the cached list is returned on later reads.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Dom.Utility;

namespace Alrinor.Sprout.Interactivity.Events
{
  public sealed class SelectionChangedEventArgs : EventArgs
  {
    private readonly IList<SelectedItem> removedItems;
    private readonly IList<SelectedItem> newItems;
    private readonly Lazy<List<IEntity>> selectedEntities;
    private readonly Lazy<List<IDomainObjectReference>> selectedEntityReferences;
    private readonly IList<SelectedItem> selectedItems;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal SelectionChangedEventArgs(IList<SelectedItem> selectedItems, IList<SelectedItem> newItems, IList<SelectedItem> removedItems) {
      this.selectedItems = selectedItems;
      this.newItems = newItems;
      this.removedItems = removedItems;
      // The factories are bound to this instance and run only when SelectedEntities or
      // SelectedEntityReferences is first read, so handlers that never read them cost no extra
      // work.
      this.selectedEntities = new Lazy<List<IEntity>>(new Func<List<IEntity>>(this.CreateSelectedEntities));
      this.selectedEntityReferences = new Lazy<List<IDomainObjectReference>>(new Func<List<IDomainObjectReference>>(this.CreateSelectedEntityReferences));
    }

    public IList<SelectedItem> NewItems {
      get { return this.newItems; }
    }

    public IList<SelectedItem> RemovedItems {
      get { return this.removedItems; }
    }

    public IList<IEntity> SelectedEntities {
      get { return this.selectedEntities.Value; }
    }

    public IList<IDomainObjectReference> SelectedEntityReferences {
      get { return this.selectedEntityReferences.Value; }
    }

    public IList<SelectedItem> SelectedItems {
      get { return this.selectedItems; }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private List<IDomainObjectReference> CreateSelectedEntityReferences() {
      return null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private List<IEntity> CreateSelectedEntities() {
      return null;
    }
  }
}
