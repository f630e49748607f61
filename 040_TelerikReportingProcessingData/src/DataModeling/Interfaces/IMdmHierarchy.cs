namespace Telerik.Reporting.Processing.Data.DataModeling.Interfaces
{
    /// <summary>
    /// A cube hierarchy of a multidimensional model.
    /// </summary>
    interface IMdmHierarchy : INamedDataModelElement
    {
    }
}
