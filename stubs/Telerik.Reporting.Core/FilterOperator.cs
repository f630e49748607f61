// Stand-in for the reporting engine's report model type FilterOperator (filter operator); only the members
// the engine parts in this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting
{
    public enum FilterOperator
    {
        Equal,
        NotEqual,
        GreaterThan,
        GreatherThanOrEqual,
        LessThan,
        LessThanOrEqual,
        Like,
        NotLike,
        TopN,
        BottomN,
        TopPercentage,
        BottomPercentage,
        In,
    }
}
