// Stand-in for the reporting engine's processing element tree (processed group header/footer section); plain form, only the members
// the paging and rendering parts in this repository use.
namespace Telerik.Reporting.Processing
{
    public class GroupSection : ReportSection
    {
        public bool PrintOnEveryPage { get; set; }
    }
}
