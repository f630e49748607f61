namespace Alrinor.Sprout.Windows.Components.ContextMenu
{
    using Alrinor.Sprout.Windows.ViewModels;

    public abstract partial class ContextMenuItemFactory
    {
        /// <summary>
        /// Sets the tooltip of a menu entry once it is built (report entries take theirs from the report description).
        /// </summary>
        private static void SetContextMenuToolTip(ContextMenuItemViewModel contextMenuItemViewModel, string toolTip)
        {
            contextMenuItemViewModel.ToolTip = toolTip;
        }
    }
}
