/*
 * Keeps the fixed exception and label texts of the domain objects in one internal class, with one
 * helper that builds the unsupported-shape message from its parts.
 */
namespace Alrinor.Sprout.Dom
{
    using System.Globalization;

    /// <summary>
    /// Exception messages and fixed texts of the domain objects.
    /// </summary>
    internal static class Strings
    {
        /// <summary>
        /// Internal const texts, usable only inside this assembly.
        /// </summary>
        internal const string ARG_NAME_CANNOT_BE_WHITESPACE_OR_NULL = "The name cannot be null, empty or white space.";
        internal const string Exception_Arg_IsNull = "The argument is null.";
        internal const string Exception_ReadOnly_CannotBeUpdated = "A read-only object cannot be updated.";
        internal const string SHAPE_ASSIGNMENT_NOT_ALLOWED = "The shape cannot be assigned.";
        internal const string TextDataSource_Format_XML = "XML";

        /// <summary>
        /// argumentName fills {0} although it is printed second. ("shape", "Arc", "Line, Point")
        /// gives "The shape type Arc of shape is not supported; supported types are Line, Point." A
        /// null argument prints as empty text.
        /// </summary>
        internal static string InvalidArgument_ShapeType_SupportedTypes_Format(string argumentName, string shapeType, string supportedTypes)
        {
            return string.Format(CultureInfo.CurrentCulture, "The shape type {1} of {0} is not supported; supported types are {2}.", argumentName, shapeType, supportedTypes);
        }
    }
}
