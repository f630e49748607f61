/*
 * Converts node view models into SelectedItem objects for the base SelectionManager and keeps a
 * weak link from each created item back to its view model. AppendAndRemoveSelection turns the
 * added and removed view models into selections, which CreateSelection produces lazily. When the
 * base manager reports items leaving the selection, HandleSelectionChanged looks up their view
 * models and clears IsSelected on any that are still selected. While clearing, each view model
 * sits in an ignore set that CreateSelection filters out, so it is left out of any selection built
 * during that change.
 */
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using ISelectionExtensionProvider = Alrinor.Sprout.Windows.Components.Contracts.ISelectionExtensionProvider;

namespace Alrinor.Sprout.Windows.Components
{
    /// <summary>
    /// SelectionManager that handles the large amount of ViewModels for selection purposes.
    /// </summary>
    internal sealed class ViewModelSelectionManager : SelectionManager, IViewModelSelectionManager
    {
        /// <summary>
        /// View models being deselected by this manager right now. Every read and write takes a
        /// lock on this set.
        /// </summary>
        private readonly IdentitySet<NodeViewModel> ignoreSelectionChangedItemViewModels = new IdentitySet<NodeViewModel>();

        /// <summary>
        /// Weak references let a view model be garbage collected while its SelectedItem is still
        /// selected. Entries are removed when the item is reported as removed.
        /// </summary>
        private readonly ConcurrentDictionary<SelectedItem, WeakReference<NodeViewModel>>
            selectedItemViewModels = new ConcurrentDictionary<SelectedItem, WeakReference<NodeViewModel>>();

        internal ViewModelSelectionManager()
        {
            SelectionChanged += HandleSelectionChanged;
        }

        /// <summary>
        /// Both sequences are iterators, so filtering and item creation happen only when the base
        /// manager enumerates them. A null collection yields nothing.
        /// </summary>
        public void AppendAndRemoveSelection(object source,
            IEnumerable<NodeViewModel> addedItems, IEnumerable<NodeViewModel> removedItems) => 
            AppendAndRemoveSelection(source, CreateSelection(addedItems), CreateSelection(removedItems));

        /// <summary>
        /// Builds the item and, recursively, its parent chain. The context returns an existing item
        /// for a view model already built in the same batch. A non-null argument that is not a
        /// NodeViewModel makes the cast throw.
        /// </summary>
        private static SelectedItem CreateSelectedItem(IDictionary<NodeViewModel, SelectedItem> creationContext, object nodeViewModel)
        {
            var nvm = (NodeViewModel)nodeViewModel;
            return nvm == null ? null : creationContext.GetOrAdd(nvm, _ =>
            {
                SelectedItem selectedItem = null;

                // Data sources are tried in order: Entity, then Root with ERef, then ERef alone,
                // then DomainObject. A value view model that is not a container, or has none of
                // these set, produces null.
                var entity = nvm.ValueViewModel as IDomainObjectContainer;
                if (entity != null)
                {
                    if (entity.Entity != null)
                    {
                        selectedItem = new SelectedItem(entity.Entity, CreateSelectedItem(creationContext, nvm.Parent));
                    }
                    else if (entity.Root != null && entity.ERef != null)
                    {
                        selectedItem = new SelectedItem(new ObjectProvider<Model.IMetadataProvider>((Model.Identifyable)entity.Root, entity.ERef),
                            CreateSelectedItem(creationContext, nvm.Parent));
                    }
                    else if (entity.ERef != null)
                    {
                        selectedItem = new SelectedItem(entity.ERef, CreateSelectedItem(creationContext, nvm.Parent));
                    }
                    else if (entity.DomainObject != null)
                    {
                        selectedItem = new SelectedItem(entity.DomainObject, CreateSelectedItem(creationContext, nvm.Parent));
                    }
                }

                if (selectedItem == null)
                {
                    return null;
                }

                if (nvm.ValueViewModel is ISelectionExtensionProvider selectionExtensionProvider)
                {
                    selectedItem.SelectionExtension = selectionExtensionProvider.GetSelectionExtension();
                }
                else if (nvm.HasItems)
                {
                    var groupSelectionExtension = new GroupSelectionExtension();
                    // Lazily loaded children are not counted yet, so the count is 0. A node with
                    // three loaded children and no lazy loader gets 3.
                    groupSelectionExtension.ItemsCount = nvm.HasLazyLoadChildrenFunction ? 0 : nvm.Children.Count;
                    selectedItem.SelectionExtension = groupSelectionExtension;
                }
                return selectedItem;
            });
        }

        private IEnumerable<SelectedItem> CreateSelection(IEnumerable<NodeViewModel> nodeViewModels)
        {
            if (nodeViewModels == null)
            {
                yield break;
            }

            var ignoreSelectionChangedItemViewModels = this.ignoreSelectionChangedItemViewModels;

            lock (ignoreSelectionChangedItemViewModels)
            {
                if (ignoreSelectionChangedItemViewModels.Count > 0)
                {
                    // ToList evaluates the filter while the lock is held, so it uses the set as it
                    // is at this moment.
                    nodeViewModels = nodeViewModels.Where(ivm => !ignoreSelectionChangedItemViewModels.Contains(ivm))
                        .ToList();
                }
            }

            // A new context per call lets items in one batch that share a parent point to the same
            // parent item.
            var creationContext = new IdentityDictionary<NodeViewModel, SelectedItem>();
            foreach (var itemViewModel in nodeViewModels)
            {
                var selectedItem = CreateSelectedItem(creationContext, itemViewModel);
                if (selectedItem == null)
                {
                    continue;
                }
                // If this item is already a key, TryAdd keeps the existing mapping.
                selectedItemViewModels.TryAdd(selectedItem, new WeakReference<NodeViewModel>(itemViewModel));
                yield return selectedItem;
            }
        }

        /// <summary>
        /// Items with no mapping, or whose view model has been collected, are skipped. So are view
        /// models that are already deselected.
        /// </summary>
        private void HandleSelectionChanged(object sender, SelectionChangedEventArgs eventArgs)
        {
            using (var removedItems = eventArgs.RemovedItems.GetEnumerator())
            {
                while (removedItems.MoveNext())
                {
                    var selectedItem = removedItems.Current;

                    if (!selectedItemViewModels.TryRemove(selectedItem, out var weakReference) ||
                        !weakReference.TryGetTarget(out var itemViewModel))
                    {
                        continue;
                    }

                    if (!itemViewModel.IsSelected)
                    {
                        continue;
                    }

                    SilentDeselectItemViewModel(itemViewModel);
                }
            }
        }

        /// <summary>
        /// The lock is released before IsSelected is set, so code that reacts to the change does
        /// not run inside the lock. It still sees the view model in the ignore set.
        /// </summary>
        private void SilentDeselectItemViewModel(NodeViewModel itemViewModel)
        {
            var ignoreSelectionChangedItemViewModels = this.ignoreSelectionChangedItemViewModels;

            lock (ignoreSelectionChangedItemViewModels)
            {
                ignoreSelectionChangedItemViewModels.Add(itemViewModel);
            }

            itemViewModel.IsSelected = false;

            lock (ignoreSelectionChangedItemViewModels)
            {
                ignoreSelectionChangedItemViewModels.Remove(itemViewModel);
            }
        }
    }
}
