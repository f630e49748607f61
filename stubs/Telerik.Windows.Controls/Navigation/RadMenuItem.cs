// Stands in for Telerik.Windows.Controls.RadMenuItem of Telerik UI for WPF: a menu entry.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Telerik.Windows.Controls
{
    public class RadMenuItem : MenuItem
    {
        /// <summary>
        /// Raised when the item is clicked, after the routed click.
        /// </summary>
        public new event RadRoutedEventHandler Click;

        protected override void OnClick()
        {
            base.OnClick();
            this.Click?.Invoke(this, new RadRoutedEventArgs(MenuItem.ClickEvent, this));
        }
    }
}
