// Stand-in for the reporting engine's processing element tree (processed counterpart of a report item); plain form, only the members
// the paging and rendering parts in this repository use.
using System.Collections.Generic;

namespace Telerik.Reporting.Processing
{
    public abstract class ProcessingElement : LayoutElement, ILayoutElementContainer
    {
        public string Name { get; set; }

        public ReportObject ItemDefinition { get; set; }

        public BookmarkNode BookmarkNode { get; set; }

        public string Error { get; set; }

        public bool HasError
        {
            get { return !string.IsNullOrEmpty(this.Error); }
        }

        public IList<LayoutElement> Children { get; } = new List<LayoutElement>();
    }
}
