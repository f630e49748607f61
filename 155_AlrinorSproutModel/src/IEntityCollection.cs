using System.Collections.Generic;

namespace Alrinor.Sprout.Model
{
    /// <summary>
    /// Collection of entities that can be looked up by their id.
    /// </summary>
    /// <typeparam name="TValue">The type of the entities.</typeparam>
    public interface IEntityCollection<TValue> : ICollection<TValue> where TValue : class,IEntity
    {
        /// <summary>
        /// Contains the specified id.
        /// </summary>
        /// <param name="id">The id.</param>
        bool Contains(string id);

        /// <summary>
        /// Finds the specified id.
        /// </summary>
        /// <param name="id">The id.</param>
        TValue Find(string id);

        /// <summary>
        /// Finds the many.
        /// </summary>
        /// <param name="ids">The ids.</param>
        IList<TValue> FindMany(ISet<string> ids);
        
        /// <summary>
        /// Refreshes the specified refdatalist with the entities.
        /// </summary>
        /// <param name="newEntities">The new entities.</param>
        /// <param name="modifiedEntities">The modified entities.</param>
        /// <param name="removedEntities">The removed entities.</param>
        void Refresh(IEnumerable<TValue> newEntities, IEnumerable<TValue> modifiedEntities, IEnumerable<TValue> removedEntities);

        /// <summary>
        /// Removes the entity specified by the given Id.
        /// </summary>
        /// <param name="id">The Id.</param>
        bool Remove(string id);
    }
}
