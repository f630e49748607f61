namespace Alrinor.Sprout.Windows.Components.Tools.ImageManager.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// The image import and export options view.
    /// </summary>
    public partial class ImageImportExportOptionsView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ImageImportExportOptionsView"/> class.
        /// </summary>
        public ImageImportExportOptionsView()
        {
            // The XAML declares no content, so the control renders empty unless content is set
            // from code.
            InitializeComponent();
        }
    }
}
