// Stand-in for the reporting engine's report model type Sorting (sort criterion); only the members
// the engine parts in this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting
{
    public class Sorting
    {
        public Sorting()
        {
        }

        public Sorting(string expression, SortDirection direction)
        {
            this.Expression = expression;
            this.Direction = direction;
        }

        public string Expression { get; set; }

        public SortDirection Direction { get; set; }
    }
}
