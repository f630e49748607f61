/*
 * WPF user control code-behind whose constructor only calls InitializeComponent, so its content
 * comes entirely from the associated XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager.Views
{
    /// <summary>
    /// Interaction logic for GNSSManagerDownloadGNSSDataView.xaml
    /// </summary>
    public partial class GNSSManagerDownloadGNSSDataView : UserControl
    {
        public GNSSManagerDownloadGNSSDataView()
        {
            InitializeComponent();
        }
    }
}
