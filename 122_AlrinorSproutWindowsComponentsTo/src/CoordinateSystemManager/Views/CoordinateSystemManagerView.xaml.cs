namespace Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// View for the Coordinate System Managerment.
    /// </summary>
    public partial class CoordinateSystemManagerView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CoordinateSystemManagerView"/> class.
        /// </summary>
        public CoordinateSystemManagerView()
        {
            // Builds the ribbon, docking and footer hosts; Caliburn.Micro binds each by its x:Name
            // to the matching view-model property.
            InitializeComponent();
        }
    }
}
