namespace Alrinor.Sprout.Data.Ascii.Export
{
    /// <summary>
    /// The names under which the ASCII export is known.
    /// </summary>
    internal static class ApplicationNames
    {
        /// <summary>
        /// The name of the ASCII data connector.
        /// </summary>
        public const string ProductWorkspaceTitle = "Ascii";
    }
}
