namespace Alrinor.Sprout.Windows.Components.Adjustment.Views
{
    using System.Windows.Controls;
    using System.Windows.Markup;
    using System.Runtime.CompilerServices;

    /// <summary>Interaction logic for AdjustmentLevelAccuracyInformationView.xaml.</summary>
    public partial class AdjustmentLevelAccuracyInformationView : UserControl
    {
        /// <summary>Initializes a new instance of the <see cref="AdjustmentLevelAccuracyInformationView" /> class.</summary>
        public AdjustmentLevelAccuracyInformationView()
        {
            // Loads the levelling accuracy information layout; fields for named elements stay null
            // until this call returns, so code using them goes after it.
            this.InitializeComponent();
        }
    }
}
