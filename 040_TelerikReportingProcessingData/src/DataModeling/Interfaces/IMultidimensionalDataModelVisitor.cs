/*
 * Visitor over multidimensional models, with one Visit overload for the model and for each
 * dimension, hierarchy, level, measure and KPI.
 */
namespace Telerik.Reporting.Processing.Data.DataModeling.Interfaces
{
    interface IMultidimensionalDataModelVisitor : IDataModelVisitor
    {
        void Visit(IMultidimensionalDataModel model);
        void Visit(IMdmDimension dim);
        void Visit(IMdmHierarchy hierarchy);
        void Visit(IMdmLevel level);
        void Visit(IMdmMeasure measure);
        void Visit(IMdmKpi kpi);
    }
}
