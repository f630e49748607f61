/*
 * DisposableList keeps objects in insertion order and disposes each one that implements
 * IDisposable when the list is disposed. Other objects are skipped. Items stay in the list
 * afterwards, so a second Dispose call reaches them again.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Resources
{
    internal class DisposableList : IDisposable
    {
        internal readonly LinkedList<object> items = new LinkedList<object>();

        private void DisposeItems()
        {
            LinkedList<object>.Enumerator enumerator = items.GetEnumerator();
            // MoveNext is called before the do-while so an empty list exits without touching
            // Current.
            if (!enumerator.MoveNext()) return;
            do
            {
                (enumerator.Current as IDisposable)?.Dispose();
            }
            while (enumerator.MoveNext());

        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Called with false, nothing is disposed.
            if (disposing) DisposeItems();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public class ReservedOne
        {
        }

        public class ReservedTwo
        {
        }
    }
}
