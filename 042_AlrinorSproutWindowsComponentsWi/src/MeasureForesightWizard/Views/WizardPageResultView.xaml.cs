/*
 * Code-behind for the wizard's result page, which only loads its XAML-defined layout when it is
 * constructed.
 */
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Wizards.MeasureForesightWizard.Views
{
    /// <summary>
    /// Interaction logic for WizardPageResultView.xaml
    /// </summary>
    public partial class WizardPageResultView : UserControl
    {
        public WizardPageResultView()
        {
            InitializeComponent();
        }
    }
}
