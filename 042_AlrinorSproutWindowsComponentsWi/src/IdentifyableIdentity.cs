namespace Alrinor.Sprout.Windows.Components.Wizards
{
    using Alrinor.Sprout.Model;

    /// <summary>
    /// The wizards' identity tests of nodes and view models (anything <see cref="Identifyable"/>) against an id or another identifyable.
    /// </summary>
    internal static class IdentifyableIdentity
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
