using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Wizards.TraverseWizard.Views
{
    /// <summary>
    /// Interaction logic for ExtractTraverseView.xaml
    /// </summary>
    public partial class ExtractTraverseView : UserControl
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public ExtractTraverseView()
        {
            // Builds the tree views, buttons and flyouts named in the XAML, so their fields exist
            // only afterwards.
            InitializeComponent();
        }
    }
}
