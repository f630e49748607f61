using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
using NLog;
namespace Alrinor.Sprout.Windows.ViewModels
{
    /// <summary>
    /// NodeViewModelCollection
    /// </summary>
    class NodeViewModelCollection : KeyedCollection<string, NodeViewModel>
    {
        #region Fields
        
        private readonly IComparer<IBaseViewModel> comparer;
        private readonly SortKind sortKind;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of <see cref="NodeViewModelCollection" />.
        /// </summary>
        public NodeViewModelCollection(SortKind sortKind, IComparer<IBaseViewModel> comparer)
        {
            // Rejects undefined enum values up front so GetItemsSorted never meets a kind it
            // cannot handle.
            switch (sortKind)
            {
                case SortKind.None:
                case SortKind.Name:
                case SortKind.Created:
                case SortKind.CreatedDescending:
                case SortKind.Custom:
                case SortKind.CustomDescending:
                    break;

                default:
                    throw new ArgumentOutOfRangeException(nameof(sortKind), "invalid value");
            }

            // Only the custom kinds use the comparer; for the others it may be null and is
            // ignored.
            if (sortKind == SortKind.Custom || sortKind == SortKind.CustomDescending)
            {
                if (comparer == null)
                {
                    throw new ArgumentNullException(nameof(comparer));
                }
            }

            this.sortKind = sortKind;
            this.comparer = comparer;
        }
        #endregion

        #region Methods Implemented
        /// <summary>
        /// Adds the <paramref name="items"/> into the current collection.
        /// </summary>
        /// <param name="items">items</param>
        /// <returns>true if any item was added, else false</returns>
        public virtual bool AddRange(IEnumerable<NodeViewModel> items)
        {
            if (items == null)
            {
                throw new ArgumentNullException(nameof(items));
            }

            // The return value compares counts, so it reports whether anything was added at all,
            // not whether every item was.
            var count = this.Count;
            foreach (var item in items)
            {
                // A duplicate id makes KeyedCollection throw; items added before it stay in the
                // collection.
                base.Add(item);
            }

            return this.Count > count;
        }

        /// <summary>
        /// Searches and checks if the <paramref name="nodeViewModel"/> is part of the current collection.
        /// </summary>
        /// <param name="nodeViewModel">node view model</param>
        /// <returns>true, if it is in, else false</returns>
        public bool ContainsNodeViewModel(NodeViewModel nodeViewModel)
        {
            if (nodeViewModel == null)
            {
                throw new ArgumentNullException(nameof(nodeViewModel));
            }

            // Matches by id, not by reference: a different node with the same id also counts as
            // contained.
            return this.Contains(this.GetKeyForItem(nodeViewModel));
        }

        /// <summary>
        /// Gets the items sorted
        /// </summary>
        /// <returns>items</returns>
        public IEnumerable<NodeViewModel> GetItemsSorted()
        {
            // With zero or one item there is nothing to order, so the collection itself is
            // returned.
            if (this.Count > 1)
            {
                try
                {
                    // The sort runs here and its result is materialized, so a later change to the
                    // collection does not show up in it.
                    switch (sortKind)
                    {
                        case SortKind.Name:
                            // Name sorting uses the Sorting key, not Name.
                            return this.OrderBy(n => n.ValueViewModel.Sorting).ToList();

                        case SortKind.Created:
                            return this.OrderBy(n => n.ValueViewModel.DateTime).ToList();

                        case SortKind.CreatedDescending:
                            return this.OrderByDescending(n => n.ValueViewModel.DateTime).ToList();

                        case SortKind.Custom:
                            return this.OrderBy(n => n.ValueViewModel, this.comparer).ToList();

                        case SortKind.CustomDescending:
                            return this.OrderByDescending(n => n.ValueViewModel, this.comparer).ToList();
                        default:
                            break;
                    }
                }
                catch (NullReferenceException)
                {
                }
            }

            // None, or any failure above, yields insertion order.
            return this;
        }

        /// <summary>
        /// Removes the <paramref name="items"/> from the current collection.
        /// </summary>
        /// <param name="items">items</param>
        /// <returns>true if any item was removed, else false</returns>
        public virtual bool RemoveRange(IEnumerable<NodeViewModel> items)
        {
            if (items == null)
            {
                throw new ArgumentNullException(nameof(items));
            }

            bool removed = false;
            foreach (var item in items)
            {
                // The non-short-circuit OR makes every item get removed even after one removal
                // already succeeded.
                removed = base.Remove(item) | removed;
            }

            return removed;
        }

        /// <summary>
        /// Gets the value associated with the specified key.
        /// </summary>
        /// <param name="id">The key of the value to get.</param>
        /// <param name="viewModel">When this method returns, the value associated with the specified key, if the key is found; otherwise, null.</param>
        /// <returns>true if the <paramref name="viewModel" /> parameter contains the element with the specified key; otherwise, false.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="id" /> is null.</exception>
        public bool TryGetValue(string id, out NodeViewModel viewModel)
        {
            // Avoids touching Dictionary on an empty collection, where KeyedCollection may not
            // have created it yet; id is not checked for null on this path.
            if (this.Count == 0)
            {
                viewModel = null;
                return false;
            }

            return this.Dictionary.TryGetValue(id, out viewModel);
        }
        #endregion

        #region Methods Overridden
        /// <summary>
        /// When implemented in a derived class, extracts the key from the specified element.
        /// </summary>
        /// <param name="item">The element from which to extract the key.</param>
        /// <returns>The key for the specified element.</returns>
        protected override string GetKeyForItem(NodeViewModel item)
        {
            // The id is the key, so it must not change while the node is in the collection or
            // lookups by id break.
            return item.Id;
        }
        #endregion
    }
}
