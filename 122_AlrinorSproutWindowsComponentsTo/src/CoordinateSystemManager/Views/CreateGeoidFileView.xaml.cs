namespace Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager.Views
{
    using System.Windows.Controls;
    using AsciiTemplateEditor;
    using Caliburn.Micro;
    using Telerik.Windows.Controls;

    public partial class CreateGeoidFileView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CreateGeoidFileView"/> class.
        /// </summary>
        public CreateGeoidFileView()
        {
            InitializeComponent();
        }

        private void OnAutoGeneratingColumn(object sender, GridViewAutoGeneratingColumnEventArgs e)
        {
            // The model attached through Caliburn.Micro is preferred; DataContext is used when no
            // model is attached or the model is not a provider.
            var columnDefinitionProvider = View.GetModel(this) as IColumnDefinitionProvider;
            var columnDefinitionProvider3 = columnDefinitionProvider ?? DataContext as IColumnDefinitionProvider;
            var header = (string)e.Column.Header;

            if (!string.Equals(header, "ColumnType"))
            {
                // Any header other than "ColumnType" must be an integer string; for example, "3"
                // gives Index 3, and non-numeric text makes int.Parse throw.
                var columnType = int.Parse(header);

                var container = new ColumnContentSelectorComboBox
                                    {
                                        Index = columnType,
                                        ColumnDefinitionProvider = columnDefinitionProvider3,
                                        DataContext = columnDefinitionProvider3
                                    };
                e.Column.Header = container;
            }

            // These settings apply to every column, including ColumnType.
            e.Column.IsReadOnly = true;
            e.Column.IsFilterable = false;
            e.Column.ShowDistinctFilters = false;
            e.Column.ShowFieldFilters = false;
            e.Column.ShowFilterButton = false;
        }
    }
}
