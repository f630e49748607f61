 using System.Collections;
using System.Collections.Generic;

namespace Alrinor.Sprout.Geometry
{
    /// <summary>
    /// Adapter class encapsulating the <see cref="List{T}" /> class giving thread safe access to specific member functions.
    /// </summary>
    /// <typeparam name="T">The type of the item stored within the collection.</typeparam>
    internal sealed class OctreeConcurrentCollection<T> : IEnumerable<T>
    {
        /// <summary>
        /// All access to this list is meant to go through syncRoot, but Inner and GetEnumerator
        /// hand it out without the lock.
        /// </summary>
        private readonly List<T> inner;
        private readonly object syncRoot;

        public OctreeConcurrentCollection()
        {
            this.inner = new List<T>();
            // A private lock object, so outside code cannot take the same lock and block Add or
            // Count.
            this.syncRoot = new object();
        }

        /// <summary>
        /// Gets the number of items within the collection.
        /// </summary>
        public int Count { get { lock (this.syncRoot) return this.inner.Count; } }

        /// <summary>
        /// Gets the encapsulated collection.
        /// </summary>
        public List<T> Inner { get { return this.inner; } }

        /// <summary>
        /// Adds the specified item to the collection.
        /// </summary>
        /// <param name="item">The item to add to the collection</param>
        public void Add(T item)
        {
            // Only Add and Count hold the lock; concurrent adds are serialized but reads beside
            // them are not.
            lock (this.syncRoot)
                this.inner.Add(item);
        }

        /// <summary>
        /// Gets the enumerator of the collection.
        /// </summary>
        /// <returns>The <see cref="IEnumerator{T}" /> instance used to enumerate through the collection.</returns>
        public IEnumerator<T> GetEnumerator()
        {
            // The enumerator is returned without the lock, so a List enumerator throws if Add runs
            // while enumerating.
            return this.inner.GetEnumerator();
        }

        /// <summary>
        /// Specifies the connection to the standard <see cref="IEnumerable" /> interface.
        /// </summary>
        /// <returns>The <see cref="IEnumerator" /> instance used to enumerate through the collection.</returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
