/*
 * Code-behind that only loads the MVS processing settings parameter control's XAML markup.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Imaging.Views
{
    /// <summary>
    /// Interaction logic for MvsProcessingSettingsParameterView.xaml
    /// </summary>
    public partial class MvsProcessingSettingsParameterView : UserControl
    {
        public MvsProcessingSettingsParameterView()
        {
            // Must run before any named element is used.
            InitializeComponent();
        }
    }
}
