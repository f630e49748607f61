namespace Telerik.Reporting.Processing.Data.DataModeling.Interfaces
{
    /// <summary>
    /// A cube measure of a multidimensional model.
    /// </summary>
    interface IMdmMeasure : INamedDataModelElement
    {
    }
}
