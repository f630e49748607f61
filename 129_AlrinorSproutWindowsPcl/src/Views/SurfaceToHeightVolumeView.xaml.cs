namespace Alrinor.Sprout.Windows.Pcl.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// View of the surface to height volume view model.
    /// </summary>
    public partial class SurfaceToHeightVolumeView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SurfaceToHeightVolumeView"/> class.
        /// </summary>
        public SurfaceToHeightVolumeView()
        {
            // Builds the XAML content, including the reference surface property grid item.
            this.InitializeComponent();
        }
    }
}
