/*
 * Chooses a style for tree view item containers, but returns null for every item, so this selector
 * supplies no style.
 */
namespace Alrinor.Sprout.Windows.Components.ProjectNavigator
{
    using System.Windows;
    using System.Windows.Controls;

    internal sealed class TreeViewItemStyleSelector : StyleSelector
    {
        public override Style SelectStyle(object item, DependencyObject container)
        {
            return null;
        }
    }
}
