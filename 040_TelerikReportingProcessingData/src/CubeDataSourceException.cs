/*
 * Exception for cube data source failures. Its constructors take no message, a plain message, a
 * composite format string with arguments, or a message with an inner exception.
 */
namespace Telerik.Reporting.Processing.Data
{
    using System;

    /// <summary>
    /// The exception that is thrown by the cube data source.
    /// </summary>
    internal class CubeDataSourceException : Exception
    {
        public CubeDataSourceException()
        {
        }
        public CubeDataSourceException(string errorMessage)
            : base(errorMessage)
        {
        }

        /// <summary>
        /// The message comes from string.Format, so placeholders in errorMessage must match
        /// errorArguments.
        /// </summary>
        public CubeDataSourceException(string errorMessage, params object[] errorArguments)
            : base(string.Format(errorMessage, errorArguments))
        {
        }

        public CubeDataSourceException(string errorMessage, Exception innerException)
            : base(errorMessage, innerException)
        {
        }
    }
}
