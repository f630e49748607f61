using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Data.Views
{
    /// <summary>
    /// Interaction logic for IfcImportOptionsView.
    /// </summary>
    public partial class IfcImportOptionsView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IfcImportOptionsView"/> class.
        /// </summary>
        public IfcImportOptionsView()
        {
            // Loads the XAML markup; the named controls and bindings in this view exist only after
            // this call returns.
            InitializeComponent();
        }
    }
}
