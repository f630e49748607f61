namespace Alrinor.Sprout.Model.Identifyables
{
    /// <summary>
    /// Identity tests of nodes and view models known only as <see cref="Identifyable"/> against an id or another identifyable
    /// (the wizards and the object inspector use them). They stand in a namespace of their own, imported where they are used:
    /// beside <see cref="MetadataProviderExtensions"/> they would make every call on an object that is both an
    /// <see cref="IMetadataProvider"/> and an <see cref="Identifyable"/> ambiguous.
    /// </summary>
    public static class IdentifyableIdentity
    {
        /// <summary>Both ids are the same non-empty text.</summary>
        public static bool IsIdentical(this Identifyable identifyable, string id)
        {
            return identifyable != null && !string.IsNullOrEmpty(id) && string.Equals(identifyable.Id, id, System.StringComparison.Ordinal);
        }

        /// <summary>The same instance, or both have the same non-empty id.</summary>
        public static bool IsIdentical(this Identifyable identifyable, Identifyable other)
        {
            return ReferenceEquals(identifyable, other) || (other != null && identifyable.IsIdentical(other.Id));
        }
    }
}
