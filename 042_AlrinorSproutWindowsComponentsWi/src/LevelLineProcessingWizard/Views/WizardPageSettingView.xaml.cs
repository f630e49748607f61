using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Wizards.LevelLineProcessingWizard.Views
{
    /// <summary>
    /// Interaction logic for WizardPageSettingView.xaml
    /// </summary>
    public partial class WizardPageSettingView : UserControl
    {
    }
}
