/*
 * Visitor over simple models, with overloads for the model, plain measures and calculated
 * measures.
 */
namespace Telerik.Reporting.Processing.Data.DataModeling.Interfaces
{
    interface ISimpleDataModelVisitor : IDataModelVisitor
    {
        void Visit(ISimpleDataModel model);
        void Visit(ISimpleMeasure measure);
        void Visit(ISimpleCalculatedMeasure calculatedMeasure);
    }
}
