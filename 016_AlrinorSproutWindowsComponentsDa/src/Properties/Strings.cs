namespace Alrinor.Sprout.Windows.Components.Data.Properties
{
    /// <summary>
    /// Fixed names of this assembly that are no user texts.
    /// </summary>
    internal static class Strings
    {
        /// <summary>
        /// The child cache of the user file-system cache that keeps the importers' check-file results.
        /// </summary>
        internal const string ImportExportCheckFileResultCacheID = "ImportExportCheckFileResult";
    }
}
