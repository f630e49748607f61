// Stand-in for the reporting engine's report model type Grouping (grouping criterion); only the members
// the engine parts in this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting
{
    public class Grouping
    {
        public Grouping()
        {
        }

        public Grouping(string expression)
        {
            this.Expression = expression;
        }

        public string Expression { get; set; }

        /// <summary>
        /// A grouping with no expression groups by detail row.
        /// </summary>
        public bool IsEmpty
        {
            get { return string.IsNullOrEmpty(this.Expression); }
        }
    }
}
