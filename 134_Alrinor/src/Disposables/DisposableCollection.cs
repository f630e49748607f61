/*
 * Owns a linked list of arbitrary objects. When disposed, it calls Dispose on each entry that
 * implements IDisposable, in list order; other entries are ignored and the list is left unchanged.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Disposables {
    internal class DisposableCollection : IDisposable {
        internal readonly LinkedList<object> Items
            = new LinkedList<object>()
        ;

        public DisposableCollection() {
        }

        /// <summary>
        /// Walks Items from first to last. An exception from one item's Dispose ends the walk, so
        /// the items after it are not disposed.
        /// </summary>
        private void DisposeItems()
        {
            IDisposable value;
            LinkedList<object>.Enumerator enumerator = Items.GetEnumerator();
            if (enumerator.MoveNext())
            {
                do
                {
                    value = enumerator.Current as IDisposable;
                    if (value != null)
                    {
                        value.Dispose();
                    }
                }
                while (enumerator.MoveNext());
            }
        }

        protected virtual void Dispose(
            [MarshalAs(UnmanagedType.U1)]
            bool disposing
        ) {
            if (disposing) {
                DisposeItems();
            }
        }

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public class CollectionTokenA {
            public CollectionTokenA() {
            }
        }

        public class CollectionTokenB {
            public CollectionTokenB() {
            }
        }
    }
}
