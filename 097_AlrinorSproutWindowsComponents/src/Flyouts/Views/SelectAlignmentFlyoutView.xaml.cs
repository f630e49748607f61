namespace Alrinor.Sprout.Windows.Components.Flyouts.Views
{
    /// <summary>
    /// Interaction logic for SelectAlignmentFlyoutView.xaml
    /// </summary>
    public partial class SelectAlignmentFlyoutView
    {
        /// <summary>
        /// The LayoutRoot and PointTree fields are only set once InitializeComponent has run.
        /// </summary>
        public SelectAlignmentFlyoutView()
        {
            this.InitializeComponent();
        }
    }
}
