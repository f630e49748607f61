namespace Alrinor.Sprout.Windows.Components.Tools.BentleyProjectWise.Views
{
    /// <summary>
    /// BentleyProjectWiseServiceView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class BentleyProjectWiseServiceView
    {
        /// <summary>
        /// Initializes a new instance of the BentleyProjectWiseServiceView class.
        /// </summary>
        public BentleyProjectWiseServiceView()
        {
            // Loads the empty XAML markup, which has no named parts, so this only sets up the bare
            // control.
            this.InitializeComponent();
        }
    }
}
