namespace Alrinor.Sprout.Windows.Components.Wizards
{
    /// <summary>
    /// Stands in for the obfuscator's hidden-string lookup (a text read by its number) that the ground control points statistics
    /// call; the table is not in the repository and nothing is decoded: every number yields the empty string.
    /// </summary>
    internal static class HiddenStringExtensions
    {
        internal static string ToSproutResourceString(this int id)
        {
            return string.Empty;
        }
    }
}
