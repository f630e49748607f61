// Stands in for Telerik.Windows.Controls.RadTabControl of Telerik UI for WPF: a tab control.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Telerik.Windows.Controls
{
    public class RadTabControl : System.Windows.Controls.TabControl
    {
        /// <summary>
        /// Raised after the selected tab changed.
        /// </summary>
        public new event RadSelectionChangedEventHandler SelectionChanged;

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            this.SelectionChanged?.Invoke(this, new RadSelectionChangedEventArgs(e.RoutedEvent, e.RemovedItems, e.AddedItems));
        }
    }
}
