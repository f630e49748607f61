namespace Alrinor.Sprout.Model.Windows
{
    using Alrinor.Sprout.Utility.Comparer;
    
    /// <summary>
    /// Provides static factory methods to create boxing and unboxing context instances.
    /// </summary>
    public static class BoxingContextFactory
    {
        /// <summary>
        /// Creates a new default instance of the <see cref="BoxingContext"/> class.
        /// </summary>
        /// <returns>
        /// A new default instance of the <see cref="BoxingContext"/> class.
        /// </returns>
        public static BoxingContext CreateDefault()
        {
            // Identity comparison: two distinct domain object instances always get separate map
            // entries, even if they represent the same entity.
            return new BoxingContext(IdentityComparer<IDomainObject>.Instance, null);
        }

        /// <summary>
        /// Creates the entity aware.
        /// </summary>
        /// <returns>The new instance.</returns>
        public static BoxingContext CreateEntityAware()
        {
            // Uses the entity-aware comparer instead, so the maps may merge distinct instances
            // that this comparer treats as equal.
            return new BoxingContext(EntityAwareEqualityComparer<IDomainObject>.Instance, null);
        }
    }
}
