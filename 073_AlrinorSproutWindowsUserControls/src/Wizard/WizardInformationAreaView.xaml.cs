using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.UserControls.Wizard
{
    /// <summary>
    /// Eine Benutzerschnittstelle, über die der {@link WizardInformationAreaViewModel} gerendert wird.
    /// </summary>
    public partial class WizardInformationAreaView : UserControl
    {
        public WizardInformationAreaView()
        {
            // Loads the XAML part of the information area view.
            InitializeComponent();
        }
    }
}
