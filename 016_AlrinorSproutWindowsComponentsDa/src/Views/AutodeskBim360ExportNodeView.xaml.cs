using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Data.Views
{
    /// <summary>
    /// Interaction logic for AutodeskBim360ExportNodeView.xaml
    /// </summary>
    public partial class AutodeskBim360ExportNodeView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref= "AutodeskBim360ExportNodeView" />
        /// class.
        /// </summary>
        public AutodeskBim360ExportNodeView()
        {
            // This builds the export node's visual tree from its XAML; no named element is
            // assigned before this call.
            this.InitializeComponent();
        }
    }
}
