/*
 * Hash set of metadata providers whose equality is decided by an ID comparer given at
 * construction, so adding an item that compares equal to one already present leaves the set
 * unchanged.
 */
namespace Alrinor.Sprout.Model
{
    using System.Collections.Generic;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;

    /// <summary>
    /// <see cref="HashSet{T}"/> specialization for metadata items that are considered equal
    /// if they have equal IDs.
    /// </summary>
    /// <typeparam name="T">Type of metadata items.</typeparam>
    [Serializable]
    public sealed class MetadataProviderSet<T> : HashSet<T>
        where T : class, IMetadataProvider
    {
        public MetadataProviderSet()
            : base(new MetadataProviderIdComparer<T>())
        {
        }

        public MetadataProviderSet(IEnumerable<T> other)
            : base(other, new MetadataProviderIdComparer<T>())
        {
        }

        /// <summary>
        /// A capacity of zero or less, for example -1, falls back to an initial size of 67. The
        /// items are then merged in with UnionWith, so entries that compare equal collapse to one.
        /// </summary>
        public MetadataProviderSet(
            int capacity,
            IEnumerable<T> other)
            : base(capacity > 0 ? capacity : 67, new MetadataProviderIdComparer<T>())
        {
            // This check runs only after the base set has been built, but it still comes before
            // any item is read.
            if (other == null)
            {
                throw new ArgumentNullException(nameof(other));
            }

            this.UnionWith(other);
        }

        [ExcludeFromCodeCoverage]
        private MetadataProviderSet(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
