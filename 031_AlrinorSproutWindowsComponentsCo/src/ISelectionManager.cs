using Alrinor.Sprout.Model;
using System;
using System.Collections.Generic;

namespace Alrinor.Sprout.Windows.Components.Contracts
{
    /// <summary>
    /// Interface of the SelectionManager. Manages selections in the system.
    /// </summary>
    public interface ISelectionManager
    {
        /// <summary>
        /// Raised when a selection is about to change the current state.
        /// </summary>
        event EventHandler<SelectionChangedEventArgs> BeginSelectionChanged;

        /// <summary>
        /// Raised when the selection state changes.
        /// </summary>
        event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        /// <summary>
        /// Gets if the selection is empty (no objects selected).
        /// </summary>
        bool IsEmpty { get; }

        /// <summary>
        /// Gets if the selection is a multi selection (more than one object selected).
        /// </summary>
        bool IsMultiSelection { get; }

        /// <summary>
        /// Gets if the selection is a single selection (one object selected).
        /// </summary>
        bool IsSingleSelection { get; }

        /// <summary>
        /// Gets a copy of the current list of selected entities. If no object is selected, the returned collection is empty.
        /// </summary>
        IList<IEntity> SelectedEntities { get; }

        /// <summary>
        /// Gets a copy of the current list of selected items (Entity, PointGroup, VertexRange, FaceRange, etc.). If no object is selected, the returned collection is empty.
        /// </summary>
        IList<SelectedItem> SelectedItems { get; }

        /// <summary>
        /// Gets a copy of the current list of selected object references. If no object is selected, the returned collection is empty.
        /// </summary>
        IList<IObjectReference> SelectedObjectReferences { get; }

        /// <summary>
        /// Held weakly so that the recorded selection source does not keep that object alive.
        /// </summary>
        WeakReference SelectionSource { get; }

        /// <summary>
        /// Appends the given selection items to the current selection and removes the given selection items from the current selection. The objects of all entries in the
        /// selection are expected to have the root as common parent.
        /// If the given removal list does not exist in the current selection, the existing selection remains true.
        /// </summary>
        /// <param name="source">The source of the branch selection.</param>
        /// <param name="selectionToAppend">The list to merge to the current selection.</param>
        /// <param name="selectionToRemove">The list to remove from the current selection.</param>
        void AppendAndRemoveSelection(object source, IEnumerable<SelectedItem> selectionToAppend, IEnumerable<SelectedItem> selectionToRemove);

        /// <summary>
        /// Clears the current selection.
        /// </summary>
        void ClearSelection();

        /// <summary>
        /// True if the current selection contains an item of type T.
        /// </summary>
        bool IsTypeSelected<T>();

        /// <summary>
        /// Removes from all selected entities the references given list.
        /// If the given removal list does not exist in the current selection, the existing selection remains true.
        /// </summary>
        /// <param name="entities">The list of entities to remove from the current selection.</param>
        void RemoveFromSelection(IEnumerable<IEntity> entities);

        /// <summary>
        /// Removes from all selected entities the references given list.
        /// If the given removal list does not exist in the current selection, the existing selection remains true.
        /// </summary>
        /// <param name="references">The list of references to remove from the current selection.</param>
        void RemoveFromSelection(IEnumerable<IObjectReference> references);

        /// <summary>
        /// Removes the given list from the current selection. The objects of all entries in the
        /// selection are expected to have the root as common parent.
        /// If the given removal list does not exist in the current selection, the existing selection remains true.
        /// </summary>
        /// <param name="selection">The list to remove from the current selection.</param>
        void RemoveSelection(IEnumerable<SelectedItem> selection);

        /// <summary>
        /// Replaces the current selection with a single item from the given source.
        /// </summary>
        void Select(object source, SelectedItem selection);

        /// <summary>
        /// Selects the given new list and replaces the current selection with it.
        /// The root of the objects in the new selection are independend. It is allowed, that the selection
        /// contains objects from seperated trees.
        /// </summary>
        /// <param name="selection">The new selection to set.</param>
        void Select(object source, IEnumerable<SelectedItem> selection);

        /// <summary>
        /// Clears the recorded source only when it matches the given one; the result says whether
        /// it did.
        /// </summary>
        bool TryClearSelectionSource(object source);
    }
}
