/*
 * Code-behind for a WPF user control whose layout is declared in XAML.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Tools.PortableDevice.Views
{
    public partial class PortableDeviceView : UserControl
    {
        public PortableDeviceView()
        {
            // Builds the XAML-declared content; without this call the control stays empty.
            InitializeComponent();
        }
    }
}
