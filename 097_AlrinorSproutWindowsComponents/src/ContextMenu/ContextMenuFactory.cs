/*
 * Holds a static property for a fixed context menu in the graphical view, and its getter returns
 * null every time, so callers get no menu from it.
 */
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Windows.Components.Contracts;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Persistence;

namespace Alrinor.Sprout.Windows.Components.ContextMenu
{
    internal static class ContextMenuFactory
    {
        public static Windows.ViewModels.ContextMenuViewModel GrahpicalViewFixedContextMenu
        {
            get
            {
                return null;
            }
        }
    }
}
