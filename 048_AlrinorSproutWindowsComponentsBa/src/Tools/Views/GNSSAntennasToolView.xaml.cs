using System.Windows.Controls;
using System.Windows.Markup;

namespace Alrinor.Sprout.Windows.Components.Backstage.Tools.Views
{
    /// <summary>
    /// Interaction logic for GNSSAntennasToolView.xaml
    /// </summary>
    public partial class GNSSAntennasToolView : UserControl
    {
    }
}
