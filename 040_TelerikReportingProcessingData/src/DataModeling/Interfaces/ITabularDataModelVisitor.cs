/*
 * Visitor over tabular models, with one Visit overload per element kind: model, namespace, table,
 * column, relation and primary key.
 */
namespace Telerik.Reporting.Processing.Data.DataModeling.Interfaces
{
    interface ITabularDataModelVisitor : IDataModelVisitor
    {
        void Visit(ITabularDataModel model);
        void Visit(ITdmNamespace ns);
        void Visit(ITdmTable table);
        void Visit(ITdmColumn column);
        void Visit(ITdmRelation relation);
        void Visit(ITdmPrimaryKey primaryKey);
    }
}
