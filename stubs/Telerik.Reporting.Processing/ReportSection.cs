// Stand-in for the reporting engine's processing element tree (processed report header/footer section); plain form, only the members
// the paging and rendering parts in this repository use.
namespace Telerik.Reporting.Processing
{
    public class ReportSection : ReportSectionBase
    {
        public PageBreak PageBreak { get; set; }

        public bool KeepTogether { get; set; }
    }
}
