using Alrinor.Sprout.Windows.Controls;
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.ArcCalculation.Views
{
    /// <summary>
    /// Defines an arc segmentation view.
    /// </summary>
    public partial class ArcSegmentationView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the ArcSegmentationView class.
        /// </summary>
        public ArcSegmentationView()
        {
            // Loads the XAML and creates the three named point items; they stay null until this
            // call returns.
            InitializeComponent();
        }
    }
}
