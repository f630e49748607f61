using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.ArcCalculation.Views
{
    /// <summary>
    /// Defines an arc segmentation result view.
    /// </summary>
    public partial class ArcSegmentationResultView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the ArcSegmentationResultView class.
        /// </summary>
        public ArcSegmentationResultView()
        {
            // Loads the XAML and creates the CodeAttributes and PointAnnotations items before any
            // access.
            InitializeComponent();
        }
    }
}
