/*
 * Code-behind for a WPF user control whose constructor only loads its XAML-defined content through
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager.Views
{
    public partial class GNSSManagerView : UserControl
    {
        public GNSSManagerView() 
        {
            InitializeComponent();
        }
    }
}
