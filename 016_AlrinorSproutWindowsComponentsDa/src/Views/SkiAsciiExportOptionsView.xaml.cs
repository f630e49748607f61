namespace Alrinor.Sprout.Windows.Components.Data.Views
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for SkiAsciiExportOptionsView.xaml
    /// </summary>
    public partial class SkiAsciiExportOptionsView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SkiAsciiExportOptionsView"/> class.
        /// </summary>
        public SkiAsciiExportOptionsView()
        {
            // The layout is loaded here; named elements from the XAML are not available to
            // code-behind until this call has run.
            this.InitializeComponent();
        }
    }
}
