namespace Alrinor.Sprout.Windows.Components.Data.Views
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for GeoreferencedImagesExportOptionsView.xaml
    /// </summary>
    public partial class GeoreferencedImagesExportOptionsView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GeoreferencedImagesExportOptionsView"/> class.
        /// </summary>
        public GeoreferencedImagesExportOptionsView()
        {
            // Loads the markup layout. Named elements declared there are assigned only once this
            // call returns.
            this.InitializeComponent();
        }
    }
}
