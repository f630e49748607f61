// Stand-in for the reporting engine's processing element tree (processed page header/footer section); plain form, only the members
// the paging and rendering parts in this repository use.
namespace Telerik.Reporting.Processing
{
    public class PageSection : ReportSectionBase
    {
        public bool Visible { get; set; } = true;

        public bool PrintOnFirstPage { get; set; } = true;

        public bool PrintOnLastPage { get; set; } = true;
    }
}
