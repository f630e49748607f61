// Stands in for Telerik.Windows.Controls.ExportFormat of Telerik UI for WPF: the format a grid export writes.
namespace Telerik.Windows.Controls
{
    public enum ExportFormat
    {
        Html,
        Text,
        Csv,
        ExcelML
    }
}
