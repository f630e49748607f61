/*
 * Named tabular namespace that exposes the tables it contains.
 */
using System.Collections.Generic;

namespace Telerik.Reporting.Processing.Data.DataModeling.Interfaces
{
    interface ITdmNamespace : INamedDataModelElement
    {
        IEnumerable<ITdmTable> Tables { get; }
    }
}
