/*
 * Named primary key that refers to its column by name.
 */
namespace Telerik.Reporting.Processing.Data.DataModeling.Interfaces
{
    interface ITdmPrimaryKey : INamedDataModelElement
    {
        string Column { get; }
    }
}
