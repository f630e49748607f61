// Stands in for Telerik.Windows.Controls.GridView.GridViewRowItem of Telerik UI for WPF: the base of the grid's row elements, holding the row's data item.
using System.Collections.Generic;
using System.Windows.Controls;

namespace Telerik.Windows.Controls.GridView
{
    public abstract class GridViewRowItem : RadRowItem
    {
        public object Item { get; internal set; }

        /// <summary>
        /// Gets the row's cells; the stand-in lays out no cells, so the list stays empty.
        /// </summary>
        public IList<GridViewCell> Cells { get; } = new List<GridViewCell>();
    }
}
