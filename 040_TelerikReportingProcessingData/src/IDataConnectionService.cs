namespace Telerik.Reporting.Processing.Data
{
    /// <summary>
    /// Provides methods for looking up connection settings.
    /// </summary>
    interface IDataConnectionService
    {
        /// <summary>
        /// Gets the specified connection settings.
        /// </summary>
        /// <param name="connectionName">The unique name of the connection to lookup.</param>
        DataConnectionInfo GetDataConnection(string connectionName);
    }
}
