// Stand-in for the reporting engine's processing element tree (processed sub-report); plain form, only the members
// the paging and rendering parts in this repository use.
namespace Telerik.Reporting.Processing
{
    public class SubReport : ReportItem
    {
    }
}
