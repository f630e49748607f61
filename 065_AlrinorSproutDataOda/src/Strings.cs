/*
 * Supplies fixed English texts, format patterns and names as static properties for the drawing and
 * line-type code.
 */
namespace Alrinor.Sprout.Data.Oda
{
    /// <summary>
    /// Texts of the drawing and line-type imports and exports.
    /// </summary>
    internal static class Strings
    {
        internal static string DwgFileImportName => "AutoCAD Drawing";

        internal static string LinFileImportName => "AutoCAD Linetype";

        internal static string DefaultLayerName => "0";

        internal static string FileName => "File name";

        internal static string FileSize => "File size";

        internal static string LastModified => "Last modified";

        internal static string FileVersion => "File version";

        internal static string InsUnit => "Insertion unit";

        /// <summary>
        /// Ends with a space, so the file name can be appended directly.
        /// </summary>
        internal static string ImportingFileMessage => "Importing file ";

        /// <summary>
        /// Ends with a colon and a space, so the error text can follow directly.
        /// </summary>
        internal static string FileLoadError => "The file could not be loaded: ";

        /// <summary>
        /// {0} is filled with the block name and {1} with its reference status.
        /// </summary>
        internal static string FileLoadErrorMissingBlock => "Block {0} is missing (reference status {1}).";

        internal static string NoSuitableShapeOrPatternFileFound => "No suitable shape or pattern file found for {0}.";

        internal static string InvalidLineType => "Invalid line type {0} ({1}: {2}).";

        /// <summary>
        /// The registered application name written with exported data.
        /// </summary>
        internal static string FileExportRegisteredApp => "ALRINOR_SPROUT";

        internal static string BlockAttributeTransformation_ScaleReset => "The attribute scale of point {0} was reset.";

        internal static string FileExportLineTypeContinuous => "Continuous";

        internal static string FileExportTextId => "Standard";

        /// <summary>
        /// {0} takes the entity type that has no write method.
        /// </summary>
        internal static string ODA_NO_WRITE_METHOD_IMPLEMENTED_FOR_ENTITY_TYPE => "No write method for entity type {0}.";
    }
}
