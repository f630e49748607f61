/*
 * Common contract for model nodes: parent, owning data source, description, and Accept.
 */
namespace Telerik.Reporting.Processing.Data.DataModeling.Interfaces
{
    interface IDataModelElement
    {
        IDataModelElement Parent { get; }
        IDataSource DataSource { get; }
        string Description { get; }

        void Accept(IDataModelVisitor visitor);
    }
}
