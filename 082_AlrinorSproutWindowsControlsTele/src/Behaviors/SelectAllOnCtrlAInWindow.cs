/*
 * Makes Ctrl+A select rows of a RadGridView, both through a key binding on the containing window
 * and through the grid's own PreviewKeyDown. With SelectByGroup set, only selectable
 * IGroupSelectionItem rows are selected, and only those sharing the selection group of the
 * selected item, or of the first such row when nothing is selected. Hooking waits for the grid's
 * Loaded event when needed, because the window is found by walking up the visual parents.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Behaviors
{
    public class SelectAllOnCtrlAInWindow : Behavior<RadGridView>
    {
        public bool SelectByGroup { get; set; }

        protected override void OnAttached()
        {
            if (AssociatedObject.IsLoaded)
            {
                AddEventToWindow();
            }
            else
            {
                AssociatedObject.Loaded += AddEventToWindowAndRemoveLoadedEventHandler;
            }

            base.OnAttached();
        }

        private void AddEventToWindow()
        {
            // Null when the grid is not inside a Window; then only the grid's own key handler
            // applies.
            var window = AssociatedObject.GetVisualParent<Window>();
            if (window != null)
            {
                window.InputBindings.Add(new KeyBinding(new DelegateCommand(SelectAll), Key.A, ModifierKeys.Control));
            }

            AssociatedObject.PreviewKeyDown += AssociatedObjectPreviewKeyDown;
        }

        private void AddEventToWindowAndRemoveLoadedEventHandler(object sender, RoutedEventArgs e)
        {
            AddEventToWindow();
            // Unhooks itself so the window binding is added once, even if the grid loads again.
            if (sender is RadGridView gridView)
            {
                gridView.Loaded -= AddEventToWindowAndRemoveLoadedEventHandler;
            }
        }

        private void AssociatedObjectPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.A && e.KeyboardDevice.Modifiers.HasFlag(ModifierKeys.Control))
            {
                SelectAll(null);
                // Marking it handled keeps the key press from also reaching the window's binding,
                // so SelectAll runs once.
                e.Handled = true;
            }
        }

        private void SelectAll(object obj)
        {
            var gridView = AssociatedObject;
            if (gridView != null && gridView.HasItems)
            {
                if (SelectByGroup)
                {
                    var selectedItem = gridView.SelectedItem;
                    if (selectedItem == null)
                    {
                        selectedItem = gridView.Items.OfType<IGroupSelectionItem>().FirstOrDefault();
                    }

                    var selectionGroupItem = selectedItem as IGroupSelectionItem;
                    // Nothing is selected when the reference item is not an IGroupSelectionItem or
                    // is not selectable. For example, a selected ordinary row blocks Ctrl+A
                    // entirely.
                    if (selectionGroupItem is null || !selectionGroupItem.Selectable)
                    {
                        return;
                    }

                    var group = selectionGroupItem.SelectionGroup;
                    // Rows in other groups and unselectable rows are left out.
                    gridView.Select(gridView.Items.OfType<IGroupSelectionItem>().Where(i => i.Selectable && i.SelectionGroup == group));
                }
                else
                {
                    gridView.SelectAll();
                }
            }
        }
    }
}
