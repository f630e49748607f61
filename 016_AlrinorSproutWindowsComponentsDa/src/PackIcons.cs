namespace Alrinor.Sprout.Windows.Components.Data
{
    /// <summary>
    /// Image keys of the icons the import/export dialogs switch between (favourite star).
    /// </summary>
    internal static class PackIcons
    {
        public const string StarKey = "Star";

        public const string StarOutlineKey = "StarOutline";
    }

    /// <summary>
    /// Literal names used in argument checks.
    /// </summary>
    internal static class LiteralKeys
    {
        public const string STORAGE = "storage";
    }
}
