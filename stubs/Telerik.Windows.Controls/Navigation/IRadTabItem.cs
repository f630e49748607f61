// Stands in for Telerik.Windows.Controls.TabControl.IRadTabItem of Telerik UI for WPF: marks an item container of a RadTabControl.
namespace Telerik.Windows.Controls.TabControl
{
    public interface IRadTabItem
    {
    }
}
