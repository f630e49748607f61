namespace Alrinor.Sprout.Utility.Collections
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// A hash set whose members lock the set, so several threads can add and remove at once;
    /// enumeration walks a snapshot.
    /// </summary>
    public sealed class SyncedHashSet<T> : IEnumerable<T>
    {
        private readonly HashSet<T> items = new HashSet<T>();

        public int Count
        {
            get { lock (this.items) return this.items.Count; }
        }

        public bool Add(T item)
        {
            lock (this.items) return this.items.Add(item);
        }

        public bool Contains(T item)
        {
            lock (this.items) return this.items.Contains(item);
        }

        public bool Remove(T item)
        {
            lock (this.items) return this.items.Remove(item);
        }

        public IEnumerator<T> GetEnumerator()
        {
            lock (this.items) return this.items.ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() => this.GetEnumerator();
    }
}
