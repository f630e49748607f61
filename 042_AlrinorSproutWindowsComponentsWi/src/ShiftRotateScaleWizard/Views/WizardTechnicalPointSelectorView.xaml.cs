#region Using Directives

using System.Windows.Controls;

#endregion

namespace Alrinor.Sprout.Windows.Components.Wizards.ShiftRotateScaleWizard.Views
{
    /// <summary>
    /// Interaction logic for WizardTechnicalPointSelectorView.xaml
    /// </summary>
    public partial class WizardTechnicalPointSelectorView : UserControl
    {
    }
}
