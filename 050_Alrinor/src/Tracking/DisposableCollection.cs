/*
 * Gathers arbitrary objects in a linked list and, when disposed, calls Dispose on each item that
 * implements IDisposable, in insertion order.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Tracking
{
    class DisposableCollection: IDisposable
    {
        internal readonly System.Collections.Generic.LinkedList<object> Items = new System.Collections.Generic.LinkedList<object>();

        public DisposableCollection()
        {
        }

        void DisposeItems()
        {
            foreach (var item in Items)
            {
                var disposable = item as IDisposable;
                // Null entries and objects that are not IDisposable fail the as-cast and are
                // skipped.
                if (disposable != null) disposable.Dispose();
            }
        }

        /// <summary>
        /// Items are disposed only when disposing is true, and the list is never cleared.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
        {
            if (disposing)
            {
                DisposeItems();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        public class FirstMarker
        {

        }

        public class SecondMarker
        {

        }
    }
}
