/*
 * Code-behind for a XAML user control. Its constructor only loads the markup, which defines all
 * the control's content.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager.Views
{
    /// <summary>
    ///     Interaction logic for GNSSManagerFooterView.xaml
    /// </summary>
    public partial class GNSSManagerFooterView : UserControl
    {
        public GNSSManagerFooterView()
        {
            this.InitializeComponent();
        }
    }
}
