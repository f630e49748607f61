namespace Alrinor.Sprout.Data.ShapeFile
{
    /// <summary>
    /// Fixed texts of the shapefile import.
    /// </summary>
    internal static class Messages
    {
        /// <summary>
        /// Stands between the file name and the number in the id of an imported feature.
        /// </summary>
        internal const string FeatureIdDivider = "_";
    }
}
