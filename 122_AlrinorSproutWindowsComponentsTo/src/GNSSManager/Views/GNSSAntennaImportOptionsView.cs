/*
 * Code-behind for a WPF user control. Its constructor only calls InitializeComponent, which builds
 * the control's content from its paired XAML markup.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager.Views
{
    /// <summary>
    /// Interaction logic for GNSSAntennaImportOptionsView.xaml
    /// </summary>
    public partial class GNSSAntennaImportOptionsView : UserControl
    {
        public GNSSAntennaImportOptionsView()
        {
            InitializeComponent();
        }
    }
}
