namespace Alrinor.Sprout.Model
{
    /// <summary>
    /// Identity tests of an entity against an object known only as <see cref="Identifyable"/>.
    /// </summary>
    public static class IdentifyableExtensions
    {
        /// <summary>
        /// The same instance, or both have the same non-empty id.
        /// </summary>
        public static bool IsIdentical(this IEntity entity, Identifyable other)
        {
            return ReferenceEquals(entity, other) || (other != null && entity.IsIdentical(other.Id));
        }
    }
}
