using System;

namespace Alrinor.Sprout.Persistence.Cache
{
    /// <summary>
    /// Cache rule contract.
    /// </summary>
    public interface ILookupCacheRule : ICacheRule
    {
        /// <summary>
        /// Gets the value creation flag.
        /// </summary>
        bool IsCreated { get; }

        /// <summary>
        /// Gets the key type of the cache rule if any.
        /// </summary>
        Type KeyType { get; }

        /// <summary>
        /// Gets the value type of the cache rule if any.
        /// </summary>
        Type ValueType { get; }

        /// <summary>
        /// Cache rule value indexer.
        /// </summary>
        object this[object key] { get; }
    }
}
