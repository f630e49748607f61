using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Data.Views
{
    /// <summary>
    /// Interaction logic for ImagesExportOptionsView.
    /// </summary>
    public partial class ImagesExportOptionsView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ImagesExportOptionsView"/> class.
        /// </summary>
        public ImagesExportOptionsView()
        {
            // Loads the XAML markup; the named controls and bindings in this view exist only after
            // this call returns.
            InitializeComponent();
        }
    }
}
