namespace Alrinor.Sprout.Windows.Components.ObjectInspector
{
    using Alrinor.Sprout.Model;

    /// <summary>
    /// The inspector's identity test of nodes (anything <see cref="Identifyable"/>) against an id (tab ids, result ids) or an entity.
    /// </summary>
    internal static class IdentifyableIdentity
    {
        /// <summary>Both ids are the same non-empty text.</summary>
        public static bool IsIdentical(this Identifyable identifyable, string id)
        {
            return identifyable != null && !string.IsNullOrEmpty(id) && string.Equals(identifyable.Id, id, System.StringComparison.Ordinal);
        }

        /// <summary>The same instance, or both have the same non-empty id (a node against the entity it shows).</summary>
        public static bool IsIdentical(this Identifyable identifyable, Identifyable other)
        {
            return ReferenceEquals(identifyable, other) || (other != null && identifyable.IsIdentical(other.Id));
        }
    }
}
