/*
 * Code-behind for a WPF user control with no logic beyond building the elements its XAML declares.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Wizards.TraverseWizard.Views
{
    /// <summary>
    /// Interaction logic for Helmert2DResultView.xaml 
    /// </summary>
    public partial class Helmert2DResultView : UserControl
    {
        public Helmert2DResultView()
        {
            // Without this call, the elements declared in the XAML are never created.
            this.InitializeComponent();
        }
    }
}
