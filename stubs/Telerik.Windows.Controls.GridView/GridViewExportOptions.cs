// Stands in for Telerik.Windows.Controls.GridViewExportOptions of Telerik UI for WPF: how a grid export writes its rows.
using System.Text;

namespace Telerik.Windows.Controls
{
    public class GridViewExportOptions
    {
        public ExportFormat Format { get; set; }

        public Encoding Encoding { get; set; }

        public bool ShowColumnHeaders { get; set; }

        public bool ShowColumnFooters { get; set; }

        public bool ShowGroupFooters { get; set; }
    }
}
