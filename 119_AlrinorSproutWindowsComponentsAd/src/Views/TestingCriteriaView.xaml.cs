/*
 * Code-behind for a WPF user control whose content is defined entirely in its XAML.
 */
using OC = System.ComponentModel;
using CUE = System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Alrinor.Sprout.Windows.Components.Adjustment.Views
{
    /// <summary>
    /// Interaction logic for TestingCriteriaView.xaml
    /// </summary>
    public partial class TestingCriteriaView : UserControl
    {
        /// <summary>
        /// InitializeComponent loads that markup; without it the control stays empty.
        /// </summary>
        public TestingCriteriaView() => this.InitializeComponent();
    }
}
