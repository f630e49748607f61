/*
 * Gathers message texts as internal constants. Those holding {0} or {1} are composite format
 * strings, and the rest are complete messages.
 */
namespace Alrinor.Sprout.Dom.Persistence
{
    /// <summary>
    /// Messages of the geoid model manager.
    /// </summary>
    internal static class Strings
    {
        internal const string BlobExistsError = "A blob with this key already exists.";
        internal const string CannotImportInvalidGeoidModel = "An invalid geoid model cannot be imported.";
        /// <summary>
        /// Needs one argument for {0}. String.Format with fewer arguments than placeholders throws
        /// a FormatException.
        /// </summary>
        internal const string FileDoesNotExistsError = "The file '{0}' does not exist.";
        /// <summary>
        /// Takes two arguments, filling {0} and {1} in that order.
        /// </summary>
        internal const string GeoidFieldFileInfoReadFailedWarning = "The geoid field file of '{0}' could not be read: {1}";
        internal const string GeoidModelSchemaNotFoundError = "The geoid model schema was not found.";
        /// <summary>
        /// Also takes two arguments, with {1} shown in parentheses after {0}.
        /// </summary>
        internal const string GeoidModelWithoutHashIdWarning = "The geoid model '{0}' ({1}) has no hash id.";
        internal const string HashIdCollisionWarning = "Another geoid model has the same hash id as '{0}'.";
        internal const string PredefinedGeoidModelOverwrittenWarning = "The predefined geoid model '{0}' is overwritten.";
        internal const string PredefinedGeoidModelsParseError = "The predefined geoid models file '{0}' could not be read.";
        internal const string UnableToExportGeoidModelError = "The geoid model could not be exported.";
        /// <summary>
        /// Same two-argument shape as the hash id warning, so callers pass the same pair of values.
        /// </summary>
        internal const string UnableToExtractGeoidModelWarning = "The geoid model '{0}' ({1}) could not be extracted.";
        internal const string UnableToFindGeoidModelWarning = "The geoid model file '{0}' was not found.";
    }
}
