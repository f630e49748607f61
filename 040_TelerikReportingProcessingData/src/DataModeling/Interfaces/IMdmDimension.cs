namespace Telerik.Reporting.Processing.Data.DataModeling.Interfaces
{
    /// <summary>
    /// A cube dimension of a multidimensional model.
    /// </summary>
    interface IMdmDimension : INamedDataModelElement
    {
    }
}
