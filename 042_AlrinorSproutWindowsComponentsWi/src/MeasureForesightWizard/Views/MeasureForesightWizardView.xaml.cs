/*
 * Code-behind for the wizard's main view, which only loads its XAML-defined layout when it is
 * constructed.
 */
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Wizards.MeasureForesightWizard.Views
{
    /// <summary>
    /// Interaction logic for MeasureForesightWizardView.xaml
    /// </summary>
    public partial class MeasureForesightWizardView : UserControl
    {
        public MeasureForesightWizardView()
        {
            InitializeComponent();
        }
    }
}
