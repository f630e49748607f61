using System;
using System.Collections.Generic;

namespace Alrinor.Sprout.Model.Cache
{
    /// =================================== CLASS DOCUMENT ===================================
    /// <summary>
    /// Interface for collecitons of a specific <see cref="System.Type" />
    /// </summary>
    public interface ICollectionCacheRule : ICacheRule
    {
        /// <summary>
        /// Gets the values.
        /// </summary>
        /// <value>
        /// The values.
        /// </value>
        IEnumerable<IEntity> Entities { get; }


        /// <summary>
        /// Gets a value indicating whether this instance is derived.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is derived; otherwise, <c>false</c>.
        /// </value>
        bool IsDerived { get; }

        /// <summary>
        /// Gets the type of the content.
        /// </summary>
        /// <value>
        /// The type of the content.
        /// </value>
        Type ValueType { get; }

        /// <summary>
        /// Determines whether the specified id contains the key.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>
        ///   <c>true</c> if the specified id contains key; otherwise, <c>false</c>.
        /// </returns>
        bool Contains(string id);

        /// <summary>
        /// Finds the specified key.
        /// </summary>
        /// <param name="id">The id.</param>
        IEntity Find(string id);

        /// <summary>
        /// Refreshes the specified cache with the entities.
        /// </summary>
        /// <param name="newEntities">The new entities.</param>
        /// <param name="modifiedEntities">The modified entities.</param>
        /// <param name="removedEntities">The removed entities.</param>
        void Refresh(IEnumerable<IEntity> newEntities, IEnumerable<IEntity> modifiedEntities, IEnumerable<IEntity> removedEntities);
    }

    /// =================================== CLASS DOCUMENT ===================================
    /// <summary>
    /// Generic dictionary like cache for refdata objects.
    /// </summary>
    /// <typeparam name="TValue">The type of the value.</typeparam>
    public interface ICollectionCacheRule<TValue> : ICollection<TValue>, IEnumerable<TValue>
    {
        /// <summary>
        /// Gets a value indicating whether this instance has been created.
        /// </summary>
        /// <value>
        /// 	If true, this instance has been created.
        /// </value>
        bool IsCreated { get; }

        /// <summary>
        /// Determines whether the specified id contains the key.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>
        ///   <c>true</c> if the specified id contains key; otherwise, <c>false</c>.
        /// </returns>
        bool Contains(string id);

        /// <summary>
        /// Finds the specified key.
        /// </summary>
        /// <param name="id">The id.</param>
        TValue Find(string id);

        /// <summary>
        /// Finds the many.
        /// </summary>
        /// <param name="ids">The ids.</param>
        IList<TValue> FindMany(ISet<string> ids);
    }
}
