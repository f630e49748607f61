// Stands in for Telerik.Windows.Controls.GridViewAutoGeneratingColumnEventArgs of Telerik UI for WPF: the column a grid is about to
// generate for a property of its items; Cancel leaves it out.
using System.ComponentModel;
using Telerik.Windows.Controls.GridView;

namespace Telerik.Windows.Controls
{
    public class GridViewAutoGeneratingColumnEventArgs : CancelEventArgs
    {
        public GridViewAutoGeneratingColumnEventArgs(GridViewColumn column)
        {
            this.Column = column;
        }

        public GridViewColumn Column { get; set; }
    }
}
