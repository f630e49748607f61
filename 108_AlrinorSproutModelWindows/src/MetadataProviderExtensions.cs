namespace Alrinor.Sprout.Model.Windows
{
    /// <summary>
    /// Provides a list of extension methods for <see cref="IMetadataProvider"/>.
    /// </summary>
    public static class MetadataProviderExtensions
    {
        /// <summary>
        /// Gets the boxed object behing the passed <paramref name="metadataProvider"/>.
        /// </summary>
        /// <param name="metadataProvider">The meta data provider instance to get the <see cref="IDomainObject"/> from.</param>
        /// <returns>
        /// Returns a <see cref="IDomainObject"/> behind the passed <paramref name="metadataProvider"/> if it is an <see cref="ISproutDomainViewModel"/>.
        /// Otherwise it returns <see langword="null" />.
        /// </returns>
        public static IDomainObject BoxedObject(this IMetadataProvider metadataProvider)
        {
            // Null for a null provider or for any provider that is not a domain view model, never
            // an exception.
            return (metadataProvider as ISproutDomainViewModel)?.BoxedObject;
        }

        /// <summary>
        /// Gets the boxed domain object the passed <paramref name="metadataProvider"/> if type <typeparamref name="T"/>.
        /// </summary>
        /// <typeparam name="T">The type of object to get.</typeparam>
        /// <param name="metadataProvider">The meta data provider instance to get the <see cref="IDomainObject"/> from.</param>
        /// <returns>Returns a <see cref="IDomainObject"/> behind the passed <paramref name="metadataProvider"/> if it is an <see cref="ISproutDomainViewModel"/> and the type matches.
        /// If not it returns <see langword="null" />.</returns>
        public static T BoxedObject<T>(this IMetadataProvider metadataProvider)
            where T : class, IMetadataProvider
        {
            // Also null when the boxed object exists but is not of type T, so null does not tell
            // which case occurred.
            return (metadataProvider as ISproutDomainViewModel)?.BoxedObject as T;
        }
    }
}
