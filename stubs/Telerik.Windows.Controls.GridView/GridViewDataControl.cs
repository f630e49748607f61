// Stands in for Telerik.Windows.Controls.GridView.GridViewDataControl of Telerik UI for WPF: the grid base that holds the columns.
using System.Windows.Markup;

namespace Telerik.Windows.Controls.GridView
{
    [ContentProperty("Columns")]
    public abstract class GridViewDataControl : DataControl
    {
        private readonly GridViewColumnCollection columns;

        protected GridViewDataControl()
        {
            this.columns = new GridViewColumnCollection(this);
        }

        public GridViewColumnCollection Columns => this.columns;
    }
}
