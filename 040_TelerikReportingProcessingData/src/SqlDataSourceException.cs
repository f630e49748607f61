/*
 * Exception raised for SQL data source failures.
 */
using System;

namespace Telerik.Reporting.Processing.Data
{
    class SqlDataSourceException : Exception
    {
        #region Constructors
        public SqlDataSourceException() : base() {}

        public SqlDataSourceException(string errorMessage) : base(errorMessage) {}

        /// <summary>
        /// errorMessage is a string.Format pattern: ("Field {0} not found", "Id") gives "Field Id
        /// not found".
        /// </summary>
        public SqlDataSourceException(string errorMessage, params object[] errorArguments) : base(string.Format(errorMessage, errorArguments)) { }

        public SqlDataSourceException(string errorMessage, Exception innerException) : base(errorMessage, innerException) { } 
        #endregion
    }
}
