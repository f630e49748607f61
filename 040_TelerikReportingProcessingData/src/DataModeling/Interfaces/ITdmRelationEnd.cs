/*
 * One side of a relation, identified by namespace, table and column names.
 */
namespace Telerik.Reporting.Processing.Data.DataModeling.Interfaces
{
    interface ITdmRelationEnd
    {
        string Namespace { get; }
        string Table { get; }
        string Column { get; }
    }
}
