namespace Telerik.Reporting.Processing.Data.DataModeling.Interfaces
{
    /// <summary>
    /// Marker of every data model visitor; each model kind has its own visitor interface, and an
    /// element's Accept calls back only visitors of its kind.
    /// </summary>
    interface IDataModelVisitor
    {
    }
}
