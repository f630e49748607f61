// Stands in for Telerik.Windows.Controls.GridViewElementExportingEventArgs of Telerik UI for WPF: one element about to be written by an export; a handler may change its value or skip it.
using System.ComponentModel;

namespace Telerik.Windows.Controls
{
    public class GridViewElementExportingEventArgs : CancelEventArgs
    {
        public GridViewElementExportingEventArgs(ExportElement element, object context, object value)
        {
            this.Element = element;
            this.Context = context;
            this.Value = value;
        }

        public ExportElement Element { get; }

        /// <summary>
        /// The row, cell or column the element comes from.
        /// </summary>
        public object Context { get; }

        public object Value { get; set; }
    }
}
