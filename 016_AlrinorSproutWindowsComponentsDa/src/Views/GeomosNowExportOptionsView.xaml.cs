namespace Alrinor.Sprout.Windows.Components.Data.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for GeomosNowExportOptionsView.xaml
    /// </summary>
    public partial class GeomosNowExportOptionsView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GeomosNowExportOptionsView"/> class.
        /// </summary>
        public GeomosNowExportOptionsView()
        {
            // InitializeComponent loads the XAML layout and connects its named elements; until it
            // runs, those fields are null and no bindings exist.
            this.InitializeComponent();
        }
    }
}
