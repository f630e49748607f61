namespace Alrinor.Sprout.Windows.Shell.Views
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for CoordinateSystemManagerToolView.xaml
    /// </summary>
    public partial class CoordinateSystemManagerToolView : UserControl
    {
        /// <summary>
        /// CTOR.
        /// </summary>
        public CoordinateSystemManagerToolView()
        {
            // Builds the controls declared in the XAML; must run before any named element of this
            // view is touched.
            this.InitializeComponent();
        }
    }
}
