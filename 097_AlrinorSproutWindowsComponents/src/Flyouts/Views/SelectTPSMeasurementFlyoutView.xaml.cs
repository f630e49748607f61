namespace Alrinor.Sprout.Windows.Components.Flyouts.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// SelectTPSMeasurementFlyoutView
    /// </summary>
    public partial class SelectTPSMeasurementFlyoutView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SelectTPSMeasurementFlyoutView"/> class.
        /// </summary>
        public SelectTPSMeasurementFlyoutView()
        {
            // Loads the measurement selection layout; keep it the first statement so later setup
            // sees constructed controls.
            this.InitializeComponent();
        }
    }
}
