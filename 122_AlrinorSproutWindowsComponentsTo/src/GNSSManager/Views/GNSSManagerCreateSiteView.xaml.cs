using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager.Views
{
    /// <summary>
    /// Interaction logic for GNSSManagerCreateSiteView.xaml
    /// </summary>
    public partial class GNSSManagerCreateSiteView : UserControl
    {
    }
}
