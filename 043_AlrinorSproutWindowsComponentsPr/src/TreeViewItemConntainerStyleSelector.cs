/*
 * Chooses the container style for navigator tree items. Group or item nodes whose HasPager is true
 * get TreeViewItemWithPagerStyle, and every other item gets VirtualizedTreeViewItemStyle.
 */
using System.Windows;
using System.Windows.Controls;
using Alrinor.Sprout.Windows.Components.ProjectNavigator.ViewModels;


namespace Alrinor.Sprout.Windows.Components.ProjectNavigator
{
    internal sealed class TreeViewItemConntainerStyleSelector : StyleSelector
    {
        /// <summary>
        /// Either style may be left unset, in which case SelectStyle returns null for the items
        /// that map to it.
        /// </summary>
        private Style _treeViewItemWithPagerStyle;

        public Style TreeViewItemWithPagerStyle
        {
            get { return _treeViewItemWithPagerStyle; }
            set { _treeViewItemWithPagerStyle = value; }
        }

        private Style _virtualizedTreeViewItemStyle;

        public Style VirtualizedTreeViewItemStyle
        {
            get { return _virtualizedTreeViewItemStyle; }
            set { _virtualizedTreeViewItemStyle = value; }
        }

        public override Style SelectStyle(object item, DependencyObject container)
        {
            var x = item as NavigatorGroupNode;
            if (x != null)
            {
                if (x.HasPager)
                {
                    return TreeViewItemWithPagerStyle;
                }
            }
            else
            {
                // This is reached only when the item is not a group node. A group without a pager
                // skips it and falls through to the virtualized style.
                var y = item as NavigatorItemNode;

                if (y != null)
                {
                    if (y.HasPager)
                    {
                        return TreeViewItemWithPagerStyle;
                    }
                }
            }

            return VirtualizedTreeViewItemStyle;

        }
    }
}
