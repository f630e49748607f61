// Stands in for Telerik.Windows.Controls.RadPaneGroup of Telerik UI for WPF: the tab control that holds docked panes.
using System.Windows;
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public class RadPaneGroup : RadTabControl
    {
        public static readonly DependencyProperty ItemHeaderStyleProperty =
            DependencyProperty.Register("ItemHeaderStyle", typeof(Style), typeof(RadPaneGroup), new PropertyMetadata(null));

        /// <summary>
        /// The style of the pane tabs' headers; the stand-in only keeps it.
        /// </summary>
        public Style ItemHeaderStyle
        {
            get => (Style)this.GetValue(ItemHeaderStyleProperty);
            set => this.SetValue(ItemHeaderStyleProperty, value);
        }

        /// <summary>
        /// The split container that holds this group, if any.
        /// </summary>
        public RadSplitContainer ParentContainer => ItemsControl.ItemsControlFromItemContainer(this) as RadSplitContainer ?? this.Parent as RadSplitContainer;
    }
}
