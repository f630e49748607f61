namespace Alrinor.Sprout.Windows.Components.Flyouts.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// CameraDetailsFlyoutView
    /// </summary>
    public partial class CameraDetailsFlyoutView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CameraDetailsFlyoutView"/> class.
        /// </summary>
        public CameraDetailsFlyoutView()
        {
            // InitializeComponent loads the XAML layout and wires named elements; until it runs,
            // the visual tree and fields are still empty.
            InitializeComponent();
        }
    }
}
