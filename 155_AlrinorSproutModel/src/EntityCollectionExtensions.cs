using System.Collections.Generic;

namespace Alrinor.Sprout.Model
{
    public static class EntityCollectionExtensions
    {
        /// <summary>A read-only entity collection over the entities (nulls dropped, one per id).</summary>
        public static IEntityCollection<TValue> ToEntityCollection<TValue>(this IEnumerable<TValue> entities) where TValue : class, IEntity
        {
            return new EntityCollection<TValue>(entities);
        }
    }
}
