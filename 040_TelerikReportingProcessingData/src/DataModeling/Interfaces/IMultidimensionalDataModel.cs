namespace Telerik.Reporting.Processing.Data.DataModeling.Interfaces
{
    /// <summary>
    /// The schema of a cube.
    /// </summary>
    interface IMultidimensionalDataModel : IDataModel
    {
    }
}
