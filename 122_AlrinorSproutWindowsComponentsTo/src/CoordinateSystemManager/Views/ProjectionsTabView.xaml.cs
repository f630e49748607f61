namespace Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager.Views
{
    using System.Windows.Controls;
    // (namespace in no part) using Alrinor.Sprout.Dom.Externals.Units;

    /// <summary>
    /// Interaction logic for ProjectionsTabView.xaml
    /// </summary>
    public partial class ProjectionsTabView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectionsTabView"/> class.
        /// </summary>
        public ProjectionsTabView()
        {
            // Creates the projection tab's controls from the XAML. Add any setup after this call,
            // never before it.
            InitializeComponent();
        }
    }
}
