/*
 * Code-behind for a WPF user control whose only code is a constructor that loads its XAML.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Wizards.TraverseWizard.Views
{
    /// <summary>
    /// Interaction logic for ObservationReviewView.xaml
    /// </summary>
    public partial class ObservationReviewView : UserControl
    {
        public ObservationReviewView()
        {
            // InitializeComponent is generated from the XAML, and the control's named elements
            // exist only once it has run.
            this.InitializeComponent();
        }
    }
}
