namespace Alrinor.Sprout.Model
{
    /// <summary>
    /// Writable clones of domain objects typed as the object they were made from.
    /// </summary>
    public static class DomainObjectCloneExtensions
    {
        /// <summary>
        /// A writable clone of <paramref name="domainObject"/> (IDomainObject.CreateWritableClone), as <typeparamref name="T"/>.
        /// </summary>
        public static T CreateWritableClone<T>(this T domainObject) where T : IDomainObject
        {
            return (T)domainObject.CreateWritableClone();
        }
    }
}
