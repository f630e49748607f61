namespace Telerik.Reporting.Processing.Data.DataModeling.Interfaces
{
    /// <summary>
    /// A cube kpi of a multidimensional model.
    /// </summary>
    interface IMdmKpi : INamedDataModelElement
    {
    }
}
