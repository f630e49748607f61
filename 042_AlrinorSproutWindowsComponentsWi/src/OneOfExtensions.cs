namespace Alrinor.Sprout.Windows.Components.Wizards
{
    using System.Linq;

    /// <summary>
    /// The wizards' membership test of a value among a few candidates (by Equals).
    /// </summary>
    internal static class OneOfExtensions
    {
        public static bool IsOneOf<T>(this T item, params T[] candidates)
        {
            return candidates != null && candidates.Contains(item);
        }
    }
}
