// Stands in for Telerik.Windows.Controls.ExportElement of Telerik UI for WPF: the part of the grid being exported.
namespace Telerik.Windows.Controls
{
    public enum ExportElement
    {
        Table,
        HeaderRow,
        HeaderCell,
        Row,
        Cell,
        FooterRow,
        FooterCell,
        GroupHeaderRow,
        GroupHeaderCell,
        GroupFooterRow,
        GroupFooterCell
    }
}
