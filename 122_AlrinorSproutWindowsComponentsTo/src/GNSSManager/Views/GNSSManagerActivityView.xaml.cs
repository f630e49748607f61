/*
 * Code-behind for a WPF user control whose only work is building its XAML-declared content on
 * construction.
 */
using System.Windows;
using System.Windows.Controls;
using Alrinor.Sprout.Windows.Components.Tools.GNSSManager.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager.Views
{
    public partial class GNSSManagerActivityToolView : UserControl
    {
        public GNSSManagerActivityToolView()
        {
            // Without this call, the control's XAML-declared elements are never created, so it
            // would render empty.
            InitializeComponent();
        }
    }
}
