/*
 * Exception type thrown when no matching data method is found. One constructor builds the message
 * with string.Format from a format string and its arguments.
 */
using System;

namespace Telerik.Reporting.Processing.Data
{
    class ObjectDataSourceException : Exception
    {
        public ObjectDataSourceException()
        {
        }

        public ObjectDataSourceException(string errorMessage)
            : base(errorMessage)
        {
        }

        public ObjectDataSourceException(string errorMessage, params object[] errorArguments)
            : this(string.Format(errorMessage, errorArguments))
        {
        }

        public ObjectDataSourceException(string errorMessage, Exception innerException)
            : base(errorMessage, innerException)
        {
        }
    }
}
