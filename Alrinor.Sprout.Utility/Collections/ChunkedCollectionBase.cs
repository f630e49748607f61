/*
 * Stores items in a list of arrays of chunkSize each and addresses item i as chunk i / chunkSize,
 * slot i % chunkSize. Add allocates a new chunk only when count reaches the end of the last one.
 * Clear drops the chunks, and Remove copies every item out and adds the rest back.
 */
namespace Alrinor.Sprout.Utility.Collections
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// A growing collection that keeps its items in fixed-size chunks instead of one large array,
    /// so that adding never copies the items already held.
    /// </summary>
    [Serializable]
    public abstract class ChunkedCollectionBase<T> : ICollection<T>, IReadOnlyCollection<T>
    {
        private readonly int chunkSize;
        private readonly List<T[]> chunks = new List<T[]>();
        private int count;

        protected ChunkedCollectionBase(int chunkSize)
        {
            if (chunkSize <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(chunkSize));
            }

            this.chunkSize = chunkSize;
        }

        public int Count => this.count;

        public bool IsReadOnly => false;

        public void Add(T item)
        {
            var index = this.count % this.chunkSize;
            // A new chunk is needed only at a chunk boundary where no chunk exists yet. With
            // chunkSize 4 and count 8, index is 0 and 8 / 4 equals 2, which equals chunks.Count,
            // so a third chunk is added.
            if (index == 0 && this.count / this.chunkSize == this.chunks.Count)
            {
                this.chunks.Add(new T[this.chunkSize]);
            }

            this.chunks[this.count / this.chunkSize][index] = item;
            this.count++;
        }

        public void AddRange(IEnumerable<T> items)
        {
            if (items == null)
            {
                throw new ArgumentNullException(nameof(items));
            }

            foreach (var item in items)
            {
                this.Add(item);
            }
        }

        public void Clear()
        {
            // Dropping the chunks rather than only the count means the next Add allocates again,
            // starting from chunk 0.
            this.chunks.Clear();
            this.count = 0;
        }

        public bool Contains(T item)
        {
            // A linear scan over the enumerator using the default equality of T.
            return this.Any(other => EqualityComparer<T>.Default.Equals(other, item));
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            foreach (var item in this)
            {
                array[arrayIndex++] = item;
            }
        }

        /// <summary>
        /// Removes the first equal item; the items after it move up by one.
        /// </summary>
        public bool Remove(T item)
        {
            // Copies all items into a list, removes the first match, then rebuilds the chunks from
            // scratch, so the cost grows with Count.
            var items = this.ToList();
            var index = items.FindIndex(other => EqualityComparer<T>.Default.Equals(other, item));
            if (index < 0)
            {
                return false;
            }

            items.RemoveAt(index);
            this.Clear();
            this.AddRange(items);
            return true;
        }

        public IEnumerator<T> GetEnumerator()
        {
            for (var i = 0; i < this.count; i++)
            {
                yield return this.chunks[i / this.chunkSize][i % this.chunkSize];
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
