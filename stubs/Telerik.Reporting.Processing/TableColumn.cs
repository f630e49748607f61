// Stand-in for the reporting engine's processing element tree (processed table column); plain form, only the members
// the paging and rendering parts in this repository use.
namespace Telerik.Reporting.Processing
{
    public class TableColumn
    {
        public double Width { get; set; }
    }
}
