namespace Alrinor.Sprout.Data.ShapeFile
{
    /// <summary>
    /// Keys and values of the file details that the import preview shows.
    /// </summary>
    internal static class ImportConstants
    {
        internal const string DataTypeString = "Data Type";
        internal const string FileNameString = "Name";
        internal const string FileSizeString = "Size";
        internal const string Geodetic = "Geodetic";
        internal const string LastUpdateString = "Last Update";
        internal const string Metric = "Metric";
        internal const string ShapeTypeString = "Shape Type";
    }
}
