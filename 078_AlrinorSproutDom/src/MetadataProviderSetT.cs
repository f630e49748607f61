/*
 * Provides a serializable hash set of metadata providers and an equality comparer that matches
 * providers by their GenericIdentifier value, exposed as one shared, lazily built instance.
 */
namespace Alrinor.Sprout.Dom
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.ExceptionServices;

    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Model;

    [Serializable]
    public sealed class MetadataProviderSet<T> : HashSet<T>
        where T : IMetadataProvider
    {
    }

    [Serializable]
    public sealed class MetadataProviderIdComparer<T> : IEqualityComparer<T> where T : IMetadataProvider
    {
        [NonSerialized]
        private static readonly Lazy<MetadataProviderIdComparer<T>> InstanceFactory =
            new Lazy<MetadataProviderIdComparer<T>>(() => new MetadataProviderIdComparer<T>());

        /// <summary>
        /// Lazy with its default thread safety builds the comparer once, on first read, even under
        /// concurrent access.
        /// </summary>
        public static MetadataProviderIdComparer<T> Instance => InstanceFactory.Value;

        public bool Equals(T x, T y)
        {
            return x.GenericIdentifier().Equals(y.GenericIdentifier());
        }

        /// <summary>
        /// Hashes the same identifier that Equals compares, so hash codes stay consistent with
        /// equality.
        /// </summary>
        public int GetHashCode(T obj)
        {
            return obj.GenericIdentifier().GetHashCode();
        }
    }
}
