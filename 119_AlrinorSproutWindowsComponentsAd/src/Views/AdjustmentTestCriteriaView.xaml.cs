using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Adjustment.Views
{
    /// <summary>
    ///     Interaction logic for AdjustmentTestCriteriaView.xaml
    /// </summary>
    public partial class AdjustmentTestCriteriaView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AdjustmentTestCriteriaView"/> class.
        /// </summary>
        public AdjustmentTestCriteriaView()
        {
            // Loads the compiled layout for this view; the named elements declared in it are unset
            // until this call returns, so any code using them must come after it.
            InitializeComponent();
        }
    }
}
