namespace Alrinor.Sprout.Model
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Equality of metadata providers by their generic identifier: the Id for an entity that has
    /// one, otherwise the provider's own equality.
    /// </summary>
    [Serializable]
    public sealed class MetadataProviderIdComparer<T> : IEqualityComparer<T> where T : IMetadataProvider
    {
        [NonSerialized]
        private static readonly Lazy<MetadataProviderIdComparer<T>> InstanceFactory =
            new Lazy<MetadataProviderIdComparer<T>>(() => new MetadataProviderIdComparer<T>());

        public static MetadataProviderIdComparer<T> Instance => InstanceFactory.Value;

        public bool Equals(T x, T y)
        {
            if (ReferenceEquals(x, null) || ReferenceEquals(y, null))
            {
                return ReferenceEquals(x, null) && ReferenceEquals(y, null);
            }

            return x.GenericIdentifier().Equals(y.GenericIdentifier());
        }

        public int GetHashCode(T obj)
        {
            if (ReferenceEquals(obj, null))
            {
                throw new ArgumentNullException(nameof(obj));
            }

            return obj.GenericIdentifier().GetHashCode();
        }
    }
}
