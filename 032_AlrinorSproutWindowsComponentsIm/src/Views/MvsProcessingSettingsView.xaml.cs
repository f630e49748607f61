/*
 * Code-behind that only loads the MVS processing settings control's XAML markup.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Imaging.Views
{
    /// <summary>
    /// Interaction logic for MvsProcessingSettingsView.xaml
    /// </summary>
    public partial class MvsProcessingSettingsView : UserControl
    {
        public MvsProcessingSettingsView()
        {
            // Creates the element tree declared in that markup.
            InitializeComponent();
        }
    }
}
