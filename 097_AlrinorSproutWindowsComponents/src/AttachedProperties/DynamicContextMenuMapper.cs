using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Alrinor.Sprout.Windows.ViewModels;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Alrinor.Sprout.Configuration;

namespace Alrinor.Sprout.Windows.Components.AttachedProperties
{
    /// <summary>
    /// Dynamic context menu mapper base class.
    /// </summary>
    internal abstract class DynamicContextMenuMapper
    {
        #region Attached Dependency Property

        /// <summary>
        /// Dynamic Context Menu attached property
        /// </summary>
        public static readonly DependencyProperty ContextMenuProperty = DependencyProperty.RegisterAttached(
            "ContextMenu",
            typeof(RadContextMenu),
            typeof(DynamicContextMenuMapper),
            new PropertyMetadata(null, OnContextMenuPropertyChanged));


        #region Dynamic ContextMenu control property

        /// <summary>
        /// This is shared by every owner for the life of the process and keyed by menu instance.
        /// Owners sharing one menu also share one item list.
        /// </summary>
        private static readonly Dictionary<RadContextMenu, ContextMenuViewModel> ContextMenus =
            new Dictionary<RadContextMenu, ContextMenuViewModel>();

        /// <summary>
        /// The owner that most recently opened a dynamic context menu.
        /// </summary>
        private static readonly WeakReference<RadTreeListView> CurrentOwner =
            new WeakReference<RadTreeListView>(null);

        /// <summary>
        /// The Dynamic ContextMenu control property
        /// </summary>
        /// <param name="element">A dependency object.</param>
        /// <returns>The <see cref="RadContextMenu"/> for the given object.</returns>
        [AttachedPropertyBrowsableForType(typeof(System.Windows.Controls.Control))]
        public static RadContextMenu GetContextMenu(DependencyObject element)
        {
            if (element == null)
                throw new ArgumentNullException("Must be null");

            return (RadContextMenu) element.GetValue(ContextMenuProperty);
        }

        /// <summary>
        /// Set the <see cref="RadContextMenu"/> to the given dependency object.
        /// </summary>
        /// <param name="element">The dependency object to set to.</param>
        /// <param name="contextMenu">The Input property to set.</param>
        public static void SetContextMenu(DependencyObject element, RadContextMenu contextMenu)
        {
            if (element == null)
                throw new ArgumentNullException("Must be null");
            
            element.SetValue(ContextMenuProperty, contextMenu);
        }

        #endregion

        #endregion

        /// <summary>
        /// On Context Menu Property Changed event.
        /// </summary>
        /// <param name="sender">Owner of the context menu.</param>
        /// <param name="e">A Arguments of the changed event.</param>
        private static void OnContextMenuPropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (sender is RadTreeListView treeListView)
            {
                // The handler is attached only when a menu is set and detached only when the value
                // is cleared. Replacing one menu with another adds no second handler.
                if (e.NewValue != null)
                    treeListView.MouseRightButtonDown += OnMouseRightButtonDown;
                else if (e.OldValue != null) treeListView.MouseRightButtonDown -= OnMouseRightButtonDown;
            }

            // A RadTreeListView also reaches this check and returns here, because it is not a
            // RadTreeView.
            if (!(sender is RadTreeView treeView)) return;

            if (e.NewValue != null)
                treeView.MouseRightButtonDown += OnMouseRightButtonDown;
            else if (e.OldValue != null) treeView.MouseRightButtonDown -= OnMouseRightButtonDown;
        }

