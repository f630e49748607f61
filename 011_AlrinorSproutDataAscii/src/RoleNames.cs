namespace Alrinor.Sprout.Data.Ascii
{
    /// <summary>
    /// The type whose assembly resources hold the display names of the export columns; a column without one is
    /// headed by its own name.
    /// </summary>
    internal static class RoleNames
    {
    }
}
