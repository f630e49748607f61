using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Gnss.Views
{
    /// <summary>
    /// Interaction logic for RibbonBarAutomaticParametersView.xaml
    /// </summary>
    public partial class RibbonBarAutomaticParametersView : UserControl
    {
        
    }
}
