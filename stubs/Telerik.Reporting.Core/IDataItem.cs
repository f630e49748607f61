// Stand-in for the reporting engine's report model type IDataItem (item bound to its own data source); only the members
// the engine parts in this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting
{
    public interface IDataItem
    {
        string Name { get; }

        object DataSource { get; set; }

        IList<Filter> Filters { get; }

        IList<Sorting> Sortings { get; }
    }
}
