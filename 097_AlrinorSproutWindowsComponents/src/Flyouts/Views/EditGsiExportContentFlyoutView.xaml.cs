namespace Alrinor.Sprout.Windows.Components.Flyouts.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// EditGsiExportContentFlyoutView
    /// </summary>
    public partial class EditGsiExportContentFlyoutView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EditGsiExportContentFlyoutView"/> class.
        /// </summary>
        public EditGsiExportContentFlyoutView()
        {
            // Builds the export content panel from its XAML; any code added here must come after
            // this call.
            InitializeComponent();
        }
    }
}
