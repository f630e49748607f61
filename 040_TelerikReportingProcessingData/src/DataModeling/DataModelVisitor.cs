/*
 * Base visitor that implements every data-model visitor interface with overloads that do nothing,
 * so subclasses override only the element kinds they need. A visit starts at
 * Visit(IDataModelElement), which lets the element's Accept choose the matching typed overload.
 * The simple-model overload is the only one here that goes on to visit child elements.
 */
using Telerik.Reporting.Processing.Data.DataModeling.Interfaces;

namespace Telerik.Reporting.Processing.Data.DataModeling
{
    internal class DataModelVisitor : ISimpleDataModelVisitor, IMultidimensionalDataModelVisitor, ITabularDataModelVisitor, IVoidDataModelVisitor
    {
        /// <summary>
        /// Null elements are ignored; otherwise the element's Accept calls back into a typed
        /// overload, provided it supports one of this visitor's interfaces.
        /// </summary>
        public virtual void Visit(IDataModelElement element)
        {
            if (element != null)
            {
                element.Accept(this);
            }
        }

        public virtual void Visit(IMdmDimension dim)
        {
        }

        public virtual void Visit(IMdmHierarchy hierarchy)
        {
        }

        public virtual void Visit(IMdmKpi kpi)
        {
        }

        public virtual void Visit(IMdmLevel level)
        {
        }

        public virtual void Visit(IMdmMeasure measure)
        {
        }

        public virtual void Visit(IMultidimensionalDataModel model)
        {
        }

        public virtual void Visit(ISimpleCalculatedMeasure calculatedMeasure)
        {
        }

        public virtual void Visit(ISimpleMeasure measure)
        {
        }

        /// <summary>
        /// Passes each of the model's measures to Visit; the other model overloads here do not
        /// visit their children.
        /// </summary>
        public virtual void Visit(ISimpleDataModel model)
        {
            foreach (var measure in model.Measures)
            {
                this.Visit(measure);
            }
        }

        public virtual void Visit(ITdmColumn column)
        {
        }

        public virtual void Visit(ITabularDataModel model)
        {
        }

        public virtual void Visit(ITdmRelation relation)
        {
        }

        public virtual void Visit(ITdmTable table)
        {
        }

        public virtual void Visit(ITdmNamespace ns)
        {
        }

        public virtual void Visit(ITdmPrimaryKey primaryKey)
        {
        }

        public virtual void Visit(IVoidDataModel model)
        {
        }
    }
}
