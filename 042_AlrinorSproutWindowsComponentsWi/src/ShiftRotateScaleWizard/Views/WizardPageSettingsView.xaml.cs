/*
 * Code-behind for a WPF user control that keeps no state; its constructor just loads the markup
 * the XAML declares.
 */
#region Using Directives

using System.Windows.Controls;

#endregion

namespace Alrinor.Sprout.Windows.Components.Wizards.ShiftRotateScaleWizard.Views
{
    /// <summary>
    /// Interaction logic for WizardPageSettingsView.xaml
    /// </summary>
    public partial class WizardPageSettingsView : UserControl
    {
        #region Constructors

        public WizardPageSettingsView()
        {
            // Named elements from the XAML can be used only after this call.
            this.InitializeComponent();
        }

        #endregion
    }
}
