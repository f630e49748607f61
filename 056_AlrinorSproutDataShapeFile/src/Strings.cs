/*
 * Holds string constants in small static classes across two namespaces. Some are parameter names
 * for argument checks, such as "binaryReader" and "binaryWriter". Others are full sentences for
 * out-of-range parts and unsupported coordinate systems.
 */
namespace Alrinor.Sprout.Data.ShapeFile
{
    /// <summary>
    /// Texts of the argument checks in the geometry readers.
    /// </summary>
    internal static class Strings
    {
        /// <summary>
        /// The value is the parameter name itself rather than a sentence, so it fits the paramName
        /// argument of an argument exception.
        /// </summary>
        internal const string binaryReaderIsNull = "binaryReader";
        internal const string shapeFile = "shapeFile";
        internal const string checkFieldName = "";
    }

    internal static class ExceptionMessages
    {
        /// <summary>
        /// This is a full sentence, so it goes in the message argument; PartParameter supplies the
        /// matching parameter name.
        /// </summary>
        internal const string InvalidPartNumber = "The part number is out of range.";
        internal const string PartParameter = "part";
        internal const string InvalidCoordinateSystem = "The coordinate system of the shapefile is neither a grid nor an ellipsoidal system.";
    }
}

namespace Alrinor.Sprout.Data.ShapeFile.Records
{
    internal static class LocalizableStrings
    {
        internal const string CollectionPartIndexOutOfRange = "The part index is out of range.";
    }

    internal static class Resources
    {
        internal static class Error
        {
            /// <summary>
            /// This is also a bare parameter name, despite the "CannotBeNull" in its name.
            /// </summary>
            internal const string BinaryReaderCannotBeNull = "binaryReader";
            internal const string BinaryWriterCannotBeNull = "binaryWriter";
        }
    }
}
