// Stand-in for the reporting engine's processing element tree (processed table row); plain form, only the members
// the paging and rendering parts in this repository use.
namespace Telerik.Reporting.Processing
{
    public class TableRow
    {
        public double Height { get; set; }
    }
}
