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
    }
}
