using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.UserControls.Wizard
{
    /// <summary>
    /// Eine Benutzerschnittstelle, über die der {@link WizardButtonViewModel} gerendert wird.
    /// </summary>
    public partial class WizardButtonView : UserControl
    {
        public WizardButtonView()
        {
            // Loads the XAML that defines DoActionButton; it must run before the button is
            // reachable.
            InitializeComponent();
        }
    }
}
