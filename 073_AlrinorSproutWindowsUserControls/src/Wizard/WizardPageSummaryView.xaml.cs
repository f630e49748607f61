using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.UserControls.Wizard
{
    /// <summary>
    /// Eine Benutzerschnittstelle, über die der {@link WizardPageSummaryViewModel} gerendert wird.
    /// </summary>
    public partial class WizardPageSummaryView : UserControl
    {
        public WizardPageSummaryView()
        {
            // Loads the XAML part of the summary page view.
            InitializeComponent();
        }
    }
}
