using System.Collections.Generic;
using Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Persistence.Cache
{
    /// <summary>
    /// Cache rule contract.
    /// </summary>
    public interface ICollectionCacheRule<TValue> : ICollection<TValue>
    {
        /// <summary>
        /// Gets the value creation flag.
        /// </summary>
        bool IsCreated { get; }

        /// <summary>
        /// Contains entity with given id
        /// </summary>
        bool Contains(string id);

        /// <summary>
        /// Finds the entity with given id.
        /// </summary>
        TValue Find(string id);

        /// <summary>
        /// Finds a list of entities with given id's.
        /// </summary>
        IList<TValue> FindMany(ISet<string> ids);

        /// <summary>
        /// Removes the entity with given id.
        /// </summary>
        bool Remove(string id);
    }

    /// <summary>
    /// Cache rule contract.
    /// </summary>
    public interface ICollectionCacheRule : ICacheRule
    {
        /// <summary>
        /// This is the non-generic counterpart of ICollectionCacheRule&lt;TValue&gt;, for callers
        /// that know the value type only at run time, through ValueType.
        /// </summary>
        bool IsCreated { get; }
        System.Type ValueType { get; }
        bool Contains(string id);
        IEntity Find(string id);
        bool Remove(string id);
    }
}
