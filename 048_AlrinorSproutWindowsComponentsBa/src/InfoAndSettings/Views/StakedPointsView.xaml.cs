namespace Alrinor.Sprout.Windows.Components.Backstage.InfoAndSettings.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// StakedPointsView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class StakedPointsView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StakedPointsView"/> class.
        /// </summary>
        public StakedPointsView()
        {
            // Builds the XAML-defined layout; all staked point display comes from the markup bound
            // to its data context.
            this.InitializeComponent();
        }
    }
}
