using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Data.Views
{
    /// <summary>
    /// MDB import node options control.
    /// </summary>
    public partial class MdbImportOptionsView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MdbImportOptionsView"/> class.
        /// </summary>
        public MdbImportOptionsView()
        {
            // Loads the XAML markup; the named controls and bindings in this view exist only after
            // this call returns.
            this.InitializeComponent();
        }
    }
}
