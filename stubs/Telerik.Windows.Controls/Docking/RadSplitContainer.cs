// Stands in for Telerik.Windows.Controls.RadSplitContainer of Telerik UI for WPF: a container of pane groups, docked or floating.
using System.Windows.Controls;
using Telerik.Windows.Controls.Docking;

namespace Telerik.Windows.Controls
{
    public class RadSplitContainer : ItemsControl
    {
        /// <summary>
        /// Where the container is placed when the docking host first shows it.
        /// </summary>
        public DockState InitialPosition { get; set; } = DockState.DockedLeft;
    }
}
