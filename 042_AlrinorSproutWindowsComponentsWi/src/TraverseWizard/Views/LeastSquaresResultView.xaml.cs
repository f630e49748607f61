using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Wizards.TraverseWizard.Views
{
    /// <summary>
    /// Interaction logic for LeastSquaresResultView.xaml
    /// </summary>
    public partial class LeastSquaresResultView : UserControl
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public LeastSquaresResultView()
        {
            // Loads the markup from the XAML file; the view has no other setup beyond this call.
            InitializeComponent();
        }
    }
}
