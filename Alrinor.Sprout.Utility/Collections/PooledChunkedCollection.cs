/*
 * Stores items in arrays of chunkSize, 1024 by default, with item i at chunk i / chunkSize, slot i
 * % chunkSize. Clear only resets count, so later Adds write over the old slots without allocating,
 * while Dispose drops the chunks themselves. CopyTo and ToArray move whole chunks through the
 * virtual Copy. The indexer, IndexOf, Remove and ProcessBuffers work item by item through the same
 * addressing.
 */
namespace Alrinor.Sprout.Utility.Collections
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// A growing collection that keeps its items in fixed-size chunks; Clear keeps the chunks for
    /// reuse, and ToArray copies whole chunks through <see cref="Copy"/>, which a subclass may
    /// replace with a faster copy.
    /// </summary>
    [Serializable]
    public abstract class PooledChunkedCollection<T> : ICollection<T>, IReadOnlyCollection<T>, IDisposable
    {
        private const int DefaultChunkSize = 1024;
        private readonly int chunkSize;
        private readonly List<T[]> chunks = new List<T[]>();
        private int count;

        protected PooledChunkedCollection()
            : this(DefaultChunkSize)
        {
        }

        protected PooledChunkedCollection(int chunkSize)
        {
            if (chunkSize <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(chunkSize));
            }

            this.chunkSize = chunkSize;
        }

        protected PooledChunkedCollection(IEnumerable<T> enumerable)
            : this(DefaultChunkSize, enumerable)
        {
        }

        protected PooledChunkedCollection(int chunkSize, IEnumerable<T> enumerable)
            : this(chunkSize)
        {
            this.AddRange(enumerable);
        }

        public int Count => this.count;

        public bool IsReadOnly => false;

        public T this[int index]
        {
            get
            {
                // Only indexes below count are valid, even where a chunk kept by Clear still holds
                // older items.
                if (index < 0 || index >= this.count)
                {
                    throw new ArgumentOutOfRangeException(nameof(index));
                }

                return this.chunks[index / this.chunkSize][index % this.chunkSize];
            }

            set
            {
                if (index < 0 || index >= this.count)
                {
                    throw new ArgumentOutOfRangeException(nameof(index));
                }

                this.chunks[index / this.chunkSize][index % this.chunkSize] = value;
            }
        }

        public void Add(T item)
        {
            var chunk = this.count / this.chunkSize;
            // A chunk is added only when count has reached the end of every allocated chunk; after
            // Clear, the chunks already present are reused.
            if (chunk == this.chunks.Count)
            {
                this.chunks.Add(new T[this.chunkSize]);
            }

            this.chunks[chunk][this.count % this.chunkSize] = item;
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

        /// <summary>
        /// Empties the collection; the chunks stay allocated for the next items.
        /// </summary>
        public void Clear()
        {
            // Old items stay in the chunks until they are overwritten.
            this.count = 0;
        }

        public bool Contains(T item)
        {
            return this.IndexOf(item) >= 0;
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            // Copies chunk by chunk. With chunkSize 1024 and count 2500, it copies 1024, 1024 and
            // 452 items to offsets 0, 1024 and 2048 past arrayIndex.
            for (int index = 0, chunk = 0; index < this.count; index += this.chunkSize, chunk++)
            {
                this.Copy(this.chunks[chunk], 0, array, arrayIndex + index, System.Math.Min(this.chunkSize, this.count - index));
            }
        }

        /// <summary>
        /// Hands the items on in arrays of at most maxLength items, in order; each call gets a
        /// fresh array and the number of items in it.
        /// </summary>
        public void ProcessBuffers(int maxLength, Action<T[], int> action)
        {
            if (maxLength <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(maxLength));
            }

            // With maxLength 3 and five items, action receives a 3-item array and then a 2-item
            // array; length always equals the array's Length.
            for (var start = 0; start < this.count; start += maxLength)
            {
                var length = System.Math.Min(maxLength, this.count - start);
                var buffer = new T[length];
                for (var i = 0; i < length; i++)
                {
                    buffer[i] = this[start + i];
                }

                action(buffer, length);
            }
        }

        /// <summary>
        /// Releases the chunks.
        /// </summary>
        public void Dispose()
        {
            // Unlike Clear, this releases the chunks, so the next Add allocates again.
            this.chunks.Clear();
            this.count = 0;
        }

        public T[] ToArray()
        {
            // The array is sized to count, so an empty collection gives an empty array and Copy is
            // never called.
            var result = new T[this.count];
            this.CopyTo(result, 0);
            return result;
        }

        /// <summary>
        /// Removes the first equal item; the items after it move up by one.
        /// </summary>
        public bool Remove(T item)
        {
            var index = this.IndexOf(item);
            if (index < 0)
            {
                return false;
            }

            // Shifts each later item down one slot, crossing chunk borders through the same
            // addressing. The slot at the old last index keeps its value but falls outside count.
            for (var i = index + 1; i < this.count; i++)
            {
                this.chunks[(i - 1) / this.chunkSize][(i - 1) % this.chunkSize] = this[i];
            }

            this.count--;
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

        /// <summary>
        /// This is the only copy that CopyTo and ToArray use. An override gets the same arguments
        /// as Array.Copy and must copy length items.
        /// </summary>
        protected virtual void Copy(T[] sourceArray, int sourceIndex, T[] destinationArray, int destinationIndex, int length)
        {
            Array.Copy(sourceArray, sourceIndex, destinationArray, destinationIndex, length);
        }

        /// <summary>
        /// A linear scan with the default equality of T, returning -1 when the item is absent.
        /// </summary>
        private int IndexOf(T item)
        {
            for (var i = 0; i < this.count; i++)
            {
                if (EqualityComparer<T>.Default.Equals(this[i], item))
                {
                    return i;
                }
            }

            return -1;
        }
    }
}
