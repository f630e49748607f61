/*
 * Selects the whole text of a TextBox on a triple click by watching the tunnelling mouse-down
 * event.
 */
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace Alrinor.Sprout.Windows.Controls.Behaviors
{
    /// <summary>
    ///     Behavior for Textbox to select all text after clicking it three times in quick succession.
    /// </summary>
    public class SelectAllOnTripleClickBehavior : Behavior<TextBox>
    {
        protected override void OnAttached()
        {
            base.OnAttached();

            AssociatedObject.PreviewMouseDown += OnPreviewMouseDown;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.PreviewMouseDown -= OnPreviewMouseDown;

            base.OnDetaching();
        }

        private void OnPreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            var textBox = sender as TextBox;
            if (textBox == null)
            {
                return;
            }

            // ClickCount rises with each press in quick succession, so only the third press
            // matches. Marking that press handled keeps the box's own handling of it from changing
            // the new selection. A fourth quick press has a count of 4 and passes through.
            if (e.ClickCount == 3)
            {
                textBox.SelectAll();
                e.Handled = true;
            }
        }
    }
}