        /// <summary>
        /// On Menu Item Click Change Column Visibility.
        /// </summary>
        /// <param name="sender">Owner of Change Column Visibility Event.</param>
        /// <param name="menuItem">Its either "Show All" or "Hide All". <see cref="Constants.MenuItemShowAll"/></param>
        private static void OnMenuItemClickChangeColumnVisibility(object sender, object menuItem)
        {
            if (!(sender is RadTreeListView treeView)) return;

            if (menuItem != null)
            {
                // Columns are matched by header text against the item text. Every column sharing
                // that header is toggled together.
                foreach (var column in treeView.Columns)
                    if (column.Header != null && column.Header.Equals(((ContextMenuItemViewModel) menuItem).Text))
                    {
                        // ImageKey holds the toggle state. MenuItemShowAll means the column is
                        // currently shown, so a click hides it and swaps the key. Any other key
                        // shows it again.
                        if (((ContextMenuItemViewModel) menuItem).ImageKey == Constants.MenuItemShowAll)
                        {
                            column.IsVisible = false;
                            ((ContextMenuItemViewModel) menuItem).ImageKey = Constants.MenuItemHideAll;
                        }
                        else
                        {
                            column.IsVisible = true;
                            ((ContextMenuItemViewModel) menuItem).ImageKey = Constants.MenuItemShowAll;
                        }
                    }
            }
        }

        /// <summary>
        /// On Mouse RightButton Down.
        /// </summary>
        /// <param name="sender">Owner of Mouse Right Button Event.</param>
        /// <param name="e">An Arguments of Mouse Right Button event.</param>
        private static void OnMouseRightButtonDown(object sender, object e)
        {
            if (!(sender is RadTreeListView treeView)) return;

            var contextMenu = (RadContextMenu) GetContextMenu(treeView);

            if (contextMenu == null)
                return;

            CurrentOwner.SetTarget(treeView);

            if (treeView.Columns.Count == 0)
            {
                // With no columns the menu is hidden and no cache entry is created or changed.
                contextMenu.Visibility = Visibility.Hidden;
                return;
            }

            // A menu seen before keeps its cached items unless some column header is missing from
            // them. Removed or reordered columns alone do not trigger a rebuild.
            if (ContextMenus.ContainsKey(contextMenu))
            {
                // Reset the existing content menu key based on the existing column content.
                var existingMenuKey = ContextMenus[contextMenu].Items.Select(contextMenuItemViewModel => contextMenuItemViewModel.Text).ToList();
                foreach (var gridViewColumn in treeView.Columns)
                    if (gridViewColumn.Header != null && !existingMenuKey.Contains(gridViewColumn.Header.ToString()))
                    {
                        // A null entry marks the menu for rebuilding. One missing header is
                        // enough, so the scan stops there.
                        ContextMenus[contextMenu] = null;
                        break;
                    }
            }
            else
            {
                // A menu seen for the first time starts as null, so it is built below.
                ContextMenus.Add(contextMenu, null);
            }

            // Returning here keeps the cached item view models and their ImageKey state. Columns
            // hidden through the menu still show the hide image on the next right-click.
            if (ContextMenus[contextMenu] != null)
                return;

            var menuItems = new List<ContextMenuItemViewModel>(treeView.Columns.Count);

            foreach (var gridViewColumn in treeView.Columns)
            {
                // Columns without a header get no entry, because matching relies on header text.
                if (gridViewColumn.Header == null) continue;

                // The second value is the UniqueName, or the DisplayIndex as text when there is no
                // UniqueName, e.g. "2" for the third column. New items start with MenuItemShowAll
                // because they are assumed visible.
                menuItems.Add(new ContextMenuItemViewModel(gridViewColumn.Header.ToString(), gridViewColumn.UniqueName == null ? gridViewColumn.DisplayIndex.ToString() : gridViewColumn.UniqueName,
                    Constants.MenuItemShowAll, m => new DelegateCommand<object>(res => OnMenuItemClickChangeColumnVisibility(CurrentOwner.TryGetTarget(out var owner) ? owner : null, m)), null, null));
            }
            ContextMenus[contextMenu] = new ContextMenuViewModel(menuItems);

            // The data context is set before the items so that item bindings resolve against the
            // cached view model.
            contextMenu.DataContext = ContextMenus[contextMenu];
            contextMenu.ItemsSource = ContextMenus[contextMenu].Items;
            // The menu is made visible again here, because it may have been hidden while the owner
            // had no columns.
            contextMenu.Visibility = Visibility.Visible;
        }
    }
}
