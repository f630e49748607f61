// Stands in for Telerik.Windows.Controls.GridViewColumnCollection of Telerik UI for WPF: a grid's columns, each knowing its grid.
using System.Collections.ObjectModel;
using System.Linq;
using Telerik.Windows.Controls.GridView;

namespace Telerik.Windows.Controls
{
    public class GridViewColumnCollection : ObservableCollection<GridViewColumn>
    {
        private readonly GridViewDataControl owner;

        public GridViewColumnCollection(GridViewDataControl owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// The column with this unique name, else null.
        /// </summary>
        public GridViewColumn this[string uniqueName] => this.FirstOrDefault(column => column.UniqueName == uniqueName);

        protected override void InsertItem(int index, GridViewColumn item)
        {
            item.DataControl = this.owner;
            base.InsertItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            this[index].DataControl = null;
            base.RemoveItem(index);
        }
    }
}
