// Stands in for Telerik.Windows.Controls.GridViewCsvExportOptions of Telerik UI for WPF: CSV export options.
namespace Telerik.Windows.Controls
{
    public class GridViewCsvExportOptions : GridViewExportOptions
    {
        /// <summary>
        /// Separates the values with the culture's list separator instead of a comma.
        /// </summary>
        public bool UseSystemCultureSeparator { get; set; }
    }
}
