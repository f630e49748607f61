/*
 * Root of a multidimensional data model. Accept calls Visit only when the visitor handles
 * multidimensional models and does nothing for any other visitor.
 */
using Telerik.Reporting.Processing.Data.DataModeling.Interfaces;

namespace Telerik.Reporting.Processing.Data.DataModeling.Multidimensional
{
    class MultidimensionalDataModel : DataModel, IMultidimensionalDataModel
    {
        public override void Accept(IDataModelVisitor visitor)
        {
            var modelVisitor = visitor as IMultidimensionalDataModelVisitor;
            if (modelVisitor != null)
            {
                modelVisitor.Visit(this);
            }
        }
    }
}
