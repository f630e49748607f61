namespace Telerik.Reporting.Processing.Data.DataModeling.Interfaces
{
    /// <summary>
    /// The schema a data provider reports for its data source.
    /// </summary>
    interface IDataModel : INamedDataModelElement
    {
    }
}
