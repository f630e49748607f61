namespace Alrinor.Sprout.Windows.Components.Data.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for PclImportOptionsView.xaml
    /// </summary>
    public partial class PclImportOptionsView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PclImportOptionsView"/> class.
        /// </summary>
        public PclImportOptionsView()
        {
            // Loads the markup for this panel. Named elements stay null until this call returns.
            this.InitializeComponent();
        }
    }
}
