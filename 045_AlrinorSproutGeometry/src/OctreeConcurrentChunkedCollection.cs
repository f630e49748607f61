 using System.Collections;
using System.Collections.Generic;
using Alrinor.Sprout.Utility.Collections;

namespace Alrinor.Sprout.Geometry
{
    /// <summary>
    /// Abstract <see cref="IEnumerable{T}" /> representing all items to be inserted into the octree.
    /// </summary>
    /// <typeparam name="T">The type of the item stored within the collection.</typeparam>
    internal sealed class OctreeConcurrentChunkedCollection<T> : IEnumerable<T>
    {
        /// <summary>
        /// Adds are expected from several threads, while enumeration is expected only after adding
        /// has stopped.
        /// </summary>
        private readonly ChunkedCollection<T> inner;
        private readonly object syncRoot;

        public OctreeConcurrentChunkedCollection()
        {
            this.inner = new ChunkedCollection<T>();
            // A private lock object, so no outside code can hold this collection's lock.
            this.syncRoot = new object();
        }

        /// <summary>
        /// Gets the number of items within the collection.
        /// </summary>
        public int Count { get { lock (this.syncRoot) return this.inner.Count; } }

        /// <summary>
        /// Adds the specified item to the collection.
        /// </summary>
        /// <param name="item">The item to add to the collection</param>
        public void Add(T item)
        {
            // The lock serializes concurrent adds into the chunked store, which takes no lock of
            // its own here.
            lock (this.syncRoot)
                this.inner.Add(item);
        }

        /// <summary>
        /// Gets the enumerator of the collection.
        /// </summary>
        /// <returns>The <see cref="IEnumerator{T}" /> instance used to enumerate through the collection.</returns>
        public IEnumerator<T> GetEnumerator()
            => this.inner.GetEnumerator();

        /// <summary>
        /// Specifies the connection to the standard <see cref="IEnumerable" /> interface.
        /// </summary>
        /// <returns>The <see cref="IEnumerator" /> instance used to enumerate through the collection.</returns>
        IEnumerator IEnumerable.GetEnumerator()
            => this.GetEnumerator();
    }
}
