/*
 * Selects all text of a TextBox whenever it gains keyboard focus, and makes a first mouse click
 * only focus the box so that this selection stays in place.
 */
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace Alrinor.Sprout.Windows.Controls.Behaviors
{
    /// <summary>
    ///     Selects all the content of the TextBox when it enters two different states:
    ///     1.Clicking with mouse
    ///     2.Focusing using keyboard.
    /// </summary>
    public class SelectAllTextOnFocusBehavior : Behavior<TextBox>
    {
        protected override void OnAttached()
        {
            base.OnAttached();

            AssociatedObject.GotKeyboardFocus += AssociatedObjectGotKeyboardFocus;
            AssociatedObject.PreviewMouseLeftButtonDown += AssociatedObjectPreviewMouseLeftButtonDown;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.GotKeyboardFocus -= AssociatedObjectGotKeyboardFocus;
            AssociatedObject.PreviewMouseLeftButtonDown -= AssociatedObjectPreviewMouseLeftButtonDown;
            base.OnDetaching();
        }

        private void AssociatedObjectGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            AssociatedObject.SelectAll();
        }

        private void AssociatedObjectPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A click on an unfocused box focuses it, which selects everything through the
            // keyboard-focus handler. The click is then marked handled so the box does not place
            // the caret and clear the selection. Once the box has focus, clicks pass through and
            // position the caret as usual.
            if (!AssociatedObject.IsKeyboardFocusWithin)
            {
                AssociatedObject.Focus();
                e.Handled = true;
            }
        }
    }
}
