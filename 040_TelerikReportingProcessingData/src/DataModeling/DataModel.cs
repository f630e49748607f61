/*
 * Abstract base for named data models; it adds no members to NamedDataModelElement and IDataModel.
 */
using Telerik.Reporting.Processing.Data.DataModeling.Interfaces;

namespace Telerik.Reporting.Processing.Data.DataModeling
{
    internal abstract class DataModel : NamedDataModelElement, IDataModel
    {
        protected DataModel()
        {
        }
    }
}
