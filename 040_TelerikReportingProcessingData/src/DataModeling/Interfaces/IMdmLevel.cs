namespace Telerik.Reporting.Processing.Data.DataModeling.Interfaces
{
    /// <summary>
    /// A cube level of a multidimensional model.
    /// </summary>
    interface IMdmLevel : INamedDataModelElement
    {
    }
}
