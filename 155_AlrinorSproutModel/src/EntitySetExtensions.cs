using System.Collections.Generic;

namespace Alrinor.Sprout.Model
{
    /// <summary>
    /// Helpers called on entity sets.
    /// </summary>
    public static class EntitySetExtensions
    {
        /// <summary>
        /// Puts the entity in place of the member with its Id; returns false (and adds nothing)
        /// when the set has no such member.
        /// </summary>
        public static bool Replace<T>(this EntitySet<T> set, T entity) where T : class, IMetadataProvider
        {
            if (!set.Remove(entity))
            {
                return false;
            }

            set.Add(entity);
            return true;
        }

        /// <summary>
        /// Puts each entity in place of the member with its Id; entities with no such member are not added.
        /// </summary>
        public static void ReplaceRange<T>(this EntitySet<T> set, IEnumerable<T> entities) where T : class, IMetadataProvider
        {
            foreach (var entity in entities)
            {
                set.Replace(entity);
            }
        }

        /// <summary>
        /// Puts each value in place of the entry with its key; values with no such entry are not added.
        /// </summary>
        public static void ReplaceRange<T>(this EntityDictionary<T> dictionary, EntityDictionary<T> values) where T : class, IMetadataProvider
        {
            foreach (var entry in values)
            {
                if (dictionary.ContainsKey(entry.Key))
                {
                    dictionary[entry.Key] = entry.Value;
                }
            }
        }

        /// <summary>
        /// Puts each entity in place of the member with its Id, or adds it when the set has none.
        /// </summary>
        public static void AddOrUpdateRange<T>(this EntitySet<T> set, IEnumerable<T> entities) where T : class, IMetadataProvider
        {
            foreach (var entity in entities)
            {
                set.Remove(entity);
                set.Add(entity);
            }
        }
    }
}
