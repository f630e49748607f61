/*
 * Code-behind for the wizard's main view, whose constructor only loads its XAML-defined layout.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Wizards.UpdateSetupsWizard.Views
{
    public partial class UpdateSetupsWizardView : UserControl
    {
        public UpdateSetupsWizardView()
        {
            InitializeComponent();
        }
    }
}
