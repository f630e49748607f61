/*
 * Named relation that links a parent end to a child end.
 */
namespace Telerik.Reporting.Processing.Data.DataModeling.Interfaces
{
    interface ITdmRelation : INamedDataModelElement
    {
        ITdmRelationEnd ParentEnd { get; }
        ITdmRelationEnd ChildEnd { get; }
    }
}
