/*
 * Carries the details of a selection change: the whole current selection, the items added, the
 * items removed, and the source object. The three lists are stored by reference, not copied. The
 * entity and object-reference views of the selection are built from SelectedItems on first access
 * and then cached, so changes made to that list after the first read are not reflected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Windows.Components.Contracts
{
    public sealed class SelectionChangedEventArgs : EventArgs
    {
        private readonly IList<SelectedItem> newItems;
        private readonly IList<SelectedItem> removedItems;
        private readonly Lazy<List<IEntity>> selectedEntities;
        private readonly Lazy<List<IObjectReference>> selectedEntityReferences;
        private readonly IList<SelectedItem> selectedItems;
        private object et;

        /// <summary>
        /// The source may be null, but each of the three lists must be non-null.
        /// </summary>
        public SelectionChangedEventArgs(object selectionSource, IList<SelectedItem> selectedItems,
            IList<SelectedItem> newItems,
            IList<SelectedItem> removedItems)
        {
            if (selectedItems == null)
            {
                throw new ArgumentNullException("selectedItems");
            }

            if (newItems == null)
            {
                throw new ArgumentNullException("newItems");
            }

            if (removedItems == null)
            {
                throw new ArgumentNullException("removedItems");
            }

            SelectionSource = selectionSource;
            this.selectedItems = selectedItems;
            this.newItems = newItems;
            this.removedItems = removedItems;
            // Items whose provider yields no reference are skipped, so this list can be shorter
            // than SelectedItems, and building it forces each item's lazy provider.
            selectedEntityReferences =
                new Lazy<List<IObjectReference>>(
                    () =>
                        this.selectedItems.Where(si => si.ObjectReference != null)
                            .Select(si => (IObjectReference)si.ObjectReference)
                            .ToList());

            // Keeps only items whose provider returns a non-perspective IEntity; the rest are
            // dropped.
            selectedEntities =
                new Lazy<List<IEntity>>(
                    () =>
                        this.selectedItems.Where(si => si.Entity != null).Select(si => (IEntity)si.Entity).ToList());
        }

        public IList<SelectedItem> NewItems
        {
            get
            {
                return newItems;
            }
        }

        public IList<SelectedItem> RemovedItems
        {
            get
            {
                return removedItems;
            }
        }

        public IList<IEntity> SelectedEntities
        {
            get
            {
                return selectedEntities.Value;
            }
        }

        public IList<IObjectReference> SelectedEntityReferences
        {
            get
            {
                return selectedEntityReferences.Value;
            }
        }

        public IList<SelectedItem> SelectedItems
        {
            get
            {
                return selectedItems;
            }
        }

        public object SelectionSource
        {
            get
            {
                return et;
            }
            // Private, so the source is fixed once the constructor assigns it.
            private set
            {
                et = value;
            }
        }
    }
}
