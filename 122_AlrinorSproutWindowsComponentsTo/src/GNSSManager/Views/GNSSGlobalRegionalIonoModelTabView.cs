using System.Windows.Controls;
using Alrinor.Sprout.Windows.Components.Tools.GNSSManager;
using Alrinor.Sprout.Windows.Components.Tools.GNSSManager.ViewModels;
// (unused here; its part is not built yet) using Alrinor.Sprout.Windows.Controls.GraphicalView;
// (namespace in no part) using Alrinor.Sprout.Windows.Controls.PropertyViewer.Editors;
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager.Views
{
    public partial class GNSSGlobalRegionalIonoModelTabView : UserControl
    {
        /// <summary>
        /// Builds the ionospheric model tab. InitializeComponent must run first, because the
        /// RadGridView field named in the markup stays null until it does.
        /// </summary>
        public GNSSGlobalRegionalIonoModelTabView()
        {
            InitializeComponent();
        }
    }
}
