/*
 * A named primary-key element of a tabular data model that records a single column name and passes
 * itself only to visitors that handle tabular models.
 */
using Telerik.Reporting.Processing.Data.DataModeling.Interfaces;

namespace Telerik.Reporting.Processing.Data.DataModeling.Tabular
{
    internal class TdmPrimaryKey : NamedDataModelElement, ITdmPrimaryKey
    {
        public string Column
        {
            get;
            set;
        }

        public override void Accept(IDataModelVisitor visitor)
        {
            ITabularDataModelVisitor tdmVisitor = visitor as ITabularDataModelVisitor;

            if (tdmVisitor != null)
            {
                tdmVisitor.Visit(this);
            }
        }
    }
}
