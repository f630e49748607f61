// Stands in for Telerik.Windows.Controls.RadPaneGroup of Telerik UI for WPF: the tab control that holds docked panes.
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public class RadPaneGroup : RadTabControl
    {
        /// <summary>
        /// The split container that holds this group, if any.
        /// </summary>
        public RadSplitContainer ParentContainer => ItemsControl.ItemsControlFromItemContainer(this) as RadSplitContainer ?? this.Parent as RadSplitContainer;
    }
}
