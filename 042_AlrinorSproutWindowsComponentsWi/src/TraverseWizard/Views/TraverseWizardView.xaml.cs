/*
 * Code-behind for the wizard view, where the constructor only loads the XAML-defined controls.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Wizards.TraverseWizard.Views
{
    public partial class TraverseWizardView : UserControl
    {
        public TraverseWizardView()
        {
            InitializeComponent();
        }
    }
}
