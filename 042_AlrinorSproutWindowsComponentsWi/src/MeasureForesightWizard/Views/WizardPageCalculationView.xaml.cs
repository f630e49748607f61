/*
 * Code-behind for the wizard's calculation page, which only loads its XAML-defined layout when it
 * is constructed.
 */
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Wizards.MeasureForesightWizard.Views
{
    /// <summary>
    /// Interaction logic for WizardPageCalculationView.xaml
    /// </summary>
    public partial class WizardPageCalculationView : UserControl
    {
        public WizardPageCalculationView()
        {
            InitializeComponent();
        }
    }
}
