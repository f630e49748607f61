namespace Alrinor.Sprout.Extensions
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Splitting a sequence into chunks.
    /// </summary>
    public static partial class EnumerableExtensions
    {
        /// <summary>
        /// The items in order, in chunks of partitionSize items; only the last chunk may be
        /// smaller. The source is read as the chunks are read.
        /// </summary>
        public static IEnumerable<List<T>> PartitionGrow<T>(this IEnumerable<T> source, int partitionSize)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            if (partitionSize < 1)
            {
                throw new ArgumentOutOfRangeException(nameof(partitionSize));
            }

            return PartitionIterator(source, partitionSize);
        }

        private static IEnumerable<List<T>> PartitionIterator<T>(IEnumerable<T> source, int partitionSize)
        {
            var chunk = new List<T>(partitionSize);
            foreach (var item in source)
            {
                chunk.Add(item);
                if (chunk.Count == partitionSize)
                {
                    yield return chunk;
                    chunk = new List<T>(partitionSize);
                }
            }

            if (chunk.Count != 0)
            {
                yield return chunk;
            }
        }
    }
}
