/*
 * Batches changes to a NodeViewModelList and applies them all at once on Dispose. Added and
 * removed items are buffered in chunked collections; Dispose first clears the list if Clear was
 * called, otherwise removes the buffered items, then appends the buffered additions. After
 * disposal every method except Dispose throws.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows
{
    public sealed class NodeViewModelListAppender : IDisposable
    {
        [NotNull]
        private readonly ChunkedCollection<NodeViewModel> itemsToAdd;

        [NotNull]
        private readonly ChunkedCollection<NodeViewModel> itemsToRemove;

        [NotNull]
        private readonly NodeViewModelList nodeViewModelList;

        /// <summary>
        /// Once set, later Remove and RemoveRange calls are ignored, since the whole list will be
        /// cleared.
        /// </summary>
        private bool clear;

        private bool disposed;

        public NodeViewModelListAppender([NotNull] NodeViewModelList nodeViewModelList)
        {
            this.itemsToAdd = new ChunkedCollection<NodeViewModel>();
            this.itemsToRemove = new ChunkedCollection<NodeViewModel>();

            if (nodeViewModelList == null)
            {
                throw new ArgumentNullException("nodeViewModelList");
            }

            this.nodeViewModelList = nodeViewModelList;
        }

        public void Add([NotNull] NodeViewModel item)
        {
            this.ThrowIfDisposed();

            this.itemsToAdd.Add(item);
        }

        public void AddRange([CanBeNull] IEnumerable<NodeViewModel> items)
        {
            this.ThrowIfDisposed();

            if (items != null)
            {
                this.itemsToAdd.AddRange(items);
            }
        }

        /// <summary>
        /// Discards earlier pending adds but keeps later ones. Example: Add A, Clear, Add B, Remove
        /// C leaves the list holding only B after Dispose.
        /// </summary>
        public void Clear()
        {
            this.ThrowIfDisposed();

            this.clear = true;
            this.itemsToAdd.Clear();
        }

        public void Dispose()
        {
            if (this.disposed == false)
            {
                // Clearing replaces removal; if the list is already empty, the else branch applies
                // any removals buffered before Clear.
                if (this.clear && this.nodeViewModelList.Count > 0)
                {
                    this.nodeViewModelList.Clear();
                }
                else if (this.itemsToRemove.Count > 0)
                {
                    this.nodeViewModelList.RemoveRange(this.itemsToRemove);
                }

                // Additions come last, so an item removed and re-added in the same batch ends up
                // in the list.
                if (this.itemsToAdd.Count > 0)
                {
                    this.nodeViewModelList.AddRange(this.itemsToAdd);
                }

                // Calling Dispose again does nothing.
                this.disposed = true;
            }
        }

        public void Remove([NotNull] NodeViewModel item)
        {
            this.ThrowIfDisposed();

            if (this.clear == false)
            {
                this.itemsToRemove.Add(item);
            }
        }

        public void RemoveRange([CanBeNull] IEnumerable<NodeViewModel> items)
        {
            this.ThrowIfDisposed();

            if (items != null && this.clear == false)
            {
                this.itemsToRemove.AddRange(items);
            }
        }

        private void ThrowIfDisposed()
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException(this.GetType().ToString());
            }
        }
    }
}
