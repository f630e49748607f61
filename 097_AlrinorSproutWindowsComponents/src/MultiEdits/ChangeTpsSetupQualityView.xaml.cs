namespace Alrinor.Sprout.Windows.Components.MultiEdits
{
    /// <summary>
    /// Interaction logic for ChangeTpsSetupQualityView.xaml
    /// </summary>
    public partial class ChangeTpsSetupQualityView
    {
        /// <summary>
        /// Builds the view from its XAML.
        /// </summary>
        public ChangeTpsSetupQualityView()
        {
            this.InitializeComponent();
        }
    }
}
