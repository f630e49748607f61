using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.UserControls.Wizard
{
    /// <summary>
    ///     Interaction logic for WizardView.xaml
    /// </summary>
    public partial class WizardView : UserControl
    {
        public WizardView()
        {
            // Parts are bound by name through Caliburn.Micro conventions.
            InitializeComponent();
        }
    }
}
