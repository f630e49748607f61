/*
 * Code-behind for a WPF user control; the constructor does nothing except load its XAML-defined
 * content through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager.Views
{
    /// <summary>
    /// Interaction logic for GNSSManagerCreatePlanningView.xaml
    /// </summary>
    public partial class GNSSManagerCreatePlanningView : UserControl
    {
        public GNSSManagerCreatePlanningView()
        {
            InitializeComponent();
        }
    }
}
