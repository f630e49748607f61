/*
 * Code-behind for a WPF user control whose content is defined entirely in its XAML markup.
 */
using OC = System.ComponentModel;
using CUE = System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Alrinor.Sprout.Windows.Components.Adjustment.Views
{
    /// <summary>
    /// Interaction logic for TPSAccuracyInformationView.xaml
    /// </summary>
    public partial class TPSAccuracyInformationView : UserControl
    {
        /// <summary>
        /// InitializeComponent loads the markup; leaving it out leaves the control empty.
        /// </summary>
        public TPSAccuracyInformationView() => this.InitializeComponent();
    }
}
