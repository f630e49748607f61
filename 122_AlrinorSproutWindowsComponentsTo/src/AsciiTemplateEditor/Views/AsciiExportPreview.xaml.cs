using Telerik.Windows.Controls.GridView;
using System;
using System.Windows.Controls;
using System.Windows.Data;
using NLog;
using Telerik.Windows.Controls;
using Alrinor.Sprout.Windows.Components.Tools.AsciiTemplateEditor.ViewModels;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Windows.Components.Tools.AsciiTemplateEditor.Views
{
    /// <summary>
    /// Interaction logic for AsciiExportPreview.xaml.
    /// </summary>
    public partial class AsciiExportPreview : UserControl
    {
        /// <summary>
        /// Holds instance of logger
        /// </summary>
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AsciiExportPreview"/> class.
        /// </summary>
        public AsciiExportPreview()
        {
            InitializeComponent();
        }

        #endregion

        #region Event handling methods

        /// <summary>
        /// Fires when the rad grid view will auto generate columns.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="GridViewAutoGeneratingColumnEventArgs"/> instance containing the event data.</param>
        private void RadGridViewAutoGeneratingColumn(object sender, GridViewAutoGeneratingColumnEventArgs e)
        {
            // The grid needs a data context that holds the command sets; any other context is
            // treated as a setup error and throws.
            IAsciiExportCommandSetContainer asciiExportPreviewTableModel = this.DataContext as IAsciiExportCommandSetContainer;
            if (asciiExportPreviewTableModel == null)
                throw new InvalidOperationException();

            AsciiExportCommandSet asciiExportCommandSet;
            // Columns whose name has no matching command set keep their default header, filtering
            // and visibility.
            if (!asciiExportPreviewTableModel.AsciiExportCommandSet.TryGetValue(e.Column.UniqueName, out asciiExportCommandSet))
                return;

            // The header text comes from the module's resources, looked up by the command set key.
            e.Column.Header = ResourceProvider.GetResourceStringByType(asciiExportCommandSet.Key, typeof(Module));
            // Filtering is turned off because the grid is a preview of export output, not a data
            // view.
            e.Column.IsFilterable = false;

            // The binding ties column visibility to the command set's IsActive flag, so switching
            // a field on or off in the template shows or hides its column. The path is built from
            // the column's unique name, which must match the dictionary key used in the lookup
            // above.
            Binding columnBinding = new Binding("AsciiExportCommandSet[" + e.Column.UniqueName + "].IsActive");
            columnBinding.Source = asciiExportPreviewTableModel;
            BindingOperations.SetBinding(e.Column, Telerik.Windows.Controls.GridViewColumn.IsVisibleProperty, columnBinding);
        }

        /// <summary>
        /// Fires when a rad grid view column has been reordered.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="GridViewColumnEventArgs"/> instance containing the event data.</param>
        private void RadGridViewColumnReordered(object sender, GridViewColumnEventArgs e)
        {
            // Unlike generation, this handler assumes the data context is the editor view model;
            // any other context makes the cast throw. The view model keeps the template field
            // order in step with the new column position.
            Log.Debug("Column reordered: {0} new index {1}", e.Column.Header, e.Column.DisplayIndex);
            ((AsciiExportTemplateEditorViewModel)DataContext).OnRadGridViewColumnReordered(e);
        }

        /// <summary>
        /// Fires when a rad grid view column is about to be reordered.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ColumnReorderingEventArgs"/> instance containing the event data.</param>
        private void RadGridViewColumnReordering(object sender, ColumnReorderingEventArgs e)
        {
            // This only logs the planned move; the reorder is never cancelled here.
            Log.Debug("Column about to be reordered: {0} - {1} => {2}", e.Column.Header, e.Column.DisplayIndex, e.NewDisplayIndex);
        }

        #endregion
    }
}
