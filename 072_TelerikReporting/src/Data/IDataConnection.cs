namespace Telerik.Reporting.Data
{
    /// <summary>
    /// A named data connection component; data providers take it as their data source.
    /// </summary>
    interface IDataConnection : IDataSource
    {
    }
}
