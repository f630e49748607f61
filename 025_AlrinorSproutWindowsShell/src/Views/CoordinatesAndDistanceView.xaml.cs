using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Diagnostics.CodeAnalysis;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Windows.Shell.Views
{
    /// <summary>
    /// Class CoordinatesAndDistanceView.
    /// </summary>
    public partial class CoordinatesAndDistanceView : UserControl
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="CoordinatesAndDistanceView"/> class.
        /// </summary>
        public CoordinatesAndDistanceView()
        {
            // Loads the XAML layout, which also wires DistanceCalc_Unloaded if the markup names
            // it.
            this.InitializeComponent();
        }

        /// <summary>
        /// Handles the Unloaded event of the DistanceCalc control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void DistanceCalc_Unloaded(object sender, RoutedEventArgs e)
        {
        }

    }

}
