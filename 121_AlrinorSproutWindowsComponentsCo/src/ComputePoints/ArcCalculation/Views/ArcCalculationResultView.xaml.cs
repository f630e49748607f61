using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.ArcCalculation.Views
{
    /// <summary>
    /// Defines an arc calculation result view.
    /// </summary>
    public partial class ArcCalculationResultView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the ArcCalculationResultView class.
        /// </summary>
        public ArcCalculationResultView()
        {
            // Loads the XAML, which holds only an empty Grid, so no named elements are created.
            InitializeComponent();
        }
    }
}
