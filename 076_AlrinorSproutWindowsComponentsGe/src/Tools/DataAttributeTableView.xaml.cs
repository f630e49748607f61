/*
 * Shows bound data read-only in a Telerik grid, hiding the RowIndex column and titling columns
 * with their DataColumn captions.
 */
using System.Data;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Geospatial.Tools
{
    public partial class DataAttributeTableView : UserControl
    {
        public DataAttributeTableView()
        {
            this.InitializeComponent();
        }

        private void OnAutoGeneratingColumn(object sender, GridViewAutoGeneratingColumnEventArgs e)
        {
            // Cancelling keeps RowIndex out of the grid; the steps below still run for it.
            if (Equals(e.Column.Header, "RowIndex"))
            {
                e.Column.IsVisible = false;
                e.Cancel = true;
            }

            var grid = sender as DataControl;
            // Captions are only looked up for a DataView with a table; other sources keep their
            // generated headers.
            if (grid?.ItemsSource is DataView t && t.Table != null)
            {
                string header = e.Column.Header.ToString();
                DataTable table = t.Table;
                if (table.Columns.Contains(header))
                {
                    DataColumn tax = table.Columns[header];
                    // A caption equal to the column name leaves the header as it is.
                    if (!string.Equals(tax.Caption, header))
                    {
                        e.Column.Header = tax.Caption;
                    }
                }
            }

            // Every generated column ends up read-only and filterable.
            e.Column.IsReadOnly = true;
            e.Column.IsFilterable = true;
            e.Column.ShowDistinctFilters = true;
            e.Column.ShowFieldFilters = true;
            e.Column.ShowFilterButton = true;
        }
    }
}
