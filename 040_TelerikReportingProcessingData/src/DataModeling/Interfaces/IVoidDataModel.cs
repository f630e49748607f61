namespace Telerik.Reporting.Processing.Data.DataModeling.Interfaces
{
    /// <summary>
    /// The schema of a data source that has none.
    /// </summary>
    interface IVoidDataModel : IDataModel
    {
    }
}
