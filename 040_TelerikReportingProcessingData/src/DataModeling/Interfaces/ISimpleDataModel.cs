/*
 * Simple data model whose content is a sequence of top-level measures.
 */
using System.Collections.Generic;

namespace Telerik.Reporting.Processing.Data.DataModeling.Interfaces
{
    interface ISimpleDataModel : IDataModel, INamedDataModelElement
    {
        IEnumerable<ISimpleMeasure> Measures { get; }
    }
}
