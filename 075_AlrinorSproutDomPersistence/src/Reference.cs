/*
 * Compile-time constant strings: the file name of the predefined projections and the message texts
 * for projection errors.
 */
namespace Alrinor.Sprout.Dom.Persistence
{
    /// <summary>
    /// File name and messages of the projection manager.
    /// </summary>
    internal static class Reference
    {
        internal const string PredefinedFileName = "Projections.xml";
        /// <summary>
        /// Composite format text: its single {0} slot takes the projection name.
        /// </summary>
        internal const string PredefinedProjectionNotFound = "The predefined projection '{0}' was not found.";
        internal const string ProjectionIsInvalid = "The projection is invalid.";
        internal const string ProjectionNameIsDuplicated = "The projection name '{0}' is used more than once.";
    }
}
