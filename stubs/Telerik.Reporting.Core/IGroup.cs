// Stand-in for the reporting engine's report model type IGroup (report or table group); only the members
// the engine parts in this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting
{
    public interface IGroup
    {
        string Name { get; }

        IList<Filter> Filters { get; }

        IList<Sorting> Sortings { get; }

        IList<Grouping> Groupings { get; }
    }
}
