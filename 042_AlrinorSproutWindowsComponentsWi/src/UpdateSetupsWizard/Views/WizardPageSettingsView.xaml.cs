/*
 * Code-behind for the settings page view, whose constructor only loads its XAML-defined controls
 * through InitializeComponent.
 */
using System.Windows.Controls;
using Alrinor.Sprout.Windows.Controls.Primitives;

namespace Alrinor.Sprout.Windows.Components.Wizards.UpdateSetupsWizard.Views
{
    public partial class WizardPageSettingsView : UserControl
    {
        public WizardPageSettingsView()
        {
            InitializeComponent();
        }
    }
}
