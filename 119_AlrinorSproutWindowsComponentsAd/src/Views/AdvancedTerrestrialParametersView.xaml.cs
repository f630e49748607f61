/*
 * Code-behind for a WPF user control whose layout and behaviour are defined entirely in its XAML
 * markup.
 */
using OC = System.ComponentModel;
using CUE = System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Alrinor.Sprout.Windows.Components.Adjustment.Views
{
    /// <summary>
    /// Interaction logic for AdvancedTerrestrialParametersView.xaml
    /// </summary>
    public partial class AdvancedTerrestrialParametersView : UserControl
    {
        /// <summary>
        /// InitializeComponent loads that markup; without it the control would show nothing.
        /// </summary>
        public AdvancedTerrestrialParametersView() => this.InitializeComponent();
    }
}
