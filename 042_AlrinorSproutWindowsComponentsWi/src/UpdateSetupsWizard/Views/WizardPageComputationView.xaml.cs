using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Wizards.UpdateSetupsWizard.Views
{
    public partial class WizardPageComputationView : UserControl
    {
    }
}
