using System.Windows.Controls;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Windows.Controls.Telerik;

namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager.Views
{
    /// <summary>
    /// Interaction logic for GNSSManagerAddAntennaView.xaml
    /// </summary>
    public partial class GNSSManagerAddAntennaView : UserControl
    {
    }
}
