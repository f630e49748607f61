using System;
using System.Windows;
using System.Windows.Controls;

using Caliburn.Micro;
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Tools.AsciiTemplateEditor.Views
{
    /// <summary>
    /// Interaction logic for AsciiImportTemplateEditorView.xaml
    /// </summary>
    public partial class AsciiImportTemplateEditorView : UserControl
    {
        #region Public Constructor
        public AsciiImportTemplateEditorView()
        {
            this.InitializeComponent();
        }
        #endregion

        #region Events Handling
        private void OnAutoGeneratingColumn(object sender, GridViewAutoGeneratingColumnEventArgs e)
        {
            // Prefers the Caliburn.Micro model bound to this view and falls back to the
            // DataContext, so either attachment style supplies the column definitions.
            IColumnDefinitionProvider columnDefinitionProvider = (Caliburn.Micro.View.GetModel(this) as IColumnDefinitionProvider) ?? (this.DataContext as IColumnDefinitionProvider);
            string header = (string)e.Column.Header;
            e.Column.IsFilterable = false;

            // The point column gets a plain header, while every other column gets a content
            // chooser.
#if OTHER_DOMAIN_VERSION
            if (header.Equals(nameof(ImportPoint.PointColumn)))
            {
                e.Column.Header = new TextBlock { Text = "", TextAlignment = TextAlignment.Center, HorizontalAlignment = HorizontalAlignment.Stretch, VerticalAlignment = VerticalAlignment.Center };
            }
            else
            {
                // The header text is assumed to carry the column index after its first three
                // characters; a shorter or non-numeric header throws here.
                e.Column.Header = new ColumnContentSelectorComboBox { Index = int.Parse(header.Substring(3)), ColumnDefinitionProvider = columnDefinitionProvider, DataContext = columnDefinitionProvider };
            }
#endif
        }
        private void OnRadGridViewColumnWidthChanging(object sender, ColumnWidthChangingEventArgs e)
        {
            RadGridView gridView = sender as RadGridView;

            if (gridView != null)
            {
                // Only a column still capped at the grid-wide limit is lifted, so a column given
                // its own maximum keeps it.
                if (e.Column.MaxWidth == gridView.MaxColumnWidth)
                {
                    e.Column.MaxWidth = double.PositiveInfinity;        // When the column width is update, remove the max size restriction
                }
            }
        }
        #endregion
    }
}
