using Alrinor.Sprout.Windows.Controls;
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.ArcCalculation.Views
{
    /// <summary>
    /// Defines an arc offset point view.
    /// </summary>
    public partial class ArcOffsetPointView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the ArcOffsetPointView class.
        /// </summary>
        public ArcOffsetPointView()
        {
            // Loads the XAML and creates the three point items, the distance along the arc and the
            // offset.
            InitializeComponent();
        }
    }
}
