using System.Windows;
using System.Windows.Controls;
// (namespace in no part) using Telerik.Windows.Controls.Converters;
using Telerik.Windows.Controls.GridView;

namespace Alrinor.Sprout.Windows.Components.Tools.RenameTool.Views
{
    /// <summary>
    /// Interaction logic for RenameWindowView.xaml.
    /// </summary>
    public partial class RenameWindowView : UserControl
    {
        /// <summary>
        /// Builds the visual tree declared in the matching XAML, including the RadGridView.
        /// </summary>
        public RenameWindowView()
        {
            this.InitializeComponent();
        }
    }
}
