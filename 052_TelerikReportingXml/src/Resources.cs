/*
 * Holds the user-facing message for serialization failures, which points to the inner exception.
 */
namespace Telerik.Reporting.Xml
{
    internal static class Resources
    {
        public static string SerializationErrorMessage
        {
            get
            {
                return "An error occurred during the xml serialization. Please, check the InnerException for more details.";
            }
        }
    }
}
