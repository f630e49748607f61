// Stand-in for the reporting engine's report model type SortDirection (sort direction); only the members
// the engine parts in this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting
{
    public enum SortDirection
    {
        Asc,
        Desc,
    }
}
