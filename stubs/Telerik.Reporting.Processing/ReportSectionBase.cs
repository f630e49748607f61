// Stand-in for the reporting engine's processing element tree (processed section base); plain form, only the members
// the paging and rendering parts in this repository use.
using Telerik.Reporting.Drawing;

namespace Telerik.Reporting.Processing
{
    public abstract class ReportSectionBase : ReportItemBase
    {
        public Unit Height { get; set; }

        public IAbsolutePositionLayoutDependencies LayoutDependencies
        {
            get { return new AbsolutePositionLayoutDependencies(this.Children); }
        }
    }
}
