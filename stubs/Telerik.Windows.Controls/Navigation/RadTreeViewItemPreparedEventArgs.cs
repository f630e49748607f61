// Stands in for Telerik.Windows.Controls.RadTreeViewItemPreparedEventArgs of Telerik UI for WPF: the tree node container that was just prepared for its item.
namespace Telerik.Windows.Controls
{
    public class RadTreeViewItemPreparedEventArgs : RadRoutedEventArgs
    {
        public RadTreeViewItemPreparedEventArgs(RadTreeViewItem preparedItem)
        {
            this.PreparedItem = preparedItem;
        }

        public RadTreeViewItem PreparedItem { get; }
    }
}
