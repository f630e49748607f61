// Stands in for Caliburn.Micro: conductors of a collection of items, one active or all active.
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace Caliburn.Micro
{
    public partial class Conductor<T>
    {
        public partial class Collection
        {
            public class OneActive : ConductorBaseWithActiveItem<T>
            {
                private readonly BindableCollection<T> items = new BindableCollection<T>();

                public OneActive()
                {
                    items.CollectionChanged += (s, e) => AdoptItems(this, e);
                }

                public IObservableCollection<T> Items => items;

                public override IEnumerable<T> GetChildren() => items;

                public override void ActivateItem(T item)
                {
                    if (item != null && item.Equals(ActiveItem))
                    {
                        if (IsActive)
                            TryActivate(item);
                        // This is reported here even while the conductor is inactive;
                        // Caliburn.Micro calls OnActivationProcessed for an already active item
                        // only when IsActive is true.
                        OnActivationProcessed(item, true);
                        return;
                    }
                    ChangeActiveItem(item, false);
                }

                public override void DeactivateItem(T item, bool close)
                {
                    if (item == null)
                        return;
                    if (!close)
                    {
                        TryDeactivate(item, false);
                        return;
                    }
                    CanCloseItem(item, canClose =>
                    {
                        if (!canClose)
                            return;
                        if (item.Equals(ActiveItem))
                            ChangeActiveItem(DetermineNextItemToActivate(items, items.IndexOf(item)), true);
                        else
                            TryDeactivate(item, true);
                        items.Remove(item);
                    });
                }

                /// <summary>
                /// Every item is asked but none is closed. When some refuse, Caliburn.Micro's
                /// OneActive and AllActive first close the items that agreed, then report false.
                /// </summary>
                public override void CanClose(System.Action<bool> callback) => CanCloseAll(items, callback);

                protected virtual T DetermineNextItemToActivate(IList<T> list, int lastIndex)
                {
                    var toActivate = lastIndex - 1;
                    if (toActivate == -1 && list.Count > 1)
                        return list[1];
                    if (toActivate > -1 && toActivate < list.Count - 1)
                        return list[toActivate];
                    return default(T);
                }

                protected override T EnsureItem(T newItem)
                {
                    // A null item passes through as null; Caliburn.Micro's OneActive replaces it
                    // with the item DetermineNextItemToActivate picks.
                    if (newItem != null && !items.Contains(newItem))
                        items.Add(newItem);
                    return base.EnsureItem(newItem);
                }

                protected override void OnActivate() => TryActivate(ActiveItem);

                protected override void OnDeactivate(bool close)
                {
                    if (!close)
                    {
                        TryDeactivate(ActiveItem, false);
                        return;
                    }
                    foreach (var item in items.ToList())
                        TryDeactivate(item, true);
                    items.Clear();
                }
            }

            public class AllActive : ConductorBase<T>
            {
                private readonly BindableCollection<T> items = new BindableCollection<T>();

                public AllActive()
                {
                    items.CollectionChanged += (s, e) => AdoptItems(this, e);
                }

                public IObservableCollection<T> Items => items;

                public override IEnumerable<T> GetChildren() => items;

                public override void ActivateItem(T item)
                {
                    if (item == null)
                        return;
                    item = EnsureItem(item);
                    if (IsActive)
                        TryActivate(item);
                    OnActivationProcessed(item, true);
                }

                public override void DeactivateItem(T item, bool close)
                {
                    if (item == null)
                        return;
                    if (!close)
                    {
                        TryDeactivate(item, false);
                        return;
                    }
                    CanCloseItem(item, canClose =>
                    {
                        if (!canClose)
                            return;
                        TryDeactivate(item, true);
                        items.Remove(item);
                    });
                }

                public override void CanClose(System.Action<bool> callback) => CanCloseAll(items, callback);

                protected override T EnsureItem(T newItem)
                {
                    if (!items.Contains(newItem))
                        items.Add(newItem);
                    return base.EnsureItem(newItem);
                }

                protected override void OnActivate()
                {
                    foreach (var item in items.ToList())
                        TryActivate(item);
                }

                protected override void OnDeactivate(bool close)
                {
                    foreach (var item in items.ToList())
                        TryDeactivate(item, close);
                    if (close)
                        items.Clear();
                }
            }

            /// <summary>
            /// Only NewItems get a parent. Removed items keep theirs, and a Reset, which AddRange
            /// and RemoveRange raise here, adopts nothing; Caliburn.Micro clears Parent on removal
            /// and adopts every item on Reset.
            /// </summary>
            private static void AdoptItems(object conductor, NotifyCollectionChangedEventArgs e)
            {
                foreach (var child in (e.NewItems ?? new T[0]).OfType<IChild>())
                    child.Parent = conductor;
            }
        }
    }
}
