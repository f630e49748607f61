/*
 * Adds a window-wide Ctrl+A key binding that selects every row of the grid, registered the first
 * time the grid gets focus while it sits inside a window.
 */
using System.Windows.Input;
using System.Windows.Interactivity;
using Telerik.Windows.Controls;
using Window = System.Windows.Window;

namespace Alrinor.Sprout.Windows.Controls.Behaviors
{
    public class SelectAllOnCtrlAInWindow : Behavior<RadGridView>
    {
        protected override void OnAttached()
        {
            AssociatedObject.GotFocus += AssociatedObject_GotFocus;
        }

        private void RegisterSelectAllKeyBinding()
        {
            Window parent = Window.GetWindow(AssociatedObject);
            // Without a window the focus handler stays attached and retries on the next focus.
            if (parent == null)
                return;
            // Unsubscribing here means the binding is added only once per behavior.
            AssociatedObject.GotFocus -= AssociatedObject_GotFocus;
            parent.InputBindings.Add(new KeyBinding(new DelegateCommand(SelectAll), Key.A, ModifierKeys.Control));
        }

        private void AssociatedObject_GotFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            RegisterSelectAllKeyBinding();
        }

        private void SelectAll(object parameter)
        {
            AssociatedObject.SelectAll();
        }
    }
}
