// Stand-in for the reporting engine's processing element tree (processed panel); plain form, only the members
// the paging and rendering parts in this repository use.
namespace Telerik.Reporting.Processing
{
    public class Panel : ReportItem
    {
        public IAbsolutePositionLayoutDependencies LayoutDependencies
        {
            get { return new AbsolutePositionLayoutDependencies(this.Children); }
        }
    }
}
