namespace Alrinor.Sprout.Windows.Components.Flyouts.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// A CrossSectionComponentsFlyoutView
    /// </summary>
    public partial class CrossSectionComponentsFlyoutView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CrossSectionComponentsFlyoutView"/> class.
        /// </summary>
        public CrossSectionComponentsFlyoutView()
        {
            // Builds the components panel from XAML, so named elements exist only once this call
            // has completed.
            InitializeComponent();
        }
    }
}
