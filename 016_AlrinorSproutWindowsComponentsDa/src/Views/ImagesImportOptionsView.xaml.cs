using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Data.Views
{
    /// <summary>
    /// Interaction logic for ImagesImportOptionsView.
    /// </summary>
    public partial class ImagesImportOptionsView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ImagesImportOptionsView"/> class.
        /// </summary>
        public ImagesImportOptionsView()
        {
            // Loads the XAML markup; the named controls and bindings in this view exist only after
            // this call returns.
            InitializeComponent();
        }
    }
}
