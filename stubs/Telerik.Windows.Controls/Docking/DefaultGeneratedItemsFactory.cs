// Stands in for Telerik.Windows.Controls.Docking.DefaultGeneratedItemsFactory of Telerik UI for WPF: makes the windows the docking host creates for floating panes.
namespace Telerik.Windows.Controls.Docking
{
    public class DefaultGeneratedItemsFactory
    {
        public virtual ToolWindow CreateToolWindow()
        {
            return new ToolWindow();
        }
    }
}
