/*
 * Code-behind that copies the rows selected in a Telerik grid into the view model's selected-users
 * list whenever the grid's selection changes.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using Telerik.Windows.Controls;

using Alrinor.Sprout.Windows.Components.Data.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Data.Views
{
    /// <summary>
    /// Interaction logic for AlrinorExchangeExportNodeView.
    /// </summary>
    public partial class AlrinorExchangeExportNodeView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AlrinorExchangeExportNodeView"/> class.
        /// </summary>
        public AlrinorExchangeExportNodeView()
        {
            this.InitializeComponent();
        }

        private void DataControl_OnSelectionChanged(object sender, SelectionChangeEventArgs e)
        {
            var viewModel = DataContext as AlrinorExchangeExportNodeViewModel;

            // A DataContext that is null or of another type makes the handler a no-op.
            if (viewModel == null)
            {
                return;
            }

            // Builds a fresh list from the whole current selection rather than applying the
            // event's added and removed items, and OfType drops any row that is not a user view
            // model.
            viewModel.SelectedUsers = ((RadGridView)sender).SelectedItems.OfType<AlrinorExchangeUserViewModel>().ToList();
        }
    }
}
