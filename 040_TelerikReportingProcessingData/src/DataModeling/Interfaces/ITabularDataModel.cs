/*
 * Tabular data model whose tables are grouped under a sequence of namespaces.
 */
using System.Collections.Generic;

namespace Telerik.Reporting.Processing.Data.DataModeling.Interfaces
{
    interface ITabularDataModel : IDataModel, INamedDataModelElement
    {
        IEnumerable<ITdmNamespace> Namespaces { get; }
    }
}
