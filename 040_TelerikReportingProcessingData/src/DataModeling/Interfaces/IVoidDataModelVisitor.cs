/*
 * Extends the data-model visitor with a Visit overload that accepts an IVoidDataModel.
 */
namespace Telerik.Reporting.Processing.Data.DataModeling.Interfaces
{
    internal interface IVoidDataModelVisitor : IDataModelVisitor
    {
        void Visit(IVoidDataModel model);
    }
}
