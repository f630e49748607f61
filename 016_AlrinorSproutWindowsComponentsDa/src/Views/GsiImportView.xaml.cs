namespace Alrinor.Sprout.Windows.Components.Data.Views
{
    using Alrinor.Sprout.Windows.Components.Tools;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for GsiImportOptionsView.xaml.
    /// </summary>
    public partial class GsiImportOptionsView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref= "GsiImportOptionsView" /> class.
        /// </summary>
        public GsiImportOptionsView()
        {
            // This view is declared in a Models folder, but InitializeComponent still loads the
            // matching XAML layout and assigns its named controls.
            this.InitializeComponent();
        }
    }
}
