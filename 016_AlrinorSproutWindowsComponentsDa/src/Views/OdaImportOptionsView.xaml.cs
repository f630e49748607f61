using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Data.Views
{
    /// <summary>
    /// Interaction logic for OdaImportOptionsView.
    /// </summary>
    public partial class OdaImportOptionsView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OdaImportOptionsView"/> class.
        /// </summary>
        public OdaImportOptionsView()
        {
            // Loads the XAML markup; the named controls and bindings in this view exist only after
            // this call returns.
            InitializeComponent();
        }
    }
}
