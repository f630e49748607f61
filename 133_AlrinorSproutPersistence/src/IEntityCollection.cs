using System.Collections.Generic;
using Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Persistence
{
    /// <summary>
    /// A collection of entities that can also be addressed by their string id, alongside the usual
    /// ICollection members.
    /// </summary>
    public interface IEntityCollection<TValue> : ICollection<TValue>
        where TValue : class, IEntity
    {
        /// <summary>
        ///     Determines whether the IEntityCollection contains an entity with the specified id.
        /// </summary>
        /// <param name="id">The id of the entiity to locate in the IEntityCollection.</param>
        /// <returns>true if the IEntityCollection contains an element with the specified id; otherwise, false.</returns>
        bool Contains(string id);

        /// <summary>
        ///     Gets the entity with the specified id.
        /// </summary>
        /// <param name="id">The id of the entity to get.</param>
        /// <returns>The entity from the IEntityCollection with the specified id.</returns>
        TValue Find(string id);

        /// <summary>
        /// The ids come as a set, so the same id cannot be requested twice in one call.
        /// </summary>
        IList<TValue> FindMany(ISet<string> ids);

        /// <summary>
        ///     Removes the entity with the specified id from the IEntityCollection.
        /// </summary>
        /// <param name="id">The id of the entity to remove.</param>
        /// <returns>
        ///     true if the IEntityCollection contained an element with the specified id; otherwise, false.  This method also
        ///     returns false if item was not found in the IEntityCollection.
        /// </returns>
        bool Remove(string id);
    }
}
