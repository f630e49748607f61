// Stands in for Telerik.Windows.Controls.RadTabItem of Telerik UI for WPF: one tab of a RadTabControl.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Telerik.Windows.Controls
{
    public class RadTabItem : TabItem
    {
        public static readonly DependencyProperty DropDownContentProperty =
            DependencyProperty.Register("DropDownContent", typeof(object), typeof(RadTabItem), new PropertyMetadata(null));

        /// <summary>
        /// What the tab control's overflow drop-down shows for this tab.
        /// </summary>
        public object DropDownContent
        {
            get => this.GetValue(DropDownContentProperty);
            set => this.SetValue(DropDownContentProperty, value);
        }
    }
}
