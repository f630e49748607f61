/*
 * Lists where a data connection's settings come from.
 */
namespace Telerik.Reporting.Processing.Data
{
    internal enum DataConnectionType
    {
        ByName,
        /// <summary>
        /// Used by the DataConnectionInfo constructors that take no type argument.
        /// </summary>
        InlineString,
        Configuration
    }
}
