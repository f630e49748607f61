// Stand-in for the reporting engine's report model type GroupBase (shared part of report and table groups); only the members
// the engine parts in this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting
{
    public abstract class GroupBase : IGroup
    {
        protected GroupBase()
        {
            this.Filters = new List<Filter>();
            this.Sortings = new List<Sorting>();
            this.Groupings = new List<Grouping>();
        }

        public string Name { get; set; }

        public string BookmarkId { get; set; }

        public string DocumentMapText { get; set; }

        public IList<Filter> Filters { get; private set; }

        public IList<Sorting> Sortings { get; private set; }

        public IList<Grouping> Groupings { get; private set; }
    }
}
