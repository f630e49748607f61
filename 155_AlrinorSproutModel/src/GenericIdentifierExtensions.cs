namespace Alrinor.Sprout.Model
{
    /// <summary>
    /// What identifies a metadata provider among others of its kind.
    /// </summary>
    public static class GenericIdentifierExtensions
    {
        /// <summary>
        /// The Id of an identifiable provider that has one; otherwise the provider itself, so that
        /// transient entities and other providers fall back to their own equality.
        /// </summary>
        public static object GenericIdentifier(this IMetadataProvider metadataProvider)
        {
            return metadataProvider is Identifyable identifyable && identifyable.Id != null
                ? (object)identifyable.Id
                : metadataProvider;
        }
    }
}
