using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Wizards.TraverseWizard.Views
{
    /// <summary>
    /// Interaction logic for CompassRuleResultView.xaml
    /// </summary>
    public partial class CompassRuleResultView : UserControl
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public CompassRuleResultView()
        {
            // InitializeComponent loads the XAML markup; named elements declared there stay null
            // until this call returns.
            this.InitializeComponent();
        }
    }
}
